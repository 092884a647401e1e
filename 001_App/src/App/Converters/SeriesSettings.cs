/*
 * Settings over two data series with look-back, skip-bar, compare-mode and difference values and
 * an attached action array. Clone builds a separate copy by cloning both data providers, copying
 * the numeric values and cloning each action.
 */
using System;
using utils.settings;
using controls.settings;
using interfaces;
using interfaces.settings;
namespace App.Converters
{
	[TabPageAttribute("lta001", "lta001")]
	[SettingsAttribute("al002", typeof(SeriesSettings))]
	[ClassConverterAttribute("al002", typeof(SeriesSettings))]
	partial class SeriesSettings : DoubleSeriesSettings, IBaseDataCacheSource
	{
		private double difference;
		private int lookBack;
		private int skipBars;
		private int compareMode;
		private ICloneable[] actions;

		public SeriesSettings()
			: base()
		{ }

		public override object Clone()
		{
			SeriesSettings settings = new SeriesSettings();
			// Each provider is cloned rather than shared, and a null provider stays null in the
			// copy.
			settings.DataProvider = this.DataProvider != null? (SeriesObject)this.DataProvider.Clone(): null;
			settings.DataProviderSecond = this.DataProviderSecond != null? (SeriesObject)this.DataProviderSecond.Clone(): null;
			settings.lookBack = (this.lookBack);
			settings.skipBars = (this.skipBars);
			settings.compareMode = (this.compareMode);
			settings.difference = (this.difference);
			// A null array leaves the copy's actions unset, and null entries stay null at the same
			// index; for example, an array whose second entry is null clones to an array of the
			// same length with a null second entry.
			if (this.GetActions() != null)
			{
				ICloneable[] actions = new ICloneable[this.GetActions().Length];
				for (int i = 0; i < actions.Length; i++)
				{
					actions[i] = this.GetActions()[i] != null? (ICloneable)this.GetActions()[i].Clone(): null;
				}
				settings.SetActions(actions);
			}
			return settings;
		}

	}
}
