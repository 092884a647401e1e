using System;
using controls.settings;
using utils.settings;

namespace Indicators
{
    partial class ExtendedSerieSettings
    {
        [LocalizedDisplayName(14, "ind.signalPeriod")]
        [LocalizedCategory(2, "lta001")]
        public Int32 Depth
        {
            [XmlValueCoverter("ind.signalPeriod", typeof(Int32), 1)]
            get { return mGraphThickness1; }
            [XmlValueCoverter("ind.signalPeriod", typeof(Int32), 2)]
            set { mGraphThickness1 = value; }
        }

        [HiddenProperty]
        public Int32 GraphThickness1
        {
            get { return mGraphThickness1; }
            set { mGraphThickness1 = value; }
        }
    }
}
