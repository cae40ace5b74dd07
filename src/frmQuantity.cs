/*
 * Dialog asking for a quantity. OK only hides the form, so the caller can still read Value: the
 * typed whole number when it is 1 or more, otherwise 1 (for "0" or "abc").
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace StampaImg {
    public partial class frmQuantity : Form {
        private TextBox txtQty;
        private Button btnOK;
        private bool isLinux = Path.DirectorySeparatorChar == '/';

        public frmQuantity() {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            this.Hide();
        }

        public int Value {
            get {
                int _qty = 1;
                if (int.TryParse(txtQty.Text, out _qty) && _qty >= 1) return _qty;
                else return 1;
            }
        }

        private void frmQuantity_Load(object sender, EventArgs e) {
            this.Text = Localization.Localize("@quantity");
            // On Linux the form height is set to the text box's bottom edge plus 35 pixels.
            if (isLinux) this.Height = txtQty.Top + txtQty.Height + 35;
        }
    }
}
