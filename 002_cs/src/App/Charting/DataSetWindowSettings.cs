/*
 * Stores a data set name with a width and a height, and copies itself field by field through
 * MemberwiseClone.
 */
namespace App.Charting
{
    using System;
    using utils.settings;
    [ClassConverterAttribute("DSWS", typeof(DataSetWindowSettings))]
    [controls.settings.SettingsAttribute("DSWS", typeof(DataSetWindowSettings))]
    internal class DataSetWindowSettings : System.ICloneable
    {
        private string dataSetName;
        private int width;
        private int height;
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
