using utils.settings;
using controls.settings;
using interfaces.settings;
using System.Security.Cryptography;


namespace Indicators
{
    /// <summary>
    /// Shares the tab page with ChainedSettings but has its own key, used for both the settings and
    /// the converter attribute.
    /// </summary>
    [Settings("vbldr003", typeof(ProviderSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("vbldr003", typeof(ProviderSettings))]    
    internal class ProviderSettings : SingleSettings
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProviderSettings()
            : base() { }

        /// <summary>
        /// Creates a new copy of current settings instance
        /// </summary>
        /// <returns>New instance of Settings class</returns>
        public override object Clone()
        {
            ProviderSettings settings = new ProviderSettings();
            // Same rule as ChainedSettings: a null provider stays null, otherwise it is cloned.
            settings.DataProvider = (DataProvider == null) ? null : (interfaces.SeriesObject)DataProvider.Clone();
            settings.Signature = Signature;
            return settings;
        }
    }
}
