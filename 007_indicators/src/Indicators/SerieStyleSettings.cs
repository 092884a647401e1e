using System;
using System.Drawing;
using controls.settings;
using utils.settings;

namespace Indicators
{
    partial class SerieStyleSettings
    {
        [LocalizedDisplayName(10, "ind.fastPeriod")]
        [LocalizedCategory(2, "lta001")]
        public int BaseWidth
        {
            [XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
            get { return mPeriods; }
            [XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
            set { mPeriods = value; }
        }

        [LocalizedDisplayName(11, "ind.slowPeriod")]
        [LocalizedCategory(2, "lta001")]
        public int BaseLength
        {
            [XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
            get { return mAppliedPrice; }
            [XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
            set { mAppliedPrice = value; }
        }

        [LocalizedDisplayName(12, "ind.upColor")]
        [LocalizedCategory(2, "lta001")]
        public Color BaseLineColor
        {
            [ColorConverter("ind.upColor", 1)]
            get { return mColor; }
            [ColorConverter("ind.upColor", 2)]
            set { mColor = value; }
        }

        [LocalizedDisplayName(13, "ind.downColor")]
        [LocalizedCategory(2, "lta001")]
        public Color BaseMarkerColor
        {
            [ColorConverter("ind.downColor", 1)]
            get { return mColorMinus; }
            [ColorConverter("ind.downColor", 2)]
            set { mColorMinus = value; }
        }

        [HiddenProperty]
        public int Periods
        {
            get { return mPeriods; }
            set { mPeriods = value; }
        }

        [HiddenProperty]
        public int AppliedPrice
        {
            get { return mAppliedPrice; }
            set { mAppliedPrice = value; }
        }

        [HiddenProperty]
        public Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        [HiddenProperty]
        public Color ColorMinus
        {
            get { return mColorMinus; }
            set { mColorMinus = value; }
        }
    }
}
