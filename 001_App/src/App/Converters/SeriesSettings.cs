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
		private double m_value;
		private int m_period;
		private int m_fastPeriod;
		private int m_slowPeriod;
		private ICloneable[] actions;

		public SeriesSettings()
			: base()
		{ }

		public override object Clone()
		{
			SeriesSettings settings = new SeriesSettings();
			settings.DataProvider = this.DataProvider != null? (SeriesObject)this.DataProvider.Clone(): null;
			settings.DataProviderSecond = this.DataProviderSecond != null? (SeriesObject)this.DataProviderSecond.Clone(): null;
			settings.m_period = (this.m_period);
			settings.m_fastPeriod = (this.m_fastPeriod);
			settings.m_slowPeriod = (this.m_slowPeriod);
			settings.m_value = (this.m_value);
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
