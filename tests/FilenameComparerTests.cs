/*
 * Checks FilenameComparer ordering. Bare names come first, then paths grouped by directory, then
 * by file name ignoring case, so a.jpg sorts before B.jpg inside directory b.
 */
using System.Collections.Generic;
using System.IO;
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    public class FilenameComparerTests {
        [Fact]
        public void SortPutsBareNamesFirstThenOrdersByDirectoryThenByNameIgnoringCase() {
            string _a = Path.Combine("a", "z.jpg");
            string _bLower = Path.Combine("b", "a.jpg");
            string _bUpper = Path.Combine("b", "B.jpg");
            var _files = new List<string> { _bUpper, _a, "Y.jpg", _bLower, "x.jpg" };

            _files.Sort(new FilenameComparer());

            Assert.Equal(new[] { "x.jpg", "Y.jpg", _a, _bLower, _bUpper }, _files);
        }
    }
}
