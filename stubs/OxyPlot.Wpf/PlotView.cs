// Stand-in for the OxyPlot.Wpf package's PlotView control, which the package registry does not serve.
// It holds the real OxyPlot.Core PlotModel that ActLibrary builds and draws it at its render size as a PNG
// made by OxyPlot.SkiaSharp's PngExporter; with no model or no size it draws nothing.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OxyPlot;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public PlotModel Model { get; set; }

        public void InvalidatePlot(bool updateData = true)
        {
            ((IPlotModel)Model)?.Update(updateData);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            int width = (int)RenderSize.Width, height = (int)RenderSize.Height;
            if (Model == null || width <= 0 || height <= 0) return;
            using var png = new MemoryStream();
            new OxyPlot.SkiaSharp.PngExporter { Width = width, Height = height }.Export(Model, png);
            png.Position = 0;
            drawingContext.DrawImage(BitmapFrame.Create(png, BitmapCreateOptions.None, BitmapCacheOption.OnLoad), new Rect(RenderSize));
        }
    }
}
