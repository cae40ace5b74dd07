/*
 * Orders file paths case-insensitively. Paths without a directory come first, paths in the same
 * directory are ordered by file name, and otherwise the directory strings decide.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace StampaImg {
    public class FilenameComparer : IComparer<string> {
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        public FilenameComparer() {
            OrderOfSort = SortOrder.Ascending;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(string x, string y) {
            string pathx = Path.GetDirectoryName(x);
            string pathy = Path.GetDirectoryName(y);
            // Example: "b.jpg" sorts before "img/a.jpg", and "img/B.jpg" sorts after "IMG/a.jpg".
            if (string.IsNullOrEmpty(pathx) && string.IsNullOrEmpty(pathy)) {
                return x.ToLower().CompareTo(y.ToLower());
            } else if (string.IsNullOrEmpty(pathx) && !string.IsNullOrEmpty(pathy)) return -1;
            else if (!string.IsNullOrEmpty(pathx) && string.IsNullOrEmpty(pathy)) return 1;
            else if (pathx.ToLower() == pathy.ToLower()) {
                return Path.GetFileName(x.ToLower()).CompareTo(Path.GetFileName(y).ToLower());
            } else {
                return pathx.ToLower().CompareTo(pathy.ToLower());
            }
        }
    }
}
