/*
 * Stores two double factors, both 0 by default, with a provider and a signature, registered under
 * "lta025". Clone copies them and clones the provider when present.
 */
using utils.settings;
using interfaces.settings;
using interfaces;
using controls.settings;
using core.utils;
using core.components;
using Indicators;

namespace Indicators {
	[utils.settings.ClassConverterAttribute("lta025",typeof(ThresholdSettings4))]	
	[controls.settings.SettingsAttribute("lta025",typeof(ThresholdSettings4))]
	[controls.settings.TabPageAttribute("lta001","lta001")]	
	internal class ThresholdSettings4:SingleSettings
	{				
        private double firstFactor;
        private double secondFactor;
        
        public ThresholdSettings4():base()
		{}
        
        public override object Clone()
		{
			ThresholdSettings4 temp=new ThresholdSettings4();		
			temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
			temp.Signature		    = this.Signature;
            temp.firstFactor=this.firstFactor;
            temp.secondFactor=this.secondFactor;

			return temp;
		}

		/// <summary>
		/// gc is overloaded: the no-argument form is the getter (mode 1), and the one-argument form
		/// is the setter (mode 2). Both work on secondFactor under the "ind.step" key.
		/// </summary>
		[LocalizedDisplayName(10, "ind.step")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.step", typeof(double), 1)]
		public double gc() { return secondFactor; }

		[XmlValueCoverter("ind.step", typeof(double), 2)]
		public void gc(double value) { secondFactor = value; }

		/// <summary>
		/// The gd pair follows the same pattern for firstFactor under "ind.maximum".
		/// </summary>
		[LocalizedDisplayName(11, "ind.maximum")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maximum", typeof(double), 1)]
		public double gd() { return firstFactor; }

		[XmlValueCoverter("ind.maximum", typeof(double), 2)]
		public void gd(double value) { firstFactor = value; }
	}
}
