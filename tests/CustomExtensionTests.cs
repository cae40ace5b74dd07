/*
 * Tests the StampaImg drawing and saving extensions. Draw renders text with DrawStringLinux on a
 * white bitmap and scans every pixel for dark ones, and the text tests read the ink rows and
 * columns it returns. The other tests save a bitmap through SaveEx under each extension and read
 * it back, and check ColorDepth against two pixel formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    public class CustomExtensionTests {
        /// <summary>
        /// The layout box spans x 10 to 210 and y 10 to 290, so the tests compare ink columns
        /// against Right, which is 210.
        /// </summary>
        private static readonly RectangleF _rect = new RectangleF(10, 10, 200, 280);

        /// <summary>
        /// Draws text on a white 300 x 300 bitmap and returns the rows and columns that got ink.
        /// </summary>
        private static void Draw(string text, StringAlignment alignment, out List<int> inkRows, out List<int> inkColumns) {
            // Each row or column is added once, on its first dark pixel. The scan goes row by row,
            // so inkRows comes out ascending, but inkColumns does not, which is why the callers
            // use Max and Min on it.
            inkRows = new List<int>();
            inkColumns = new List<int>();
            using (var bmp = new Bitmap(300, 300, PixelFormat.Format24bppRgb))
            using (var gr = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 14))
            using (var sfmt = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Near }) {
                // With a white background, the dark test below can only pick up pixels that the
                // text drew.
                gr.Clear(Color.White);
                gr.DrawStringLinux(text, font, Brushes.Black, _rect, sfmt);
                for (int y = 0; y < bmp.Height; y++) {
                    for (int x = 0; x < bmp.Width; x++) {
                        // Only the red channel is tested, so black text and its darker antialiased
                        // edges count as ink.
                        if (bmp.GetPixel(x, y).R < 128) {
                            if (!inkRows.Contains(y)) inkRows.Add(y);
                            if (!inkColumns.Contains(x)) inkColumns.Add(x);
                        }
                    }
                }
            }
        }

        [Fact]
        public void DrawStringLinuxWrapsLongTextOnSeveralLines() {
            Draw("the quick brown fox jumps over the lazy dog and runs far away into the woods", StringAlignment.Near, out var _rows, out var _columns);

            // A band is a run of adjacent ink rows, and a new one starts wherever a row is not one
            // past the previous row. For example, rows 12 to 27 and 33 to 48 give 2 bands. This
            // relies on inkRows being ascending.
            int _bands = 0;
            for (int i = 0; i < _rows.Count; i++) {
                if (i == 0 || _rows[i] != _rows[i - 1] + 1) _bands++;
            }
            // Three or more bands means the text wrapped onto at least three lines inside the
            // 200-wide box.
            Assert.True(_bands >= 3, "row bands: " + _bands);
            Assert.True(_columns.Max() <= _rect.Right, "ink past the rectangle at x " + _columns.Max());

            // Two spaces in a row between words.
            Draw("the quick  brown fox jumps over the lazy dog and runs far away into the  woods", StringAlignment.Near, out _rows, out _);
            // With doubled spaces, ink spanning more than 40 rows shows the text still spread over
            // several lines.
            Assert.True(_rows.Max() - _rows.Min() > 40, "ink rows " + _rows.Min() + " to " + _rows.Max());
        }

        [Fact]
        public void DrawStringLinuxFarAlignmentPutsInkAgainstRightEdge() {
            Draw("Hello", StringAlignment.Far, out _, out var _columns);

            // With Far alignment, the rightmost ink must fall between x 195 and x 210.
            Assert.InRange(_columns.Max(), _rect.Right - 15, _rect.Right);
            // The leftmost ink past x 110 puts the short word in the right half of the box.
            Assert.True(_columns.Min() > _rect.Left + 100, "ink starts at x " + _columns.Min());
        }

        [Fact]
        public void DrawStringLinuxDrawsNothingForBlankText() {
            Draw("   ", StringAlignment.Near, out var _rows, out _);

            // Text of spaces alone must leave no dark pixel at all.
            Assert.Empty(_rows);
        }

        [Fact]
        public void SaveExWritesTheFormatOfTheExtension() {
            // The upper-case ".JPEG" key checks that extension matching ignores case, and both
            // ".tif" and ".tiff" must give TIFF.
            var _formats = new Dictionary<string, ImageFormat> {
                { ".png", ImageFormat.Png }, { ".jpg", ImageFormat.Jpeg }, { ".JPEG", ImageFormat.Jpeg },
                { ".bmp", ImageFormat.Bmp }, { ".gif", ImageFormat.Gif }, { ".tif", ImageFormat.Tiff },
                { ".tiff", ImageFormat.Tiff }
            };
            // A fresh directory under a new Guid keeps runs apart, and the finally block removes
            // it with all its files even when an assertion fails.
            string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_dir);
            try {
                using (var bmp = new Bitmap(20, 10, PixelFormat.Format24bppRgb)) {
                    foreach (var _format in _formats) {
                        string _file = Path.Combine(_dir, "img" + _format.Key);
                        Assert.True(bmp.SaveEx(_file), _format.Key);
                        using (var img = Image.FromFile(_file)) {
                            // The file read back must carry the raw format that belongs to its
                            // extension.
                            Assert.Equal(_format.Value.Guid, img.RawFormat.Guid);
                        }
                    }
                    string _txt = Path.Combine(_dir, "img.txt");
                    // An extension with no known format makes SaveEx return false and write no
                    // file.
                    Assert.False(bmp.SaveEx(_txt));
                    Assert.False(File.Exists(_txt));
                }
            } finally {
                Directory.Delete(_dir, true);
            }
        }

        [Fact]
        public void ColorDepthGivesBitsPerPixel() {
            using (var bmp24 = new Bitmap(2, 2, PixelFormat.Format24bppRgb))
            using (var bmp32 = new Bitmap(2, 2, PixelFormat.Format32bppArgb)) {
                // ColorDepth must give the bits per pixel of the bitmap's pixel format.
                Assert.Equal(24, bmp24.ColorDepth());
                Assert.Equal(32, bmp32.ColorDepth());
            }
        }
    }
}
