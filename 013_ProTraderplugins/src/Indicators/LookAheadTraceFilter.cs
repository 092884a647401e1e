/*
 * Defines the settings type for ChainedIndicator, holding one data provider and a signature. It
 * also holds the PluginCore constructor, which fills lookup tables of description, category and
 * priority, each keyed by an indicator's display name.
 */
using System;
using System.Collections.Generic;
using utils.settings;
using System.Security.Cryptography;
using utils.resources;
using interfaces;
using core.components;
using core;
using utils;
using interfaces.settings;
using controls.settings;


namespace Indicators
{
    [Settings("vbldr002", typeof(ChainedSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("vbldr002", typeof(ChainedSettings))]
    internal class ChainedSettings : SingleSettings
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public ChainedSettings()
            : base() {}

        /// <summary>
        /// Creates a new copy of current settings instance
        /// </summary>
        /// <returns>New instance of Settings class</returns>
        public override object Clone()
        {
            // The data provider is copied through its own Clone, with null kept as null, and the
            // signature is copied alongside.
            ChainedSettings settings = new ChainedSettings();
            settings.DataProvider = (DataProvider == null) ? null : (interfaces.SeriesObject)DataProvider.Clone();
            settings.Signature = Signature;
            return settings;
        }
    }


    internal partial class PluginCore
    {
        private IWorkSpace workSpace;
        private core.SessionSettings sessionSettings;
        private IDataCacheAccessControl controlPoint;
        private Type[] settingTypes;
        private string[] locales;
        /// <summary>
        /// The three tables share their keys: the display names StringResources returns for the
        /// difference, chained and price indicators.
        /// </summary>
        private Dictionary<string, string> descriptions = new Dictionary<string, string>();
        private Dictionary<string, int> priorities = new Dictionary<string, int>();
        private Dictionary<string, string> categories = new Dictionary<string, string>();

        internal PluginCore()
        {
            // Entries are set with the indexer, so if two names produced the same text the later
            // assignment would overwrite the earlier one rather than throw.
            this.descriptions[StringResources.DifferenceName()] = StringResources.DifferenceDescription();
            this.descriptions[StringResources.ChainedName()] = StringResources.ChainedDescription();
            this.descriptions[StringResources.PriceName()] = StringResources.PriceDescription();
            this.categories[StringResources.DifferenceName()] = StringResources.DefaultCategory();
            this.categories[StringResources.ChainedName()] = StringResources.DefaultCategory();
            this.categories[StringResources.PriceName()] = StringResources.DefaultCategory();
            // All three indicators share the one default category and differ only in description
            // and priority.
            this.priorities[StringResources.DifferenceName()] = 10;
            this.priorities[StringResources.ChainedName()] = 20;
            this.priorities[StringResources.PriceName()] = 30;
        }
    }
}
