/*
 * Registers this settings type through attributes and makes copies of it whose data provider is
 * cloned while the signature is assigned directly.
 */
using System;
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;

namespace Indicators
{
    [TabPageAttribute("lta001", "lta001")]
    [SettingsAttribute("lta002", typeof(IndicatorSettings))]
    [ClassConverterAttribute("lta002", typeof(IndicatorSettings))]
    class IndicatorSettings : SingleSettings
    {
        #region ICloneable Members

        public override object Clone()
        {
            IndicatorSettings settings = new IndicatorSettings();
            // A null provider stays null instead of having Clone called on it; otherwise the clone
            // is cast back to SeriesObject.
            settings.DataProvider = (this.DataProvider != null) ? (SeriesObject)this.DataProvider.Clone() : null;
            settings.Signature = this.Signature;
            return settings;
        }

        #endregion
    }
}
