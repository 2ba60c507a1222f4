using System;
using System.Collections.Generic;
using OxyPlot;
using static ActLibrary.DetailSelection.CheckCondition;

namespace ActLibrary.DetailSelection
{
    /// <summary>
    /// The Rod screen's moment charts of an EBR without guide: allowable payload against the
    /// offset of its centre of gravity.
    /// </summary>
    public partial class CalcChart
    {
        /// <summary>Curve for a vertical EBR, up past the payload's offset.</summary>
        public void CalcChartEBRMomentVertical(CheckConditionArgumentValue a)
        {
            MomentEBRLoad(a, out _, out double offset, out _);
            MomentCurveEBR(a.Model, offset);
        }

        /// <summary>Curve for a horizontal or wall-mounted EBR, up past both offset and overhung.</summary>
        public void CalcChartEBRMomentHorizon(CheckConditionArgumentValue a, double offset, double overhung)
        {
            MomentCurveEBR(a.Model, Math.Max(offset, overhung));
        }

        /// <summary>Allowable payload against offset, with the set point (markX, payloadSet).</summary>
        public OxyPlot.Wpf.PlotView CrateChartEBRMoment(List<double> x, List<double> y, double markX, double payloadSet, string title)
        {
            PlotModel model = LineModel(title, "Offset [mm]", "Payload [kg]", x, y);
            model.Series.Add(SetPoint(markX, payloadSet));
            return SetChart(model);
        }

        /// <summary>x_offset [mm] from 0 to at least 100 mm and 1.5 times the mark; y_payload_offset [kg].</summary>
        private void MomentCurveEBR(string model, double mark)
        {
            x_offset = new List<double>();
            y_payload_offset = new List<double>();
            if (!MomentEBRData(model, out double moment, out double payloadMax))
            {
                return;
            }
            double end = Math.Max(100, Math.Ceiling(mark * 1.5 / 50) * 50);
            for (int i = 0; i <= 50; i++)
            {
                x_offset.Add(end * i / 50);
                y_payload_offset.Add(AllowableEBR(moment, payloadMax, end * i / 50));
            }
        }
    }
}
