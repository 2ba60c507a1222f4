// Stand-in for the ScottPlot.WPF package's WpfPlot control, which the package registry does not serve.
// It holds a real ScottPlot.Plot (ScottPlot 5 core) and draws it at its render size as the PNG that
// Plot.GetImageBytes makes; with no size it draws nothing.
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ScottPlot.WPF
{
    public class WpfPlot : FrameworkElement
    {
        public Plot Plot { get; } = new Plot();

        public void Refresh()
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            int width = (int)RenderSize.Width, height = (int)RenderSize.Height;
            if (width <= 0 || height <= 0) return;
            using var png = new MemoryStream(Plot.GetImageBytes(width, height, ImageFormat.Png));
            drawingContext.DrawImage(BitmapFrame.Create(png, BitmapCreateOptions.None, BitmapCacheOption.OnLoad), new Rect(RenderSize));
        }
    }
}
