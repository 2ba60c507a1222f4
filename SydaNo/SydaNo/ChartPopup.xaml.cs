/*
 * Shows the values in SydaNo.AllAxis_CurrData as a time-based bar chart, with one bar per sample.
 * After the chart is set up, the constructor saves it to a PNG file in the temp folder. A Loaded
 * handler then locks both axes to the limits in effect when the control loads. If saving fails, a
 * warning is shown and SydaNo.NoException_Flag is cleared, and the window still opens.
 */
using ScottPlot;
using ScottPlot.AxisRules;
using ScottPlot.WPF;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SydaNo
{
    /// <summary>
    /// Interaktionslogik für ChartPopup.xaml
    /// </summary>
    public partial class ChartPopup : Window
    {
        public ChartPopup()
        {
            InitializeComponent();

            // Show the current graph after all(!) parameters
            double[] highDataArray = new double[SydaNo.AllAxis_CurrData.Length];
            // Samples are placed 0.01 s apart, so index 250 lands at 2.5 s.
            double[] xAxisArray = new double[SydaNo.AllAxis_CurrData.Length];

            for (int i = 0; i < SydaNo.AllAxis_CurrData.Length; i++)
            {
                highDataArray[i] = SydaNo.AllAxis_CurrData[i];
                xAxisArray[i] = i * 0.01;
            }

            var bar = wpfPlot_TimeChart.Plot.Add.Bars(xAxisArray, highDataArray);
            foreach (var item in bar.Bars)
            {
                item.FillColor = ScottPlot.Colors.Blue;
                // The bar width equals the sample spacing, so neighbouring bars touch, and a zero
                // line width drops their outlines.
                item.Size = 0.01;
                item.LineWidth = 0;
            }

            wpfPlot_TimeChart.Plot.Axes.AutoScale();
            // Because this runs after AutoScale, the y range stays auto-fitted while the x range
            // is fixed to the first 60 s, which covers indices 0 to 6000.
            wpfPlot_TimeChart.Plot.Axes.SetLimits(left: 0, right: 60);
            wpfPlot_TimeChart.Plot.Title("Current Graph");
            wpfPlot_TimeChart.Plot.XLabel("Time[s]");
            wpfPlot_TimeChart.Plot.YLabel("Current[A]");
            wpfPlot_TimeChart.Refresh();

            // Locking for the graph
            wpfPlot_TimeChart.Loaded += (sender, e) =>
            {
                // The limits are read once the control has loaded, and the rules pin both axes to
                // them so panning and zooming cannot move them.
                var axisManager = wpfPlot_TimeChart.Plot.Axes;
                var limits = axisManager.GetLimits();

                // Locking on the y- and x-axis (only at the plot)
                LockedHorizontal LockedHorizontalRule = new(axisManager.Bottom, limits.Left, limits.Right);
                LockedVertical LockedVerticalRule = new(axisManager.Left, limits.Bottom, limits.Top);

                axisManager.Rules.Add(LockedHorizontalRule);
                axisManager.Rules.Add(LockedVerticalRule);
                wpfPlot_TimeChart.Refresh();
            };

            // Saving the time graph as a png in a temporary file

            try
            {
                // Temporobir folder
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CurrentGraph.png");

                // The image is always 800x450 pixels whatever the window size, and the fixed file
                // name means each new chart overwrites the last one.
                wpfPlot_TimeChart.Plot.SavePng(path, 800, 450);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.ECC_CS_00000 + " " + ex.Message, "RX-Toolbox", MessageBoxButton.OK, MessageBoxImage.Warning);
                SydaNo.NoException_Flag = false;
            }
        }
    }
}
