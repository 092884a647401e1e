/*
 * Settings holding one start time, initially DateTime.MinValue; Clone copies all fields with
 * MemberwiseClone, which copies the DateTime by value.
 */
using System;
using utils.settings;
using controls.settings;

namespace App.Charting
{
   [Settings("ftz", typeof(TimeRangeSettings2))]
    [ClassConverter("ftz", typeof(TimeRangeSettings2))]
    internal class TimeRangeSettings2 : SettingsBase
    {
        #region Fields
        DateTime _startTime = DateTime.MinValue;

        #endregion
        #region ISettings Members

        public override object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
