/*
 * Settings of a polyline whose corners are kept as an array of cloneable items and saved through
 * the GetPoints/SetPoints pair. PointList returns a new list of the items that are PricePoints,
 * skips any other item, and returns an empty list when the array is null. Setting PointList stores
 * clones of the given points. Clone uses that setter so the copy gets its own point objects.
 */
namespace App.Charting
{
	using System;
	using controls.settings;
	using utils.settings;

	[ClassConverter("swls", typeof(SeriesSettingsList))]
	[Settings("swls", typeof(SeriesSettingsList))]
	internal class SeriesSettingsList : SettingsBase
	{
		private ICloneable[] items;

		[HiddenProperty]
		[ObjectArrayConverter("swlp", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
		public ICloneable[] GetPoints()
		{
			return items;
		}

		[ObjectArrayConverter("swlp", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetPoints(ICloneable[] value)
		{
			items = value;
		}
		/// <summary>The corners of the polyline.</summary>
		internal System.Collections.Generic.List<PricePoint> PointList
		{
			get
			{
				System.Collections.Generic.List<PricePoint> list = new System.Collections.Generic.List<PricePoint>();
				if (items != null)
				{
					foreach (ICloneable item in items)
					{
						PricePoint point = item as PricePoint;
						if (point != null)
							list.Add(point);
					}
				}
				return list;
			}
			set
			{
				items = new ICloneable[value.Count];
				for (int i = 0; i < value.Count; i++)
					items[i] = (ICloneable)value[i].Clone();
			}
		}

		public override object Clone()
		{
			SeriesSettingsList copy = (SeriesSettingsList)base.Clone();
			copy.PointList = PointList;
			return copy;
		}
	}
}
