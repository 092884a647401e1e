/*
 * Holds eight integer settings for a single-series indicator: three periods, three methods and two
 * levels. Each value is exposed as a pair of overloaded methods, a getter and a setter, tagged
 * with the same XmlValueCoverter key, with the getter marked 1 and the setter marked 2. Only the
 * getter carries the display name and category attributes. Clone copies every field plus the
 * inherited DataProvider and Signature, so any new field must also be added there or copies will
 * lose it.
 */
using core.components;
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [ClassConverter("dravevan047", typeof(MultiPeriodSettings))]
    [SettingsAttribute("dravevan047", typeof(MultiPeriodSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    sealed class MultiPeriodSettings:SingleSerieSettings
    {
        /// <summary>
        /// All eight fields start at 0 because the constructor sets nothing, and no setter checks
        /// ranges, so zero or negative periods and levels are stored unchanged.
        /// </summary>
        int firstPeriod, secondPeriod, signalPeriod, upperLevel;
        int firstMethod, secondMethod, signalMethod, lowerLevel;
        
        public MultiPeriodSettings()
        {
        }

        public override object Clone()
        {
            var result = new MultiPeriodSettings();
            result.firstPeriod = firstPeriod;
            result.secondPeriod = secondPeriod;
            result.signalPeriod = signalPeriod;
            result.upperLevel = upperLevel;

            result.firstMethod = firstMethod;
            result.secondMethod = secondMethod;
            result.signalMethod = signalMethod;
            result.lowerLevel = lowerLevel;

            // DataProvider is cloned through its own Clone rather than shared, and a null provider
            // stays null. The result is cast to SeriesObject, which throws if the clone is of
            // another type.
            result.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            // Signature is assigned as is, not cloned.
            result.Signature = Signature;

            return result;
        }

        /// <summary>
        /// The LocalizedDisplayName numbers run from 10 to 17 across the eight getters in this
        /// order: first period, first method, second period, second method, signal period, signal
        /// method, upper level, lower level. All eight getters share category 2 under "lta001".
        /// </summary>
        [LocalizedDisplayName(10, "ind.firstPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.firstPeriod", typeof(int), 1)]
        public int FirstPeriod() { return firstPeriod; }

        /// <summary>
        /// This setter overload uses the same key as the getter above, marked 2 instead of 1, and
        /// every later get and set pair follows this pattern.
        /// </summary>
        [XmlValueCoverter("ind.firstPeriod", typeof(int), 2)]
        public void FirstPeriod(int value) { firstPeriod = value; }

        [LocalizedDisplayName(11, "ind.firstMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.firstMethod", typeof(int), 1)]
        public int FirstMethod() { return firstMethod; }

        [XmlValueCoverter("ind.firstMethod", typeof(int), 2)]
        public void FirstMethod(int value) { firstMethod = value; }

        [LocalizedDisplayName(12, "ind.secondPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.secondPeriod", typeof(int), 1)]
        public int SecondPeriod() { return secondPeriod; }

        [XmlValueCoverter("ind.secondPeriod", typeof(int), 2)]
        public void SecondPeriod(int value) { secondPeriod = value; }

        [LocalizedDisplayName(13, "ind.secondMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.secondMethod", typeof(int), 1)]
        public int SecondMethod() { return secondMethod; }

        [XmlValueCoverter("ind.secondMethod", typeof(int), 2)]
        public void SecondMethod(int value) { secondMethod = value; }

        [LocalizedDisplayName(14, "ind.signalPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalPeriod", typeof(int), 1)]
        public int SignalPeriod() { return signalPeriod; }

        [XmlValueCoverter("ind.signalPeriod", typeof(int), 2)]
        public void SignalPeriod(int value) { signalPeriod = value; }

        [LocalizedDisplayName(15, "ind.signalMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalMethod", typeof(int), 1)]
        public int SignalMethod() { return signalMethod; }

        [XmlValueCoverter("ind.signalMethod", typeof(int), 2)]
        public void SignalMethod(int value) { signalMethod = value; }

        [LocalizedDisplayName(16, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int UpperLevel() { return upperLevel; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void UpperLevel(int value) { upperLevel = value; }

        [LocalizedDisplayName(17, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int LowerLevel() { return lowerLevel; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void LowerLevel(int value) { lowerLevel = value; }
    }
}
