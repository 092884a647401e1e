/*
 * Settings with no values of their own beyond the data provider and signature kept by the
 * SingleSettings base; Clone copies those two, cloning a non-null provider rather than sharing its
 * reference.
 */
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;

namespace Indicators
{
    [Settings("lta058", typeof(ProviderSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("lta058", typeof(ProviderSettings))]
    class ProviderSettings : SingleSettings
    {
        public ProviderSettings()
            : base()
        {

        }
        public override object Clone()
        {

            ProviderSettings clone = new ProviderSettings();
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            return clone;
        }
    }
}
