/*
 * Checks that Localization.GetMD5 returns the lowercase hex MD5 of a file's contents. It covers a
 * small file, the same file while another reader holds it open, a file larger than one read block,
 * and an empty string for a missing file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    public class GetMD5Tests {
        [Fact]
        public void HashesSmallFile() {
            string _file = Path.GetTempFileName();
            try {
                File.WriteAllText(_file, "abc");
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Localization.GetMD5(_file));
                // A file that another reader holds open hashes the same.
                using (new FileStream(_file, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Localization.GetMD5(_file));
                }
            } finally {
                File.Delete(_file);
            }
        }

        [Fact]
        public void HashesFileLargerThanOneBlock() {
            string _file = Path.GetTempFileName();
            try {
                // The 2,500,000 bytes go beyond one block, and the seed 7 makes the same bytes on
                // every run.
                var _bytes = new byte[2500000];
                new Random(7).NextBytes(_bytes);
                File.WriteAllBytes(_file, _bytes);
                // BitConverter writes dash-separated upper-case pairs, so the dashes are removed
                // and the result lowercased to match GetMD5.
                string _expected = BitConverter.ToString(MD5.Create().ComputeHash(_bytes)).Replace("-", "").ToLower();
                Assert.Equal(_expected, Localization.GetMD5(_file));
            } finally {
                File.Delete(_file);
            }
        }

        [Fact]
        public void MissingFileGivesEmptyString() {
            // A new Guid name makes sure no such file exists.
            Assert.Equal("", Localization.GetMD5(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin")));
        }
    }
}
