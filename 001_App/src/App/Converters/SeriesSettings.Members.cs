using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using utils.settings;
using controls.settings;
using core.data;
using interfaces;
using interfaces.settings;
namespace App.Converters
{
	partial class SeriesSettings
	{
		#region two series alert

		[LocalizedDisplayName(5, "al002_1")]
		[LocalizedCategory(3, "al002")]
		[XmlValueCoverter("al002_1", typeof(int), 1)]
		public int LookBack()
		{
			return lookBack;
		}
		[XmlValueCoverter("al002_1", typeof(int), 2)]
		public void LookBack(int value)
		{
			lookBack = value;
		}

		[LocalizedDisplayName(6, "al002_2")]
		[LocalizedCategory(3, "al002")]
		[XmlValueCoverter("al002_2", typeof(int), 1)]
		public int SkipBars()
		{
			return skipBars;
		}
		[XmlValueCoverter("al002_2", typeof(int), 2)]
		public void SkipBars(int value)
		{
			skipBars = value;
		}

		[LocalizedDisplayName(7, "al002_3")]
		[LocalizedCategory(3, "al002")]
		[TypeConverterWrapper(typeof(CompareModeConverter))]
		[XmlValueCoverter("al002_3", typeof(int), 1)]
		public int CompareMode()
		{
			return compareMode;
		}
		[XmlValueCoverter("al002_3", typeof(int), 2)]
		public void CompareMode(int value)
		{
			compareMode = value;
		}

		[LocalizedDisplayName(8, "al002_4")]
		[LocalizedCategory(3, "al002")]
		[XmlValueCoverter("al002_4", typeof(double), 1)]
		public double Difference()
		{
			return difference;
		}
		[XmlValueCoverter("al002_4", typeof(double), 2)]
		public void Difference(double value)
		{
			difference = value;
		}

		[LocalizedDisplayName(9, "al002_5")]
		[LocalizedCategory(3, "al002")]
		[TypeConverterWrapper(typeof(SettingsTypeConverter))]
		[Editor(typeof(PreferencesEditor), typeof(UITypeEditor))]
		[ObjectArrayConverter("al002_5", typeof(ICloneable), 1)]
		public ICloneable[] GetActions()
		{
			return actions;
		}
		[ObjectArrayConverter("al002_5", typeof(ICloneable), 2)]
		public void SetActions(ICloneable[] value)
		{
			actions = value;
			SettingsBase.SetOwner(actions, this);
		}

		#endregion

		#region IBaseDataCacheSource Members

		public List<BaseDataCache> GetDataCaches()
		{
			List<BaseDataCache> list = new List<BaseDataCache>();
			SeriesObject.FillDataCacheList(list, DataProvider != null ? DataProvider.DataProvider : null);
			SeriesObject.FillDataCacheList(list, DataProviderSecond != null ? DataProviderSecond.DataProvider : null);
			return list;
		}

		public BaseDataCache DataCache
		{
			get
			{
				List<BaseDataCache> list = GetDataCaches();
				return list.Count > 0 ? list[0] : null;
			}
		}

		#endregion
	}
}
