/*
 * Offers percentages from -30 to 100 in steps of 10 as labels, each paired by position with the
 * matching int value.
 */
using controls.settings;

namespace interfaces.settings {
    public class PercentVariantAttribute : VariantTypeConverter {
        public override string[] Keys {
          get { return new[] { "-30%", "-20%", "-10%", "0%", "10%", "20%", "30%", "40%", "50%", "60%", "70%", "80%", "90%", "100%" }; }
        }

        public override object[] Values {
          get { return new object[] { -30, -20, -10, 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }; }
        }
    }
}
