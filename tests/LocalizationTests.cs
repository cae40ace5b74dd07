/*
 * Tests Localization: loading texts for a culture, replacing @-tokens in strings, and translating
 * control trees. LocalizationCollection places these tests and FrmQuantityTests in one xUnit
 * collection, so they run one at a time instead of in parallel while changing the static Culture.
 */
using System.Globalization;
using System.Windows.Forms;
using StampaImg;
using Xunit;

namespace StampaImg.Tests {
    /// <summary>
    /// Tests that set or read Localization's static state run one at a time in this collection.
    /// </summary>
    [CollectionDefinition("Localization")]
    public class LocalizationCollection { }

    [Collection("Localization")]
    public class LocalizationTests {
        /// <summary>
        /// The culture is set first and the texts reloaded afterwards, so later lookups use the new
        /// language.
        /// </summary>
        private static void Load(string culture) {
            Localization.Culture = new CultureInfo(culture);
            Localization.LoadML();
        }

        [Fact]
        public void LocalizeUsesTheCultureLanguageAndFallsBackToEnglish() {
            Load("it-IT");
            // An Italian culture gives the Italian text, while German gives the English one.
            Assert.Equal("Quantità", Localization.Localize("@quantity"));
            Load("de-DE");
            Assert.Equal("Quantity", Localization.Localize("@quantity"));
        }

        [Fact]
        public void LocalizeReplacesKnownTokensAndKeepsTheRest() {
            Load("en-US");
            Localization.LoadML(); // a second call must not hit duplicate keys
            // Known tokens are replaced, an unknown token like @missing stays as written, and the
            // text around the tokens is kept.
            Assert.Equal("Quantity: @missing x", Localization.Localize("@quantity: @missing x"));
            Assert.Equal("plain text", Localization.Localize("plain text"));
        }

        [Fact]
        public void TranslateTranslatesNestedControlsButNotTheFormCaption() {
            Load("en-US");
            using (var form = new Form { Text = "@quantity" }) {
                var panel = new Panel();
                var label = new Label { Text = "@quantity" };
                panel.Controls.Add(label);
                // Translating the panel reaches the label nested inside it.
                Localization.Translate(panel);
                Assert.Equal("Quantity", label.Text);

                label.Text = "@quantity";
                form.Controls.Add(panel);
                Localization.Translate(form);
                Assert.Equal("Quantity", label.Text);
                // Translating the form translates its child label but leaves the form's own
                // caption untouched.
                Assert.Equal("@quantity", form.Text);
            }
        }
    }
}
