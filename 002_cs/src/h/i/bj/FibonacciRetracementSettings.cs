using controls.settings;
using System;
using utils.settings;

namespace App.Charting
{
    [Settings("fas", typeof(FibonacciRetracementSettings))]
    [ClassConverter("fas", typeof(FibonacciRetracementSettings))]
    internal class FibonacciRetracementSettings : SettingsBase
    {
        #region Fields
        double _startPrice;
        DateTime _startTime = DateTime.MinValue;
        double _endPrice;
        DateTime _endTime = DateTime.MinValue;
        public double[] Levels = new double[] { 100d, 76.4, 61.8, 50d, 38.2, 23.6 };


        bool _autoUpdate;
        #endregion

        #region Public Properties

        #endregion

        #region ISettings Members

        public override object Clone()
        {
            FibonacciRetracementSettings settings = (FibonacciRetracementSettings)MemberwiseClone();
            double[] levels = new double[Levels.Length];
            Levels.CopyTo(levels, 0);
            settings.Levels = levels;
            return settings;
        }

        #endregion
    }

    [ClassConverter("fprs", typeof(FibonacciExtensionSettings))]
    [Settings("fprs", typeof(FibonacciExtensionSettings))]
    internal class FibonacciExtensionSettings : SettingsBase
    {
        #region Fields
        double _startPrice;
        DateTime _startTime = DateTime.MinValue;
        double _endPrice;
        DateTime _endTime = DateTime.MinValue;

        public double[] Levels =
          new double[] {
						0d, 23.6, 38.2, 50d, 61.8, 76.4, 100d, 123.6, 138.2, 150d, 161.8, 176.4, 200d
                       };
        #endregion

        #region ISettings Members

        public override object Clone()
        {
            FibonacciExtensionSettings settings = (FibonacciExtensionSettings)MemberwiseClone();
            double[] levels = new double[Levels.Length];
            Levels.CopyTo(levels, 0);
            settings.Levels = levels;
            return settings;
        }

        #endregion
    }
}
