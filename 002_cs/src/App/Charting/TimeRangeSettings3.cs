/*
 * Holds a translucent fill colour and three chart points, each a time and a price, as the settings
 * of a drawing. The fill colour is a visible, localized entry. The points are hidden and stored as
 * tick counts and prices. FillColor gives drawing code the colour read-only, and GetPoint and
 * SetPoint reach a point by its position.
 */
namespace App.Charting
{
    using controls.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("trs", typeof(TimeRangeSettings3)), controls.settings.SettingsAttribute("trs", typeof(TimeRangeSettings3))]
    internal class TimeRangeSettings3 : SettingsBase
    {
        /// <summary>
        /// Alpha 90 of 255 makes the default fill a translucent red.
        /// </summary>
        private System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Red);
        /// <summary>
        /// All points start with DateTime.MinValue and a price of zero.
        /// </summary>
        private System.DateTime firstTime = System.DateTime.MinValue;
        private double firstPrice;
        private System.DateTime secondTime = System.DateTime.MinValue;
        private double secondPrice;
        private System.DateTime thirdTime = System.DateTime.MinValue;
        private double thirdPrice;

        [LocalizedDisplayName(7, "ToolFillColor")]
        [LocalizedCategory(1, "ToolCategory")]
        [ColorConverter("ToolFillColor", XmlValueCoverterAttribute.GET_METHOD)]
        public Color GetToolFillColor()
        {
            return fillColor;
        }

        [ColorConverter("ToolFillColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetToolFillColor(Color value)
        {
            fillColor = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("tr1t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetFirstTicks()
        {
            // An unset time, DateTime.MinValue, is stored as 0 ticks and reads back unchanged.
            return firstTime.Ticks;
        }

        [XmlValueCoverter("tr1t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFirstTicks(long value)
        {
            // A tick count outside DateTime's range makes the constructor throw
            // ArgumentOutOfRangeException.
            firstTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("tr1p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetFirstPrice()
        {
            return firstPrice;
        }

        [XmlValueCoverter("tr1p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFirstPrice(double value)
        {
            firstPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("tr2t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetSecondTicks()
        {
            return secondTime.Ticks;
        }

        [XmlValueCoverter("tr2t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetSecondTicks(long value)
        {
            secondTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("tr2p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetSecondPrice()
        {
            return secondPrice;
        }

        [XmlValueCoverter("tr2p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetSecondPrice(double value)
        {
            secondPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("tr3t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetThirdTicks()
        {
            return thirdTime.Ticks;
        }

        [XmlValueCoverter("tr3t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetThirdTicks(long value)
        {
            thirdTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("tr3p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetThirdPrice()
        {
            return thirdPrice;
        }

        [XmlValueCoverter("tr3p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetThirdPrice(double value)
        {
            thirdPrice = value;
        }
        internal System.Drawing.Color FillColor
        {
            // Code reads the colour here; only SetToolFillColor changes it.
            get { return fillColor; }
        }

        internal PricePoint GetPoint(int index)
        {
            switch (index)
            {
                case 0:
                    // Each call builds a new PricePoint, so changing it leaves the settings
                    // unchanged until SetPoint is called.
                    return new PricePoint(firstTime, firstPrice);
                case 1:
                    return new PricePoint(secondTime, secondPrice);
                default:
                    // Index 0 is the first point and 1 the second. Any other value, 2 or out of
                    // range alike, gives the third.
                    return new PricePoint(thirdTime, thirdPrice);
            }
        }

        internal void SetPoint(int index, PricePoint point)
        {
            switch (index)
            {
                case 0:
                    firstTime = point.DateTime;
                    firstPrice = point.Price;
                    break;
                case 1:
                    secondTime = point.DateTime;
                    secondPrice = point.Price;
                    break;
                // As in GetPoint, any index other than 0 and 1 writes the third point.
                default:
                    thirdTime = point.DateTime;
                    thirdPrice = point.Price;
                    break;
            }
        }
    }
}
