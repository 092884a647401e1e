/*
 * Holds six integer indicator parameters together with a data provider and a signature. The
 * attributes register the class under the "lta029" key and let the settings UI and XML converter
 * find each value through its getter and setter. Each getter carries the display name, the
 * category and converter mode 1, and the matching setter carries mode 2. Clone builds a separate
 * copy, so an edited copy does not change the original.
 */
using utils.settings;
using interfaces.settings;
using interfaces;
using controls.settings;
using core.utils;
using core.components;
using Indicators;

namespace Indicators {
	[utils.settings.ClassConverterAttribute("lta029",typeof(MultiPeriodSettings2))]	
	[controls.settings.SettingsAttribute("lta029",typeof(MultiPeriodSettings2))]	
	[controls.settings.TabPageAttribute("lta001","lta001")]
	internal class MultiPeriodSettings2:SingleSettings
	{
		/// <summary>
		/// The six fields start at 0, since no initializers are given.
		/// </summary>
		private int firstPeriod;
        private int secondPeriod;
        private int thirdPeriod;
        private int fourthPeriod;
        private int fifthPeriod;
        private int sixthPeriod;
		
		public MultiPeriodSettings2():base()
		{}
		public override object Clone()
		{
			MultiPeriodSettings2 temp=new MultiPeriodSettings2();		
            // The provider is cloned rather than shared, and a null provider stays null in the
            // copy.
            temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
            temp.Signature		    = this.Signature;
            temp.firstPeriod=this.firstPeriod;
            temp.secondPeriod=this.secondPeriod;
            temp.thirdPeriod=this.thirdPeriod;
            temp.fourthPeriod=this.fourthPeriod;
            temp.fifthPeriod=this.fifthPeriod;
            temp.sixthPeriod=this.sixthPeriod;

			return temp;
		}

		/// <summary>
		/// Display order 10 through 15 across the six getters sets their order in the UI. Each XML
		/// key appears twice, with 1 on the getter and 2 on the setter.
		/// </summary>
		[LocalizedDisplayName(10, "ind.kPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.kPeriod", typeof(int), 1)]
		public int getPeriod1() { return firstPeriod; }

		[XmlValueCoverter("ind.kPeriod", typeof(int), 2)]
		public void setPeriod1(int value) { firstPeriod = value; }

		[LocalizedDisplayName(11, "ind.slowing")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowing", typeof(int), 1)]
		public int getPeriod2() { return secondPeriod; }

		[XmlValueCoverter("ind.slowing", typeof(int), 2)]
		public void setPeriod2(int value) { secondPeriod = value; }

		[LocalizedDisplayName(12, "ind.dPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.dPeriod", typeof(int), 1)]
		public int getPeriod3() { return thirdPeriod; }

		[XmlValueCoverter("ind.dPeriod", typeof(int), 2)]
		public void setPeriod3(int value) { thirdPeriod = value; }

		/// <summary>
		/// The fourth to sixth values are labelled as a method and as upper and lower levels but
		/// are still stored as plain ints.
		/// </summary>
		[LocalizedDisplayName(13, "ind.dMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.dMethod", typeof(int), 1)]
		public int getPeriod4() { return fourthPeriod; }

		[XmlValueCoverter("ind.dMethod", typeof(int), 2)]
		public void setPeriod4(int value) { fourthPeriod = value; }

		[LocalizedDisplayName(14, "ind.upperLevel")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
		public int getPeriod5() { return fifthPeriod; }

		[XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
		public void setPeriod5(int value) { fifthPeriod = value; }

		[LocalizedDisplayName(15, "ind.lowerLevel")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
		public int getPeriod6() { return sixthPeriod; }

		[XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
		public void setPeriod6(int value) { sixthPeriod = value; }
	}
}
