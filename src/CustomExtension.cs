/*
 * Extension methods for System.Drawing images and text. DrawStringLinux wraps text by measuring it
 * with the Graphics object and draws each line itself, placed by the StringFormat alignments.
 * ColorDepth reports bits per pixel, and SaveEx picks an image format from the file extension. The
 * methods share no state.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.IO;

namespace StampaImg {
    public static class CustomExtension {
        /// <summary>
        /// Works in two passes. First it splits the trimmed text into lines that fit rect's width,
        /// storing each line's y offset, text and measured size. Then it places every line using
        /// sfmt.Alignment horizontally and sfmt.LineAlignment vertically. Only those two
        /// StringFormat properties are read, and nothing is clipped to rect.
        /// </summary>
        public static void DrawStringLinux(this Graphics gr, string text, Font font, Brush brush, RectangleF rect, StringFormat sfmt) {
            // Running y offset of the next line, advanced by 110% of each line's height.
            float _currH = 0;
            List<Tuple<float, float, string, SizeF>> _lines = new List<Tuple<float, float, string, SizeF>>();
            text = text.Trim();

            SizeF _txtSize;

            while (text != "") {
                var words = text.Split(' ');
                var currStr = string.Empty;
                var accum = "";
                int i = 0;
                // Grows accum one word at a time and stops when all remaining words fit (accum
                // equals text) or at the first word that overflows. Example: with rect width 100
                // and text "aa bb cc", if "aa bb" measures under 100 but "aa bb cc" does not,
                // currStr becomes "aa bb".
                while (accum != text) {
                    accum = i == 0 ? words[0] : accum + " " + words[i];

                    _txtSize = gr.MeasureString(accum, font);
                    if (_txtSize.Width < rect.Width) {
                        currStr = accum;
                    } else {
                        // A first word wider than rect becomes a line on its own, so currStr is
                        // never left empty and the outer loop always makes progress.
                        if (currStr == "") currStr = accum;
                        break;
                    }
                    i++;
                }
                
                _txtSize = gr.MeasureString(currStr, font);
                _lines.Add(new Tuple<float, float, string, SizeF>(0f, _currH, currStr, _txtSize));

                _currH += _txtSize.Height * 1.1f;

                if (currStr.Length == text.Length) {
                    break;
                }
                // The +1 skips the space before the next word; in the example above, text becomes
                // "cc".
                text = text.Substring(currStr.Length + 1);
            }
            
            if (_lines.Count == 0) return;
            // Block height used for centre and bottom placement, with the same 1.1 spacing factor
            // applied.
            var _realHeight = _lines.Sum(item => item.Item4.Height) * 1.1f;
            
            switch (sfmt.LineAlignment) {
                case StringAlignment.Near:
                    for (int i = 0; i < _lines.Count; i++) {
                        if (sfmt.Alignment == StringAlignment.Near) gr.DrawString(_lines[i].Item3, font, brush, rect.Left, rect.Top + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Center) gr.DrawString(_lines[i].Item3, font, brush, rect.Left + (rect.Width - _lines[i].Item4.Width) / 2, rect.Top + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Far) gr.DrawString(_lines[i].Item3, font, brush, rect.Right - _lines[i].Item4.Width, rect.Top + _lines[i].Item2);
                    }
                    break;
                case StringAlignment.Center:
                    // Example: rect height 100 and two lines of height 20 give _realHeight 44 and
                    // _startY 28.
                    float _startY = (rect.Height - _realHeight) / 2;
                    for (int i = 0; i < _lines.Count; i++) {
                        if (sfmt.Alignment == StringAlignment.Near) gr.DrawString(_lines[i].Item3, font, brush, rect.Left, rect.Top + _startY + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Center) gr.DrawString(_lines[i].Item3, font, brush, rect.Left + (rect.Width - _lines[i].Item4.Width) / 2, rect.Top + _startY + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Far) gr.DrawString(_lines[i].Item3, font, brush, rect.Right - _lines[i].Item4.Width, rect.Top + _startY + _lines[i].Item2);
                    }
                    break;
                case StringAlignment.Far:
                    // The block ends at rect's bottom edge; a negative _startY starts the text
                    // above rect.
                    _startY = rect.Height - _realHeight;
                    for (int i = 0; i < _lines.Count; i++) {
                        if (sfmt.Alignment == StringAlignment.Near) gr.DrawString(_lines[i].Item3, font, brush, rect.Left, rect.Top + _startY + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Center) gr.DrawString(_lines[i].Item3, font, brush, rect.Left + (rect.Width - _lines[i].Item4.Width) / 2, rect.Top + _startY + _lines[i].Item2);
                        if (sfmt.Alignment == StringAlignment.Far) gr.DrawString(_lines[i].Item3, font, brush, rect.Right - _lines[i].Item4.Width, rect.Top + _startY + _lines[i].Item2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Bits per pixel of the pixel format, for example 24 for Format24bppRgb.
        /// </summary>
        public static int ColorDepth(this Bitmap bmp) {
            return Image.GetPixelFormatSize(bmp.PixelFormat);
        }

        /// <summary>
        /// Picks the encoder from the file extension, ignoring case. Returns false for any other
        /// extension, and also when saving throws.
        /// </summary>
        public static bool SaveEx(this Bitmap bmp, string filename) {
            try {
                switch (Path.GetExtension(filename.ToLower())) {
                    case ".jpg":
                    case ".jpeg":
                        EncoderParameters parameters = new EncoderParameters();
                        // If no encoder has the image/jpeg MIME type, First throws and the catch
                        // returns false.
                        ImageCodecInfo jpgEncoder = ImageCodecInfo.GetImageEncoders().First(item => item.MimeType == "image/jpeg");
                        // JPEG quality 95 on the 0–100 scale.
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                        bmp.Save(filename, jpgEncoder, parameters);
                        break;
                    case ".png":
                        bmp.Save(filename, ImageFormat.Png);
                        break;
                    case ".tif":
                    case ".tiff":
                        bmp.Save(filename, ImageFormat.Tiff);
                        break;
                    case ".bmp":
                        bmp.Save(filename, ImageFormat.Bmp);
                        break;
                    case ".gif":
                        bmp.Save(filename, ImageFormat.Gif);
                        break;
                    default:
                        return false;
                }
                return true;
            } catch {
                return false;
            }
        }
    }
}
