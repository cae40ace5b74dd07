/*
 * Pairs a count with a text. ToString shows the text alone for counts of 1 or less, or "3 x name"
 * for a count of 3.
 */
namespace StampaImg {
    public class IntStringTuple {
        public readonly int Item1 = 0;
        public readonly string Item2 = "";

        public IntStringTuple(int num, string text) {
            this.Item1 = num;
            this.Item2 = text;
        }

        public override string ToString() {
            if (this.Item1 <= 1) {
                return this.Item2;
            } else {
                return this.Item1 + " x " + this.Item2;
            }
        }
    }
}
