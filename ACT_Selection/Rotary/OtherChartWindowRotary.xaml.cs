/*
 * Shows an output torque chart in its own window. The constructor stores an OtherChartRotary.
 * After the window's content has rendered, a CalcChart is built from that object's speed and
 * inertia lists, torque setting and Velo text, and its plot view is added to a grid. The back
 * button closes the window.
 */
using ActLibrary.DetailSelection;
using System.Collections.Generic;
using System.Windows;

namespace ACT_Selection.Rotary
{
    public partial class OtherChartWindowRotary : Window
    {
        private OtherChartRotary _data;

        public OtherChartWindowRotary(OtherChartRotary data)
        {
            InitializeComponent();
            _data = data;
            // Drawing is deferred to ContentRendered, so the chart is built only after the window
            // has first displayed its content.
            this.ContentRendered += SubWindow_ContentRendered;
        }

        private void SubWindow_ContentRendered(object sender, System.EventArgs e)
        {
            //OutTorqueChart
            CalcChart c = new CalcChart();
            // With DrawFlag false, the grid stays empty even though a CalcChart has been created.
            if (_data.DrawFlag)
            {
                c.CreateOutPutTorqueChart(_data.X_Speed, _data.Y_Inertia, _data.TatalTorqueSet, _data.Velo);
                Grid_OutTorqueChart.Children.Add(c.ChartPlotView);
                if (!(c.ChartPlotModel == null))
                {
                    c.ChartPlotModel.InvalidatePlot(true);
                }
            }
        }

        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


    }


    public class OtherChartRotary
    {
        public List<double> X_Speed { get; set; } = new List<double>();
        public List<double> Y_Inertia { get; set; } = new List<double>();
        //【追加】出力トルクチャート
        public string Velo { get; set; } = string.Empty;
        /// <summary>
        /// 出力トルク設定
        /// </summary>
        public double TatalTorqueSet { get; set; }

        /// <summary>
        /// 詳細選定計算の条件へ入力されているなら本画面にグラフ表示するフラグON
        /// </summary>
        public bool DrawFlag { get; set; }

    }

}
