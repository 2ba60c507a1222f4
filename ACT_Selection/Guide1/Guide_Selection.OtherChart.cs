/*
 * Opens a chart window for the selected guide size when its button is clicked. The size text picks
 * three constants, and the mass and velocity text boxes are parsed as numbers. All five values go
 * to an OtherChartWindowGuide, which is shown without blocking and centered on the window that
 * holds this control.
 */
using ACT_Selection.Guide;
using OxyPlot.Wpf;
using OxyPlot;
using System.IO.Compression;
using System.IO.Packaging;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using OxyPlot.Axes;
using LineSeries = OxyPlot.Series.LineSeries;

namespace ACT_Selection.Guide1
{
    /// <summary>
    /// Guide_Selection.xaml の相互作用ロジック
    /// </summary>
    public partial class Guide_Selection : UserControl
    {
        /// <summary>
        /// Static, so this value is shared by every instance of the control.
        /// </summary>
        static string initialTiype = "Guide";

        /// <summary>
        /// These static text fields and the flag below are shared across all instances rather than
        /// kept per control.
        /// </summary>
        static string pre_stroke_textBox = "";
        static string pre_motionstroke_textBox = "";
        static string pre_tacttime_textBox = "";
        static string pre_payload_textBox = "";
        static string pre_option_comboBox = "";
        static string pre_workweight_textBox = "";
        static string pre_workspeed_textBox = "";
        static bool Flag_textcolor = false;

        private static string selectedStrokeItem = null; // Guide のみ有効

        private void ShowOtherChart_Guide_Click(object sender, RoutedEventArgs e)
        {
            double mass;
            double velocityReal;
            double W;
            double GMAX;
            double KE;
            // Matching is on exact text, so "32" gives W = 140.3, GMAX = 3.84 and KE = 35.
            switch (View_cmb_GuideCondition_Size.Text)
            {
                case "20":
                {
                    W = 50;
                    GMAX = 1.35;
                    KE = 35; //EMA
                    break;
                }
                case "32":
                {
                    //変数設定
                    W = 140.3;
                    GMAX = 3.84;
                    KE = 35; //EMA
                    break;
                }
                case "50":
                {
                    //変数設定
                    W = 419.4;
                    GMAX = 11.53;
                    KE = 40; //EMA
                    break;
                }
                // Any other text, including an empty box, falls back to the size 20 values.
                default:
                {
                    W = 50;
                    GMAX = 1.35;
                    KE = 35; //EMA
                    break;
                }
            }

            //もし準備質量の入力値が空白だった場合は0を代入する
            if (!double.TryParse(this.View_text_Mass5.Text, out mass))
            {
                mass = 0;
            }
            // Velocity follows the same rule, so text such as "abc" becomes 0 instead of throwing.
            if (!double.TryParse(this.View_text_Velocity5.Text, out velocityReal))
            {
                velocityReal = 0;
            }

            //画像と感覚の推奨値を入力し, 新しいウィンドウを開く
            subWindowInstance = new OtherChartWindowGuide(W, GMAX, velocityReal, mass, KE);
            // An owner must be set for CenterOwner to place the window over its parent.
            subWindowInstance.Owner = Window.GetWindow(this);

            subWindowInstance.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // Show returns at once, so the user can keep working in this control while the chart
            // is open.
            subWindowInstance.Show();
        }
    }
}
