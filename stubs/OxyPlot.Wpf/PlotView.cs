// Stand-in for the OxyPlot.Wpf package's PlotView control, which the package registry does not serve.
// It only holds the real OxyPlot.Core PlotModel that ActLibrary builds; it draws nothing.
using System.Windows.Controls;
using System.Windows.Markup;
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
    }
}
