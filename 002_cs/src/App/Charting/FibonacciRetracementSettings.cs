/*
 * Settings for the Fibonacci retracement and extension tools, each holding two points and a level
 * list. Every point is stored as a separate time and price, exposed as a PricePoint through Start
 * and End. For storage the time and price are exposed as ticks and price through getter and setter
 * pairs that share a key in their XmlValueCoverter attributes. The levels travel as one text
 * value, and the extension class reuses FormatLevels and ParseLevels from the retracement class.
 * Clone copies the level array so a clone can be edited on its own.
 */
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
        /// <summary>
        /// Time and price are kept apart; DateTime.MinValue is the initial time of an unset point.
        /// </summary>
        double _startPrice;
        DateTime _startTime = DateTime.MinValue;
        double _endPrice;
        DateTime _endTime = DateTime.MinValue;
        /// <summary>
        /// Default retracement levels in percent, from 100 down to 23.6.
        /// </summary>
        public double[] Levels = new double[] { 100d, 76.4, 61.8, 50d, 38.2, 23.6 };


        bool _autoUpdate;
        #endregion

        #region Public Properties
        [HiddenProperty]
        [XmlValueCoverter("fast", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetStartTicks()
        {
            // Times are stored as ticks. The setter builds the DateTime from them, so its Kind
            // comes back Unspecified.
            return _startTime.Ticks;
        }

        [XmlValueCoverter("fast", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartTicks(long value)
        {
            _startTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("fasp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetStartPrice()
        {
            return _startPrice;
        }

        [XmlValueCoverter("fasp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartPrice(double value)
        {
            _startPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("faet", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetEndTicks()
        {
            return _endTime.Ticks;
        }

        [XmlValueCoverter("faet", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndTicks(long value)
        {
            _endTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("faep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetEndPrice()
        {
            return _endPrice;
        }

        [XmlValueCoverter("faep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndPrice(double value)
        {
            _endPrice = value;
        }

        [LocalizedDisplayName(10, "FiboLevels")]
        [LocalizedCategory(1, "ToolCategory")]
        [XmlValueCoverter("FiboLevels", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
        public string GetFiboLevels()
        {
            return FormatLevels(Levels);
        }

        [XmlValueCoverter("FiboLevels", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFiboLevels(string value)
        {
            // Text with no readable number keeps the current levels.
            Levels = ParseLevels(value, Levels);
        }
        internal PricePoint Start
        {
            // Each read builds a new PricePoint from the fields, so changing the returned value
            // does not change the settings; assign Start to store a point.
            get { return new PricePoint(_startTime, _startPrice); }
            set { _startTime = value.DateTime; _startPrice = value.Price; }
        }

        internal PricePoint End
        {
            get { return new PricePoint(_endTime, _endPrice); }
            set { _endTime = value.DateTime; _endPrice = value.Price; }
        }
        /// <summary>The levels as text: percents separated by semicolons.</summary>
        internal static string FormatLevels(double[] levels)
        {
            // Uses invariant culture so the text does not depend on the user's locale; { 100, 61.8
            // } becomes "100; 61.8".
            string[] texts = new string[levels.Length];
            for (int i = 0; i < levels.Length; i++)
                texts[i] = levels[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join("; ", texts);
        }

        /// <summary>Levels read from text (the old levels when the text has no number).</summary>
        internal static double[] ParseLevels(string text, double[] old)
        {
            System.Collections.Generic.List<double> levels = new System.Collections.Generic.List<double>();
            // Splits on semicolons and spaces and treats a comma as a decimal point. Parts that do
            // not parse are skipped, so "100; 61,8; x" gives { 100, 61.8 }. Null text acts as
            // empty.
            foreach (string part in (text ?? string.Empty).Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double value;
                if (double.TryParse(part.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                    levels.Add(value);
            }
            // When nothing parsed, the old array itself is returned, not a copy.
            return levels.Count > 0 ? levels.ToArray() : old;
        }
        #endregion

        #region ISettings Members

        public override object Clone()
        {
            // MemberwiseClone would share the Levels array, so it is replaced with a copy; editing
            // the clone's levels leaves the original unchanged.
            FibonacciRetracementSettings settings = (FibonacciRetracementSettings)MemberwiseClone();
            double[] levels = new double[Levels.Length];
            Levels.CopyTo(levels, 0);
            settings.Levels = levels;
            return settings;
        }

        #endregion
    }

    /// <summary>
    /// Same layout as the retracement settings but under its own keys, with levels that go past
    /// 100.
    /// </summary>
    [ClassConverter("fprs", typeof(FibonacciExtensionSettings))]
    [Settings("fprs", typeof(FibonacciExtensionSettings))]
    internal class FibonacciExtensionSettings : SettingsBase
    {
        #region Fields
        double _startPrice;
        DateTime _startTime = DateTime.MinValue;
        double _endPrice;
        DateTime _endTime = DateTime.MinValue;

        /// <summary>
        /// Default extension levels from 0 up to 200 percent.
        /// </summary>
        public double[] Levels =
          new double[] {
						0d, 23.6, 38.2, 50d, 61.8, 76.4, 100d, 123.6, 138.2, 150d, 161.8, 176.4, 200d
                       };
        #endregion

        #region Public Properties
        [HiddenProperty]
        [XmlValueCoverter("fpst", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetStartTicks()
        {
            return _startTime.Ticks;
        }

        [XmlValueCoverter("fpst", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartTicks(long value)
        {
            _startTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("fpsp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetStartPrice()
        {
            return _startPrice;
        }

        [XmlValueCoverter("fpsp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartPrice(double value)
        {
            _startPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("fpet", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetEndTicks()
        {
            return _endTime.Ticks;
        }

        [XmlValueCoverter("fpet", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndTicks(long value)
        {
            _endTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("fpep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetEndPrice()
        {
            return _endPrice;
        }

        [XmlValueCoverter("fpep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndPrice(double value)
        {
            _endPrice = value;
        }

        [LocalizedDisplayName(10, "FiboLevels")]
        [LocalizedCategory(1, "ToolCategory")]
        [XmlValueCoverter("FiboLevels", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
        public string GetFiboLevels()
        {
            return FibonacciRetracementSettings.FormatLevels(Levels);
        }

        [XmlValueCoverter("FiboLevels", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFiboLevels(string value)
        {
            Levels = FibonacciRetracementSettings.ParseLevels(value, Levels);
        }
        internal PricePoint Start
        {
            get { return new PricePoint(_startTime, _startPrice); }
            set { _startTime = value.DateTime; _startPrice = value.Price; }
        }

        internal PricePoint End
        {
            get { return new PricePoint(_endTime, _endPrice); }
            set { _endTime = value.DateTime; _endPrice = value.Price; }
        }
        #endregion

        #region ISettings Members

        public override object Clone()
        {
            // The level array is copied for the same reason as in the retracement settings' Clone.
            FibonacciExtensionSettings settings = (FibonacciExtensionSettings)MemberwiseClone();
            double[] levels = new double[Levels.Length];
            Levels.CopyTo(levels, 0);
            settings.Levels = levels;
            return settings;
        }

        #endregion
    }
}
