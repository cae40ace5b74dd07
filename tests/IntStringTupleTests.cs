/*
 * Checks that IntStringTuple.ToString shows a "count x " prefix only for counts above one, so
 * counts of 1 and 0 show just the name.
 */
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    public class IntStringTupleTests {
        [Fact]
        public void ToStringShowsCountOnlyAboveOne() {
            Assert.Equal("3 x a.jpg", new IntStringTuple(3, "a.jpg").ToString());
            Assert.Equal("a.jpg", new IntStringTuple(1, "a.jpg").ToString());
            Assert.Equal("a.jpg", new IntStringTuple(0, "a.jpg").ToString());
        }
    }
}
