/*
 * Holds the settings for a single-series indicator that takes one integer, which is shown to the
 * user as its period through param1. Clone copies the integer and the signature, and it clones the
 * data provider when one is set.
 */
namespace Indicators
{
    using controls.settings;
    using interfaces;
    using interfaces.settings;
    using utils.settings;

    [TabPage("lta001", "lta001"), Settings("lta042", typeof(SimpleSettings)), ClassConverter("lta042", typeof(SimpleSettings))]
    internal class SimpleSettings : SingleSerieSettings
    {
        private int parameter;

        public override object Clone()
        {
            SimpleSettings local1 = new SimpleSettings {
                parameter = this.parameter,
                DataProvider = (base.DataProvider == null) ? null : (base.DataProvider.Clone() as SeriesObject),
                Signature = base.Signature
            };
            return local1;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int param1
        {
            // Both accessors map the value to the ind.period entry as an int.
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return parameter; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { parameter = value; }
        }
    }
}
