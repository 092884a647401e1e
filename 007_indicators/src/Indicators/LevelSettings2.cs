/*
 * Holds one integer period setting, which starts at 25, on top of the single-series settings base.
 * The period is read and written through a pair of same-named methods whose XML converter
 * attributes share the key "ind.period", numbered 1 on the getter and 2 on the setter. Clone
 * copies the data provider, the signature and the period.
 */
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;
using System.Drawing.Drawing2D;

namespace Indicators
{
    [Settings("lta048", typeof(LevelSettings2))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("lta048", typeof(LevelSettings2))]
    class LevelSettings2 : SingleSerieSettings {
        private const int DEFAULT_SMOOTH_PERIOD = 25;

        private int period = DEFAULT_SMOOTH_PERIOD;

        public LevelSettings2() : base()
        {
            
        }
        public override object Clone()
        {
            LevelSettings2 clone = new LevelSettings2();
            // A null provider stays null; otherwise the copy gets the provider's own Clone result
            // instead of the same reference.
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            clone.period = this.period;
            return clone;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }
    }
}
