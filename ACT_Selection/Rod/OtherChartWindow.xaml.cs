/*
 * Once the window has first rendered, builds moment charts from the selection data and shows a
 * diagram that matches the posture. The constructor only stores the data and the offset, overhung
 * and payload values. The ContentRendered handler computes the chart data with one CalcChart.
 * Vertical posture adds one chart. Any other posture adds two charts, both drawn from the same
 * computed series. The handler then loads an embedded PNG from ActLibrary and puts it in
 * MomentImage.
 */
using ACT_Selection.Properties;
using ActLibrary.DetailSelection;
using static ActLibrary.DetailSelection.CheckCondition;
using OxyPlot.Wpf;
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ACT_Selection.Rod
{
    /// <summary>
    /// OtherChartWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OtherChartWindow : Window
    {
        private CheckConditionArgumentValue Data = new CheckConditionArgumentValue();
        public RenderTargetBitmap RtbOffset { get; set; } = new RenderTargetBitmap(1, 1, 96d, 96d, PixelFormats.Pbgra32);
        public RenderTargetBitmap RtbOverhung { get; set; } = new RenderTargetBitmap(1, 1, 96d, 96d, PixelFormats.Pbgra32);

        private double Overhung;
        private double Offset;
        private double PayloadSet;

        public OtherChartWindow(CheckConditionArgumentValue data,double offset, double overhung, double payloadSet)
        {
            InitializeComponent();

            // Chart building waits for ContentRendered, which fires once after the window's
            // content is first drawn, so the charts are added to a window that is already on
            // screen.
            this.ContentRendered += SubWindow_ContentRendered; // ← 등록

            Data = data;
            Overhung = overhung;
            Offset = offset;
            PayloadSet = payloadSet;

        }
     // === 창이 화면에 그려지면 차트 생성 ===
        private void SubWindow_ContentRendered(object sender, EventArgs e)
        {
            CalcChart CalcChart = new CalcChart();
            // Posture is compared with a localized resource string. Only the vertical posture gets
            // a single offset chart. Every other posture, wall-mount included, takes the
            // horizontal calculation, which also uses Offset and Overhung.
            if (Data.Posture == ACT_Selection.Properties.Resources.ACTS_CS_00070) //Vertical
            {
                CalcChart.CalcChartEBRMomentVertical(Data);
                CalcChart.CrateChartEBRMoment(
                CalcChart.x_offset,
                CalcChart.y_payload_offset,
                Offset,
                PayloadSet,
                ACT_Selection.Properties.Resources.ACTS_CS_00112 + "(X)"
                );
                // 6) 화면에 추가
                ChartOffset.Children.Add(CalcChart.ChartPlotView);

                // The null check skips the redraw when no plot model exists. Passing true makes
                // the plot refresh its data as well as its layout.
                if (CalcChart.ChartPlotModel != null)
                    CalcChart.ChartPlotModel.InvalidatePlot(true);
            }

            else 
            {

                CalcChart.CalcChartEBRMomentHorizon(Data, Offset, Overhung);
                CalcChart.CrateChartEBRMoment(
                CalcChart.x_offset,
                CalcChart.y_payload_offset,
                 Offset,
                PayloadSet,
                ACT_Selection.Properties.Resources.ACTS_CS_00112 + "(X)"
                );
                // 6) 화면에 추가
                ChartOffset.Children.Add(CalcChart.ChartPlotView);

                if (CalcChart.ChartPlotModel != null)
                    CalcChart.ChartPlotModel.InvalidatePlot(true);

                // The same x_offset and y_payload_offset series is plotted again, but with
                // Overhung as the reference value and the Z label. It goes into the ChartOverhung
                // panel.
                CalcChart.CrateChartEBRMoment(
                CalcChart.x_offset,
                CalcChart.y_payload_offset,
                 Overhung,
                PayloadSet,
                ACT_Selection.Properties.Resources.ACTS_CS_00113 + "(Z)"
                );
                // 6) 화면에 추가
                ChartOverhung.Children.Add(CalcChart.ChartPlotView);

                if (CalcChart.ChartPlotModel != null)
                    CalcChart.ChartPlotModel.InvalidatePlot(true);
            }



            // 이미지 
            string imageName;
            // A posture that matches none of the three strings falls back to the horizontal image.
            if (Data.Posture == ACT_Selection.Properties.Resources.ACTS_CS_00068)      // 수평형
                imageName = "ActLibrary.images.Moment_Horizontal.png";

            else if (Data.Posture == ACT_Selection.Properties.Resources.ACTS_CS_00069)   // 월마운트형
                imageName = "ActLibrary.images.Moment_Wall-mout.png";

            else if (Data.Posture == ACT_Selection.Properties.Resources.ACTS_CS_00070)    // 수직형
                imageName = "ActLibrary.images.Moment_Vertical.png";

            else
                imageName = "ActLibrary.images.Moment_Horizontal.png";
            // The resource name must match the embedded name exactly. If it doesn't, the stream is
            // null and MomentImage keeps its previous source, with no exception.
            using (Stream imageStream = Assembly.Load("ActLibrary").GetManifestResourceStream(imageName))
            {
                if (imageStream != null)
                {
                    BitmapImage imageSource = new BitmapImage();
                    imageSource.BeginInit();
                    // OnLoad reads the whole stream during EndInit. Without it, the bitmap would
                    // read from a stream that has already been disposed when the using block ends.
                    imageSource.CacheOption = BitmapCacheOption.OnLoad;
                    imageSource.StreamSource = imageStream;
                    imageSource.EndInit();

                    MomentImage.Source = imageSource;
                }
            }


        }
        private void BottunTempSelectBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
