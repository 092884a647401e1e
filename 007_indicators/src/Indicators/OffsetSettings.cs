/*
 * Stores two integer offsets, both defaulting to 0, with a data provider and a signature,
 * registered under the "lta043" key. Clone copies both offsets and clones the provider when one is
 * present.
 */
using utils.settings;
using interfaces.settings;
using interfaces;
using controls.settings;
using core.utils;
using core.components;
using Indicators;

namespace Indicators {	
    [utils.settings.ClassConverterAttribute("lta043",typeof(OffsetSettings))]
    [controls.settings.SettingsAttribute("lta043",typeof(OffsetSettings))]
    [controls.settings.TabPageAttribute("lta001","lta001")]	
    internal class OffsetSettings:SingleSettings
    {
        private int firstOffset=0;
        private int secondOffset=0;

        public OffsetSettings():base(){}
        public override object Clone()
        {
            OffsetSettings temp=new OffsetSettings();
            temp.secondOffset=this.secondOffset;
            temp.firstOffset=this.firstOffset;
            temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
            temp.Signature		    = this.Signature;
            return temp;
        }

        /// <summary>
        /// GetOffset and SetOffset read and write secondOffset under the "ind.period" key, while
        /// GetSpan and SetSpan work on firstOffset under "ind.lag". The field names do not match
        /// the method names.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int GetOffset() { return secondOffset; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void SetOffset(int value) { secondOffset = value; }

        [LocalizedDisplayName(11, "ind.lag")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lag", typeof(int), 1)]
        public int GetSpan() { return firstOffset; }

        [XmlValueCoverter("ind.lag", typeof(int), 2)]
        public void SetSpan(int value) { firstOffset = value; }
    }


}
