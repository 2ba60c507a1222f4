/*
 * Reads a stopper's allowed-mass curve by motor size from the shipped data. The masses fall as
 * 1/v², so size 20 goes from 4 at 100 to 1 at 200, and an unknown size leaves both lists empty.
 */
using ActLibrary.DetailSelection;
using Xunit;

namespace RXToolbox.Tests
{
    public class StopperTests
    {
        [Theory]
        [InlineData("20", new double[] { 100, 200, 300, 400, 500 }, new double[] { 4, 1, 0.44, 0.25, 0.16 })]
        [InlineData("42", new double[] { 100, 200, 300, 400, 500 }, new double[] { 50, 12.5, 5.56, 3.13, 2 })]
        [InlineData("99", new double[0], new double[0])]
        public void ImpactCurveOfAMotorSizeComesFromTheShippedTable(string motSize, double[] speed, double[] mass)
        {
            var calc = new CalcChart();
            calc.CaliculateChartStopperImpact(motSize);

            Assert.Equal(speed, calc.x_impact_speed);
            Assert.Equal(mass, calc.y_impactmass);
        }
    }
}
