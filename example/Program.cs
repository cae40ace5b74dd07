using System;
using System.Collections.Generic;
using StampaImg;

namespace StampaImgExample {
    public static class Program {
        /// <summary>
        /// Asks one quantity for the image files given as arguments and prints a "3 x name" line
        /// for each, in file-name order.
        /// </summary>
        [STAThread]
        public static void Main(string[] args) {
            Localization.LoadML();
            var _files = new List<string>(args);
            _files.Sort(new FilenameComparer());

            int _quantity;
            using (var form = new frmQuantity()) {
                form.ShowDialog();
                _quantity = form.Value;
            }
            foreach (string file in _files) {
                Console.WriteLine(new IntStringTuple(_quantity, file).ToString());
            }
        }
    }
}
