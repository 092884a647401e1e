/*
 * Holds nine integer settings in three groups named jaw, teeth and lips, each with a method, a
 * period and a shift, on top of the single-series settings base. Each value is read and written
 * through a pair of same-named methods whose XML converter attributes share one key, numbered 1 on
 * the getter and 2 on the setter. The display-name order runs from 10 to 18 across the nine
 * getters, all in the same category. Clone copies all nine values along with the data provider and
 * the signature.
 */
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;

namespace Indicators
{
    [Settings("lta004", typeof(NineValueSettings))]
    [ClassConverter("lta004", typeof(NineValueSettings))]
    [TabPage("lta001", "lta001")]
    class NineValueSettings : SingleSerieSettings
    {
        /// <summary>
        /// The fields have no initializers and the constructor is empty, so all nine start at 0
        /// until they are set or loaded. The setters store any int without range checks.
        /// </summary>
        private int jawMethod;
        private int jawPeriod;
        private int jawShift;
        private int teethMethod;
        private int teethPeriod;
        private int teethShift;
        private int lipsMethod;
        private int lipsPeriod;
        private int lipsShift;

        public NineValueSettings() : base()
        {
            
        }
        public override object Clone()
        {

            // The order of assignments in Clone does not matter, since every field is plain and
            // written once. A new field must be added here too, or clones will silently reset it
            // to 0.
            NineValueSettings clone = new NineValueSettings();
            clone.jawMethod = this.jawMethod;
            clone.jawShift = this.jawShift;
            clone.jawPeriod = this.jawPeriod;
            clone.teethMethod = this.teethMethod;
            clone.lipsPeriod = this.lipsPeriod;
            clone.lipsShift = this.lipsShift;
            clone.teethShift = this.teethShift;
            clone.teethPeriod = this.teethPeriod;
            clone.lipsMethod = this.lipsMethod;
            // A null provider stays null; otherwise the copy gets the provider's own Clone result
            // instead of the same reference.
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            return clone;
        }

        /// <summary>
        /// The getter carries the display and category attributes, and the matching setter carries
        /// only the converter attribute with the same key and number 2. Every group below repeats
        /// this pattern.
        /// </summary>
        [LocalizedDisplayName(10, "ind.jawMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawMethod", typeof(int), 1)]
        public int JawMethod() { return jawMethod; }

        [XmlValueCoverter("ind.jawMethod", typeof(int), 2)]
        public void JawMethod(int value) { jawMethod = value; }

        [LocalizedDisplayName(11, "ind.jawPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawPeriod", typeof(int), 1)]
        public int JawPeriod() { return jawPeriod; }

        [XmlValueCoverter("ind.jawPeriod", typeof(int), 2)]
        public void JawPeriod(int value) { jawPeriod = value; }

        /// <summary>
        /// The shift settings follow the same pattern: display order 12 here, 15 for teeth and 18
        /// for lips.
        /// </summary>
        [LocalizedDisplayName(12, "ind.jawShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawShift", typeof(int), 1)]
        public int JawShift() { return jawShift; }

        [XmlValueCoverter("ind.jawShift", typeof(int), 2)]
        public void JawShift(int value) { jawShift = value; }

        [LocalizedDisplayName(13, "ind.teethMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethMethod", typeof(int), 1)]
        public int TeethMethod() { return teethMethod; }

        [XmlValueCoverter("ind.teethMethod", typeof(int), 2)]
        public void TeethMethod(int value) { teethMethod = value; }

        [LocalizedDisplayName(14, "ind.teethPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethPeriod", typeof(int), 1)]
        public int TeethPeriod() { return teethPeriod; }

        [XmlValueCoverter("ind.teethPeriod", typeof(int), 2)]
        public void TeethPeriod(int value) { teethPeriod = value; }

        [LocalizedDisplayName(15, "ind.teethShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethShift", typeof(int), 1)]
        public int TeethShift() { return teethShift; }

        [XmlValueCoverter("ind.teethShift", typeof(int), 2)]
        public void TeethShift(int value) { teethShift = value; }

        [LocalizedDisplayName(16, "ind.lipsMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsMethod", typeof(int), 1)]
        public int LipsMethod() { return lipsMethod; }

        [XmlValueCoverter("ind.lipsMethod", typeof(int), 2)]
        public void LipsMethod(int value) { lipsMethod = value; }

        [LocalizedDisplayName(17, "ind.lipsPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsPeriod", typeof(int), 1)]
        public int LipsPeriod() { return lipsPeriod; }

        [XmlValueCoverter("ind.lipsPeriod", typeof(int), 2)]
        public void LipsPeriod(int value) { lipsPeriod = value; }

        [LocalizedDisplayName(18, "ind.lipsShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsShift", typeof(int), 1)]
        public int LipsShift() { return lipsShift; }

        [XmlValueCoverter("ind.lipsShift", typeof(int), 2)]
        public void LipsShift(int value) { lipsShift = value; }
    }
}
