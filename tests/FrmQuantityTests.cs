/*
 * Tests frmQuantity by showing it without blocking, typing into its box and clicking OK, then
 * reading Value. The class shares the Localization collection because it sets the static culture.
 */
using System.Globalization;
using System.Windows.Forms;
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    [Collection("Localization")]
    public class FrmQuantityTests {
        /// <summary>
        /// Shows a dialog, types text in its box and clicks OK.
        /// </summary>
        private static frmQuantity Enter(string text) {
            var form = new frmQuantity();
            form.Show();
            // The controls are found by the names txtQty and btnOK, so renaming them breaks these
            // tests.
            form.Controls["txtQty"].Text = text;
            ((Button)form.Controls["btnOK"]).PerformClick();
            return form;
        }

        [Fact]
        public void ShownDialogIsLocalizedAndOkHidesItWithTheValue() {
            Localization.Culture = new CultureInfo("en-US");
            Localization.LoadML();
            using (var form = Enter("4")) {
                Assert.Equal("Quantity", form.Text);
                // OK hides the form instead of disposing it, so Value can still be read
                // afterwards.
                Assert.False(form.Visible);
                Assert.Equal(4, form.Value);
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("abc")]
        [InlineData("0")]
        [InlineData("-5")]
        public void InvalidEntryGivesOne(string text) {
            using (var form = Enter(text)) {
                // Empty, non-numeric, zero and negative entries all give a Value of 1.
                Assert.Equal(1, form.Value);
            }
        }
    }
}
