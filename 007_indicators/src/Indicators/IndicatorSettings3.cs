/*
 * Holds a shift value, shown as a two-choice mode, and a period for one indicator. Each value is
 * exposed through a getter and setter method pair, and the attributes on each pair supply its
 * display name, category and XML key. Clone gives a copy with its own clone of the data provider.
 */
using System;
using interfaces;
using utils.settings;
using controls.settings;
using interfaces.settings;

namespace Indicators
{
	[TabPage("lta001", "lta001")]
	[Settings("lta057", typeof (IndicatorSettings3))]
	[ClassConverter("lta057", typeof (IndicatorSettings3))]
	internal class IndicatorSettings3 : SingleSettings
	{
		private int shift;
		private int period;

		public IndicatorSettings3()
		{
		}

		public override Object Clone()
		{
			IndicatorSettings3 o = new IndicatorSettings3();
			o.period = period;
			o.shift = shift;
			// A null provider stays null; otherwise the copy gets its own clone instead of this
			// instance's reference.
			o.DataProvider = DataProvider != null ? (SeriesObject) DataProvider.Clone() : null;
			o.Signature = Signature;
			return o;
		}

		/// <summary>
		/// Offers two choices for the mode: Keys and Values are paired by index, so the first key
		/// maps to 0 and the second to 1.
		/// </summary>
		private class ModeConverter : VariantTypeConverter
		{
			public override string[] Keys
			{
				get
				{
					return new[] {TextStore.Љ(), TextStore.Њ()};
				}
			}

			public override Object[] Values
			{
				get
				{
					return new Object[] {0, 1};
				}
			}
		}

		/// <summary>
		/// The mode chosen in the editor is stored in shift; both hr overloads share the key
		/// "ind.mode".
		/// </summary>
		[LocalizedDisplayName(10, "ind.mode")]
		[LocalizedCategory(2, "lta001")]
		[TypeConverterWrapper(typeof(ModeConverter))]
		[XmlValueCoverter("ind.mode", typeof(int), 1)]
		public int hr() { return shift; }

		[XmlValueCoverter("ind.mode", typeof(int), 2)]
		public void hr(int value) { shift = value; }

		[LocalizedDisplayName(11, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int hq() { return period; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void hq(int value) { period = value; }
	}
}
