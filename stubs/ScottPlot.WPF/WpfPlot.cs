// Stand-in for the ScottPlot.WPF package's WpfPlot control, which the package registry does not serve.
// It holds a real ScottPlot.Plot (ScottPlot 5 core), so charts are built and saved as PNG; it draws nothing on screen.
using System.Windows;

namespace ScottPlot.WPF
{
    public class WpfPlot : FrameworkElement
    {
        public Plot Plot { get; } = new Plot();

        public void Refresh()
        {
            InvalidateVisual();
        }
    }
}
