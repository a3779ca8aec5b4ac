/*
 * Checks that the closest size is the smallest one covering both sides, for example 10 x 14 gives
 * 16 x 16, and -1 x -1 when none does.
 */
using System.Drawing;
using Dorrador.App.UnicView.Tools.FontGenerator;
using Xunit;

namespace Tests
{
    public class FontGeneratorTests
    {
        [Fact]
        public void GetClosestSize_TakesTheLeastSlackThatCoversBothSides_OrNone()
        {
            Assert.Equal(new Size(16, 16), RdSizeAproximator.GetClosestSize(new Size(10, 14)));
            Assert.Equal(new Size(-1, -1), RdSizeAproximator.GetClosestSize(new Size(129, 201)));
        }
    }
}
