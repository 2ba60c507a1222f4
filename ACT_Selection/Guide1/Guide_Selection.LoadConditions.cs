/*
 * Checks the guided slide-table condition boxes as they lose focus, works out the press force and
 * its in-range judgment from a per-model CSV, and gathers the screen state into a PDF request. The
 * text-box handlers share two checks. Each first tests for a number, then tests either for a
 * non-negative value or for an unsigned integer, and on failure turns the box red and shows a
 * message. A valid press ratio runs CheckPressRate, which builds a CSV row key with
 * CreateModelPressure, refills the shared pressdata list and Press_Max, and writes row 6 of
 * dataGrid_Result_Guide. CreatePdf_Click later reads that grid, Press_Max and the combination data
 * that BottunSelectFullModel_Guide_Click stores after each confirmed model dialog.
 */
using ActLibrary;
using ActLibrary.DetailSelection;
using ACT_Selection.Guide1;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ACT_Selection.Guide;
using ACT_Selection.Properties;
using ACT_Selection.Slider;

namespace ACT_Selection.Guide1;

/// <summary>
/// 選定条件（ガイド付きスライドテーブル）
/// </summary>
public partial class Guide_Selection : UserControl
{
	/// <summary>
	/// Accepts an empty box or an unsigned integer. A non-number shows ACTS_CS_00071, and a number
	/// that is not an unsigned integer, such as "2.5" or "-3", shows ACTS_CS_00073. Unlike the
	/// press-ratio handler, it starts no further check.
	/// </summary>
	private void View_text_GuideCondition_PressSpeed_LostFocus(object sender, RoutedEventArgs e)
	{
		// プレス速度
		bool check = double.TryParse(View_text_GuideCondition_PressSpeed.Text, out _);
		if (!check)
		{
			if (View_text_GuideCondition_PressSpeed.Text != "")
			{
				View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
		else
		{
			// Reached only for text that already parsed as a double, so this branch catches
			// numbers that are fractional, negative or beyond the uint range.
			bool checkint = uint.TryParse(View_text_GuideCondition_PressSpeed.Text, out _);
			if (!checkint)
			{
				View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				View_text_GuideCondition_PressSpeed.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
	}

	/// <summary>
	/// Runs the same two-stage check as the press-speed box, but a valid unsigned integer also runs
	/// CheckPressRate. A fractional ratio such as "12.5" is marked red and never reaches the range
	/// check.
	/// </summary>
	private void View_text_GuideCondition_PressRate_LostFocus(object sender, RoutedEventArgs e)
	{
		// プレス比率
		bool check = double.TryParse(View_text_GuideCondition_PressRate.Text, out _);
		if (!check)
		{
			if (View_text_GuideCondition_PressRate.Text != "")
			{
				View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
		else
		{
			bool checkint = uint.TryParse(View_text_GuideCondition_PressRate.Text, out _);
			if (!checkint)
			{
				View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
				// Runs only after the text parsed as a uint, so the float parse at the start of
				// CheckPressRate succeeds for any value passed on from here.
				CheckPressRate();
			}
		}
	}

	/// <summary>
	/// 機種選定チェック_プレス比率
	/// </summary>
	private void CheckPressRate()
	{
		// プレス荷重
		var PressForce = 0f;
		var MinRatio = 0f;
		var MaxRatio = 0f;

		//選択された入力値を取得
		float.TryParse(View_text_GuideCondition_PressRate.Text, out var TargetRatio);

		//選択された型式のプレス比率データを読み込み
		List<List<string>> PressureData = [];
		string PressureFilePath;

		// The LRXG-STG file path uses an underscore in place of the hyphen. Every other series
		// name goes into the path unchanged, so "GSTG" gives
		// ActLibrary.Pressure.GSTG.Pressure.csv.
		if ((string)View_cmb_GuideCondition_Model.SelectedItem == "LRXG-STG")
		{
			PressureFilePath = "ActLibrary.Pressure.LRXG_STG.Pressure.csv";
		}
		else
		{
			PressureFilePath = "ActLibrary.Pressure." + View_cmb_GuideCondition_Model.SelectedItem + ".Pressure.csv";
		}
		// PressureData holds one list of cells per CSV row. A null result is handled below with
		// ACTS_CS_00074.
		PressureData = CsvReaderBasic.ReadCsv(PressureFilePath);
		string ActPressureModel = CreateModelPressure();//csvのmodel名作る
		int IndexActRmasterModel = -1;
		if (PressureData != null)
		{
			// Searches row by row on the first cell only. The first row whose name exactly equals
			// the built key wins, and any later duplicate row is ignored.
			for (int index = 0; index < PressureData.Count; index++)
			{
				if (PressureData[index][0] == ActPressureModel)
				{
					IndexActRmasterModel = index;
					break;
				}
			}
			// No row for the built model name (e.g. no lead chosen, because the new size does not
			// offer the old one): the same message as a missing file, and the previous result stays.
			if (IndexActRmasterModel < 0)
			{
				MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			// pressdata is state shared with the rest of the class. It is cleared only once a
			// matching row is found, so after a failed lookup both it and Press_Max keep their
			// earlier values.
			pressdata.Clear();
			// The leading 0 keeps pressdata[j] aligned with CSV column j, because column 0 holds
			// the model name.
			pressdata.Add(0);//なぜかpressdata[0]を0で出力しないと動かない
			// CreateModelPressure must produce names exactly as the CSV lists them.
			for (int j = 1; j < PressureData[IndexActRmasterModel].Count; j++)
			{
				{
					// int.Parse throws FormatException if any cell after the name is not an
					// integer. The row needs at least three numeric cells for the reads of indexes
					// 1 to 3 below.
					pressdata.Add(int.Parse(PressureData[IndexActRmasterModel][j]));
				}
			}
			//プレス比率の最大値
			Press_Max = pressdata[1];
			//プレス比率の最小値と最大値
			MinRatio = pressdata[2];
			// Column 1 feeds the force calculation below, and columns 2 and 3 give the allowed
			// ratio range.
			MaxRatio = pressdata[3];
		}
		else
		{
			MessageBox.Show(Properties.Resources.ACTS_CS_00074, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		//プレス比率がモデル毎に設定した範囲を超えていないかチェック
		if (MinRatio <= TargetRatio && TargetRatio <= MaxRatio)
		{
			//プレス荷重計算
			PressForce = TargetRatio * Press_Max / 100;
			//算出したプレス荷重を画面表示
			View_text_GuideCondition_PressForce.Text = "(=" + PressForce + "[N])";
			//選定結果にhit表示
			View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Black);
			// Both bounds are inclusive. With a range of 30 to 100 and a ratio of 50, the force is
			// 50 * Press_Max / 100; a Press_Max of 200 gives 100, shown as "(=100[N])", and row 6
			// is judged ACTS_CS_00062.
			dataGrid_Result_Guide[6].ResultColumn3 = Properties.Resources.ACTS_CS_00062;
		}
		else
		{
			// Outside the range the force text is cleared and row 6 gets ACTS_CS_00063.
			// View_dgrd_result_Guide_LoadingRow colours these two judgments blue and red.
			View_text_GuideCondition_PressRate.Foreground = new SolidColorBrush(Colors.Red);
			View_text_GuideCondition_PressForce.Text = "";
			dataGrid_Result_Guide[6].ResultColumn3 = Properties.Resources.ACTS_CS_00063;
		}

		//選定結果に値を表示
		dataGrid_Result_Guide[6].ResultColumn1 = Convert.ToInt32(MinRatio) + "～" + Convert.ToInt32(MaxRatio);
		// Column 1 shows the range as integers rounded by Convert.ToInt32, e.g. "30～100". Column 2
		// repeats the raw input text.
		dataGrid_Result_Guide[6].ResultColumn2 = View_text_GuideCondition_PressRate.Text;
	}

	// プレスcsv用モデル名作成
	private string CreateModelPressure()
	{
		// Builds the first-column key of the pressure CSV in this order: series, "-M-", size, "G"
		// unless the controller is LRX, "E-" when the motor setting equals ACTS_CS_00000, then the
		// lead as two digits.
		string retModel = View_cmb_GuideCondition_Model.SelectedItem + "-M-";
		retModel += View_cmb_GuideCondition_Size.SelectedItem;
		if ((string?)View_cmb_GuideConditions_Ctrl.SelectedItem != "LRX")
		{
			retModel += "G";
		}
		if ((string?)View_cmb_GuideCondition_MotSet.SelectedItem == Properties.Resources.ACTS_CS_00000)
		{
			//ハイフンの位置がずれるので交流
			retModel += "E-";
		}
		//リード
		if (View_cmb_GuideConditions_Lead.Text.Length == 1)
		{
			// The length is checked on Text, but SelectedItem is appended. Series GSTG, size 16, a
			// non-LRX controller, motor setting ACTS_CS_00000 and lead 5 give "GSTG-M-16GE-05";
			// lead 10 gives "GSTG-M-16GE-10". Text of any other length adds no lead at all.
			retModel += "0" + View_cmb_GuideConditions_Lead.SelectedItem;
		}
		else if (View_cmb_GuideConditions_Lead.Text.Length == 2)
		{
			retModel += View_cmb_GuideConditions_Lead.SelectedItem;
		}

		return retModel;
	}

	/// <summary>
	/// 条件が全部埋まったかどうか確認
	/// </summary>
	private void CheckConditionCompleted()
	{
		// All eight condition combos need a selection before the two group boxes are enabled. This
		// method never disables them, so clearing a combo later leaves them enabled.
		bool check = true;

		// ちゃんと条件が入力されているか確認
		if (View_cmb_GuideCondition_Model.SelectedItem == null) check = false;
		if (View_cmb_GuideCondition_Size.SelectedItem == null) check = false;
		if (View_cmb_GuideCondition_MotSet.SelectedItem == null) check = false;
		if (View_cmb_GuideConditions_Lead.SelectedItem == null) check = false;
		if (View_cmb_GuideCondition_Stroke.SelectedItem == null) check = false;
		if (View_cmb_GuideConditions_Option.SelectedItem == null) check = false;
		if (View_cmb_GuideConditions_Posture.SelectedItem == null) check = false;
		if (View_cmb_GuideConditions_Ctrl.SelectedItem == null) check = false;

		if (check)
		{
			MoveGroupbox.IsEnabled = true;
			PayloadGroupbox.IsEnabled = true;
		}
	}

	/// <summary>
	/// Each of these focus-loss handlers only recolours its box and may show a message. None of
	/// them recalculates a result or updates the grid.
	/// </summary>
	private void View_text_TotalWeight_LostFocus(object sender, RoutedEventArgs e)
	{
		// 総重量
		JudgePositiveNum(View_text_TotalWeight);
	}

	/// <summary>
	/// Transport enables the total-weight box. Stopper disables and clears it, so switching back to
	/// transport starts with an empty box.
	/// </summary>
	private void rbGuidePurpose_Checked(object sender, RoutedEventArgs e)
	{
		if (rbGuidePurposeTransport.IsChecked == true)
		{
			View_text_TotalWeight.IsEnabled = true;
		}
		else if (rbGuidePurposeStopper.IsChecked == true)
		{
			View_text_TotalWeight.IsEnabled = false;
			View_text_TotalWeight.Text = string.Empty;
		}
	}

	private void View_text_LateralLoad_LostFocus(object sender, RoutedEventArgs e)
	{
		// 横荷重(コンベア等による搬送物)
		JudgePositiveNum(View_text_LateralLoad);
	}

	private void View_text_Mass2_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　ロボットハンド等による搬送物：質量
		JudgePositiveNum(View_text_Mass2);
	}

	private void View_text_Distance2_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　ロボットハンド等による搬送物：距離
		JudgePositiveNum(View_text_Distance2);
	}

	private void View_text_Mass3_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　コンベア等による搬送物：質量
		JudgePositiveNum(View_text_Mass3);
	}

	private void View_text_Distance3_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　コンベア等による搬送物：距離
		JudgePositiveNum(View_text_Distance3);
	}

	private void View_text_Mass4_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　機構部品：質量
		JudgePositiveNum(View_text_Mass4);
	}

	private void View_text_Distance4_LostFocus(object sender, RoutedEventArgs e)
	{
		// 第4回　機構部品：距離
		JudgePositiveNum(View_text_Distance4);
	}

	private void View_text_Mass5_LostFocus(object sender, RoutedEventArgs e)
	{
		// ばね式ストッパー：質量
		JudgePositiveNum(View_text_Mass5);
	}

	private void View_text_Velocity5_LostFocus(object sender, RoutedEventArgs e)
	{
		// ばね式ストッパー：衝突速度
		JudgePositiveNum(View_text_Velocity5);
	}

	private void View_text_FrictionCoefficient1_LostFocus(object sender, RoutedEventArgs e)
	{
		// ばね式ストッパー：ストッパー摩擦係数
		JudgePositiveNum(View_text_FrictionCoefficient1);
	}

	private void View_text_FrictionCoefficient2_LostFocus(object sender, RoutedEventArgs e)
	{
		// ばね式ストッパー：スライダ摩擦係数
		JudgePositiveNum(View_text_FrictionCoefficient2);
	}

	private void View_text_Mass6_LostFocus(object sender, RoutedEventArgs e)
	{
		// フリーフォール式ストッパー：質量
		JudgePositiveNum(View_text_Mass6);
	}

	/// <summary>
	/// Checked as an unsigned integer, while the other stopper fields only need to be non-negative
	/// numbers.
	/// </summary>
	private void View_text_NumberOfWork_LostFocus(object sender, RoutedEventArgs e)
	{
		// フリーフォール式ストッパー：毎分回数
		JudgeInteger(View_text_NumberOfWork);
	}

	/// <summary>
	/// 整数判定
	/// </summary>
	private void JudgeInteger(TextBox tb)
	{
		// Empty text is allowed and reset to black. Parsing as a double first separates a
		// non-number (ACTS_CS_00071) from a number that is not an unsigned integer
		// (ACTS_CS_00073).
		bool check = double.TryParse(tb.Text, out _);
		if (!check)
		{
			if (tb.Text != "")
			{
				tb.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				tb.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
		else
		{
			bool checkint = uint.TryParse(tb.Text, out _);
			if (!checkint)
			{
				tb.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00073, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				tb.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
	}

	/// <summary>
	/// 正の値のみの判定
	/// </summary>
	private void JudgePositiveNum(TextBox tb)
	{
		// Zero passes, because only values below 0 are rejected: "0" turns black, while "-0.5"
		// turns red with ACTS_CS_00148. Empty text passes with no message.
		bool check = double.TryParse(tb.Text, out double num);
		if (!check)
		{
			if (tb.Text != "")
			{
				tb.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00071, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				tb.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
		else
		{
			if (num < 0)
			{
				tb.Foreground = new SolidColorBrush(Colors.Red);
				MessageBox.Show(Properties.Resources.ACTS_CS_00148, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				tb.Foreground = new SolidColorBrush(Colors.Black);
			}
		}
	}

	/// <summary>
	/// データグリッドの色付け
	/// </summary>
	private void View_dgrd_result_Guide_LoadingRow(object sender, DataGridRowEventArgs e)
	{
		var row = e.Row;
		// A direct cast, so every row item must be a DataGrid_Result. The item is captured now and
		// read when the deferred callback runs.
		var item = (DataGrid_Result)row.Item;

		// Deferred through the dispatcher because the row's cell content may not be generated yet
		// while LoadingRow runs.
		Dispatcher.InvokeAsync(() =>
		{
			// Column 3 is coloured by ResultColumn3. The cast throws if that cell's content is not
			// a TextBlock, and null content is skipped.
			var obj = (TextBlock)View_dgrd_result_Guide.Columns[3].GetCellContent(row);

			if (obj != null)
			{
				//hit表示を青色へ
				if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00062)
				{
					obj.Foreground = new SolidColorBrush(Colors.Blue);
				}
				//outof表示を赤色へ
				else if (item.ResultColumn3 == Properties.Resources.ACTS_CS_00063)
				{
					obj.Foreground = new SolidColorBrush(Colors.Red);
				}
				else if (item.ResultColumn3 == "-")
				{
					// Any other text leaves the current foreground unchanged.
					obj.Foreground = new SolidColorBrush(Colors.Black);
				}
			}
		});
	}

	/// <summary>
	/// Gathers the result grid, the stored dialog selections and the purpose inputs into one
	/// PdfData and passes it to CreatePdf. Nothing is written back to the screen.
	/// </summary>
	private void CreatePdf_Click(object sender, RoutedEventArgs e)
	{
		List<string?> conResult = [];
		List<string?> spec = [];
		List<string?> setting = [];
		string ctrlModel;
		string brake;
		string encoder;
		string cable;
		string motorSet;
		string endOption;
		string driverModel1;
		string driverModel2;
		// Every purpose field except totalWeight is assigned in both branches below, so
		// totalWeight stays empty outside transport.
		var purpose = string.Empty;
		var totalWeight = string.Empty;
		var mass2 = string.Empty;
		var dist2 = string.Empty;
		var mass3 = string.Empty;
		var dist3 = string.Empty;
		var mass4 = string.Empty;
		var dist4 = string.Empty;
		var mass5 = string.Empty;
		var velo5 = string.Empty;
		var coef1 = string.Empty;
		var coef2 = string.Empty;
		var mass6 = string.Empty;
		var num6 = string.Empty;

		// Copies all result rows in grid order. A null column becomes "-", so the three lists
		// always have the same length.
		for (var i = 0; i < dataGrid_Result_Guide.Count; i++)
		{
			spec.Add(dataGrid_Result_Guide[i].ResultColumn1 ?? "-");
			setting.Add(dataGrid_Result_Guide[i].ResultColumn2 ?? "-");
			conResult.Add(dataGrid_Result_Guide[i].ResultColumn3 ?? "-");
		}

		// The controller text picks which stored combination data supplies brake, encoder, cable
		// and motor set. LRX has no end option or driver models, and any other text fills all of
		// these with "-".
		switch (View_cmb_GuideConditions_Ctrl.Text)
		{
			case "FENLATIA":
				brake = subWinCombDataGuide_ECMGA.Brake;
				encoder = subWinCombDataGuide_ECMGA.Encoder;
				cable = subWinCombDataGuide_ECMGA.Cable;
				motorSet = subWinCombDataGuide_ECMGA.MotSet;
				endOption = subWinCombDataGuide_ECMGA.Option;
				driverModel1 = Text_SelectCtrlModel_1_Guide.Text;
				driverModel2 = Text_SelectCtrlModel_2_Guide.Text;
				break;
			case "ECG":
				brake = subWinCombDataGuide_ECGA.Brake;
				encoder = subWinCombDataGuide_ECGA.Encoder;
				cable = subWinCombDataGuide_ECGA.Cable;
				motorSet = subWinCombDataGuide_ECGA.MotSet;
				endOption = subWinCombDataGuide_ECGA.Option;
				driverModel1 = Text_SelectCtrlModel_1_Guide.Text;
				driverModel2 = "-";
				break;
			case "LRX":
				brake = subWinCombDataLRXGSTG.Brake;
				encoder = subWinCombDataLRXGSTG.Encoder;
				cable = subWinCombDataLRXGSTG.Cable;
				motorSet = subWinCombDataLRXGSTG.MotSet;
				endOption = "-";
				driverModel1 = "-";
				driverModel2 = "-";
				break;
			default:
				brake = "-";
				encoder = "-";
				cable = "-";
				motorSet = "-";
				endOption = "-";
				driverModel1 = "-";
				driverModel2 = "-";
				break;
		}

		// Transport replaces empty boxes with "0" and marks the stopper fields "-". The else
		// branch does the reverse, and it also runs when neither radio button is checked.
		if (rbGuidePurposeTransport.IsChecked == true)
		{
			purpose = Properties.Resources.ACTS_CS_00179;
			totalWeight = View_text_TotalWeight.Text == ""
				? "0"
				: View_text_TotalWeight.Text;
			mass2 = View_text_Mass2.Text == ""
				? "0"
				: View_text_Mass2.Text;
			dist2 = View_text_Distance2.Text == ""
				? "0"
				: View_text_Distance2.Text;
			mass3 = View_text_Mass3.Text == ""
				? "0"
				: View_text_Mass3.Text;
			dist3 = View_text_Distance3.Text == ""
				? "0"
				: View_text_Distance3.Text;
			mass4 = View_text_Mass4.Text == ""
				? "0"
				: View_text_Mass4.Text;
			dist4 = View_text_Distance4.Text == ""
				? "0"
				: View_text_Distance4.Text;
			mass5 = "-";
			velo5 = "-";
			coef1 = "-";
			coef2 = "-";
			mass6 = "-";
			num6 = "-";
		}
		else
		{
			purpose = Properties.Resources.ACTS_CS_00162;
			mass2 = "-";
			dist2 = "-";
			mass3 = "-";
			dist3 = "-";
			mass4 = "-";
			dist4 = "-";
			mass5 = View_text_Mass5.Text == ""
				? "0"
				: View_text_Mass5.Text;
			velo5 = View_text_Velocity5.Text == ""
				? "0"
				: View_text_Velocity5.Text;
			coef1 = View_text_FrictionCoefficient1.Text == ""
				? "0"
				: View_text_FrictionCoefficient1.Text;
			coef2 = View_text_FrictionCoefficient2.Text == ""
				? "0"
				: View_text_FrictionCoefficient2.Text;
			mass6 = View_text_Mass6.Text == ""
				? "0"
				: View_text_Mass6.Text;
			num6 = View_text_NumberOfWork.Text == ""
				? "0"
				: View_text_NumberOfWork.Text;
		}

		var pdf = new CreatePdf();
		// PressForceSet is the display text from CheckPressRate, or empty when out of range.
		// PressForceSpec is the current Press_Max, kept from the last matched CSV row. The lateral
		// load is passed as typed, without the empty-to-"0" replacement.
		PdfData input = new()
		{
			ActType = Properties.Resources.ACTS_CS_00180,
			ActSeries = View_cmb_GuideCondition_Model.Text,
			ActSize = View_cmb_GuideCondition_Size.Text,
			Motset = motorSet,
			Lead = View_cmb_GuideConditions_Lead.Text,
			Stroke = View_cmb_GuideCondition_Stroke.Text,
			PressForceSet = View_text_GuideCondition_PressForce.Text,
			PressForceSpec = Press_Max.ToString(),
			Brake = brake,
			Encoder = encoder,
			Cable = cable,
			Option = View_cmb_GuideConditions_Option.Text,
			Posture = View_cmb_GuideConditions_Posture.Text,
			ActModel = Text_SelectActModel_Guide.Text,
			CtrlModel1 = driverModel1,
			CtrlModel2 = driverModel2,
			Acc = View_text_GuideConditions_Acc.Text,
			Dec = View_text_GuideConditions_Decc.Text,
			OpeMethod = View_cmb_GuideCondition_OpeMethod.Text,
			Judge = conResult,
			Spec = spec,
			Set = setting,
			MoveChart = calcChartLifetime,
			BearingType = View_cmb_GuideCondition_Bearing.Text,
			EndPlateOption = endOption,
			PurposeGuide = purpose,
			TotalWeight = totalWeight,
			LateralWGuide = View_text_LateralLoad.Text,
			Mass2Guide = mass2,
			Dist2Guide = dist2,
			Mass3Guide = mass3,
			Dist3Guide = dist3,
			Mass4Guide = mass4,
			Dist4Guide = dist4,
			Mass5Guide = mass5,
			Velo5Guide = velo5,
			Coef1Guide = coef1,
			Coef2Guide = coef2,
			Mass6Guide = mass6,
			Num6Guide = num6,
			RtbImpact = RtbitmapImpact
		};
		// No validation runs at this point, so fields marked red go into the PDF exactly as typed.
		pdf.CreatePdfStart(input);
	}

	//以下はガイドタブ用追記

	private void Button_WebPage_Click(object sender, RoutedEventArgs e)
	{
		var webPageLink = "https://www.vendor.example/kiki/en/";

		// Without a loaded configuration, the handler returns and no page is opened.
		if (env?.Config == null)
		{
			return;
		}

		var lang = env.Config.Language;
		// The language chooses the site section and the series text chooses the product page. An
		// unknown series falls back to that language's top page, and any language other than "ja"
		// or "zh-Hans" uses the English pages.
		switch (lang)
		{
			// 日本語
			case "ja":
				switch (View_cmb_GuideCondition_Model.Text)
				{
					case "GSTG":
						webPageLink =
							"https://www.vendor.example/kiki/jp/product/detail/1054/GSTG?t=list&cid=186&sid=0";
						break;
					case "GSTS":
						webPageLink =
							"https://www.vendor.example/kiki/jp/product/detail/1057/GSTS?t=list&cid=186&sid=0";
						break;
					case "GSTL":
						webPageLink =
							"https://www.vendor.example/kiki/jp/product/detail/1056/GSTL?t=list&cid=186&sid=0";
						break;
					case "LRXG-STG":
						webPageLink =
							"https://www.vendor.example/kiki/jp/product/detail/1138/LRXG-STG?t=list&cid=186&sid=0";
						break;
					default:
						webPageLink = "https://www.vendor.example/kiki/jp/";
						break;
				}
				break;
			case "zh-Hans":
				switch (View_cmb_GuideCondition_Model.Text)
				{
					case "GSTG":
						webPageLink =
							"https://www.vendor.example/kiki/sc/product/detail/1054/GSTG?t=list&cid=186&sid=0";
						break;
					case "GSTS":
						webPageLink =
							"https://www.vendor.example/kiki/sc/product/detail/1057/GSTS?t=list&cid=186&sid=0";
						break;
					case "GSTL":
						webPageLink =
							"https://www.vendor.example/kiki/sc/product/detail/1056/GSTL?t=list&cid=186&sid=0";
						break;
					case "LRXG-STG":
						webPageLink =
							"https://www.vendor.example/kiki/sc/product/detail/1138/LRXG-STG?t=list&cid=186&sid=0";
						break;
					default:
						webPageLink = "https://www.vendor.example/kiki/sc/";
						break;
				}
				break;
			case "en":
			default:
				switch (View_cmb_GuideCondition_Model.Text)
				{
					case "GSTG":
						webPageLink =
							"https://www.vendor.example/kiki/en/product/detail/1054/GSTG?t=list&cid=186&sid=0";
						break;
					case "GSTS":
						webPageLink =
							"https://www.vendor.example/kiki/en/product/detail/1057/GSTS?t=list&cid=186&sid=0";
						break;
					case "GSTL":
						webPageLink =
							"https://www.vendor.example/kiki/en/product/detail/1056/GSTL?t=list&cid=186&sid=0";
						break;
					case "LRXG-STG":
						webPageLink =
							"https://www.vendor.example/kiki/en/product/detail/1138/LRXG-STG?t=list&cid=186&sid=0";
						break;
					default:
						webPageLink = "https://www.vendor.example/kiki/en/";
						break;
				}
				break;
		}

		// UseShellExecute lets the shell open the address in the default browser; with it off,
		// .NET would try to start the address as a program and fail.
		Process.Start(new ProcessStartInfo
		{
			FileName = webPageLink,
			UseShellExecute = true
		});
	}

	/// <summary>
	/// 機種選択結果ウィンドウ表示
	/// </summary>
	private void BottunSelectFullModel_Guide_Click(object sender, RoutedEventArgs e)
	{
		// 機種選定ウィンドウを開くたびに、selectedIndexが-1のデータで上書きされていくことを防ぐ
		_ = new Slider_Selection();

		// The controller text picks one of three model dialogs, each given the stored combination,
		// attachment and parent data. Any other text opens nothing.
		if (View_cmb_GuideConditions_Ctrl.Text == "FENLATIA")
		{
			subWinParentDataGuide_ECMGA.Act = View_cmb_GuideCondition_Model.Text;
			subWinParentDataGuide_ECMGA.MotSet = View_cmb_GuideCondition_MotSet.Text;
			var model = new Guide_FENLATIA_A_ModelWindow(subWinCombDataGuide_ECMGA, subWinAttachDataGuide_ECMGA, subWinParentDataGuide_ECMGA)
			{
				Owner = Window.GetWindow(this),
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			if (model.ShowDialog() == true)
			{
				// Only a confirmed dialog replaces the stored selections and rebuilds the full
				// model. Cancelling keeps the earlier selections, which CreatePdf_Click reads
				// later.
				subWinCombDataGuide_ECMGA = model.CmbSelectedItems;
				subWinAttachDataGuide_ECMGA = model.AttachmentModel;
				CreateGiudeFullModel();
			}
		}
		else if (View_cmb_GuideConditions_Ctrl.Text == "ECG")
		{
			subWinParentDataGuide_ECGA.Act = View_cmb_GuideCondition_Model.Text;
			subWinParentDataGuide_ECGA.MotSet = View_cmb_GuideCondition_MotSet.Text;
			var model = new Guide_ECG_A_ModelWindow(subWinCombDataGuide_ECGA, subWinAttachDataGuide_ECGA, subWinParentDataGuide_ECGA)
			{
				Owner = Window.GetWindow(this),
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			if (model.ShowDialog() == true)
			{
				subWinCombDataGuide_ECGA = model.CmbSelectedItems;
				subWinAttachDataGuide_ECGA = model.AttachmentModel;
				CreateGiudeFullModel();
			}
		}
		else if (View_cmb_GuideConditions_Ctrl.Text == "LRX")
		{
			// Unlike the other two branches, only the motor setting is copied into the parent data
			// here; the series is not.
			subWinParentDataLRXGSTG.MotSet = View_cmb_GuideCondition_MotSet.Text;
			var model = new Guide_LRXG_STG_ModelWindow(subWinCombDataLRXGSTG, subWinAttachDataLRXGSTG, subWinParentDataLRXGSTG)
			{
				Owner = Window.GetWindow(this),
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			if (model.ShowDialog() == true)
			{
				subWinCombDataLRXGSTG = model.CmbSelectedItems;
				subWinAttachDataLRXGSTG = model.AttachmentModel;
				CreateGiudeFullModel();
			}
		}
	}

	//以下は押し出しタブ用追記

	private void GuideImageTransport_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
	{
		// Clicking the picture selects the same purpose as its radio button.
		rbGuidePurposeTransport.IsChecked = true;
	}

	private void GuideImageStopper_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
	{
		rbGuidePurposeStopper.IsChecked = true;
	}

	private void SelectionState_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		string imageName;
		// Only the tab at index 1 loads pictures. Both are read from the assembly that defines
		// Calculation each time that tab is selected, and a missing resource leaves its picture
		// unchanged.
		switch (SelectionState_TabControl.SelectedIndex)
		{
			case 1:
				imageName = "ActLibrary.images.rbTransport.png";
				using (var img = typeof(Calculation).Assembly.GetManifestResourceStream(imageName))
				{
					if (img != null)
					{
						BitmapImage bi = new();
						bi.BeginInit();
						// The stream is disposed when the using block ends, so the image is
						// decoded during EndInit.
						bi.CacheOption = BitmapCacheOption.OnLoad;
						bi.StreamSource = img;
						bi.EndInit();
						GuideImageTransport.Source = bi;
					}
				}

				imageName = "ActLibrary.images.rbStopper.png";
				using (var img = typeof(Calculation).Assembly.GetManifestResourceStream(imageName))
				{
					if (img != null)
					{
						BitmapImage bi = new();
						bi.BeginInit();
						bi.CacheOption = BitmapCacheOption.OnLoad;
						bi.StreamSource = img;
						bi.EndInit();
						GuideImageStopper.Source = bi;
					}
				}

				break;
		}
	}
}
