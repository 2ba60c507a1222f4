/*
 * Checks that the relay cable code is "EA-CBLR-" plus the bracketed code, so S03 gives
 * EA-CBLR-S03, and that None(N00) or empty text gives "-".
 */
using ActLibrary.DetailSelection;
using Xunit;

namespace RXToolbox.Tests
{
    public class CreateModelTests
    {
        [Theory]
        [InlineData("Standard cable 3m(S03)", "EA-CBLR-S03")]
        [InlineData("None(N00)", "-")]
        [InlineData("", "-")]
        public void RelayCableTakesTheCodeInTheLastBrackets(string item, string expected)
        {
            Assert.Equal(expected, new CreateModel().CreateFullmodelRelayCable(item));
        }
    }
}
