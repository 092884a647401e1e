/*
 * Stores a translucent fill colour and two chart points, start and end, each a time and a price,
 * as the settings of a drawing. The fill colour is a visible, localized entry. The points are
 * hidden and stored as tick counts and prices, and the Start and End properties join each time and
 * price into a PricePoint for drawing code.
 */
namespace App.Charting
{
    using controls.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("es", typeof(EventRangeSettings)), SettingsAttribute("es", typeof(EventRangeSettings))]
    internal class EventRangeSettings : SettingsBase
    {
        /// <summary>
        /// Alpha 90 of 255 makes the default fill a translucent red.
        /// </summary>
        private System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Red);
        private System.DateTime startTime = System.DateTime.MinValue;
        private double startPrice;
        private System.DateTime endTime = System.DateTime.MinValue;
        private double endPrice;

        [LocalizedDisplayName(7, "ToolFillColor")]
        [LocalizedCategory(1, "ToolCategory")]
        [ColorConverter("ToolFillColor", XmlValueCoverterAttribute.GET_METHOD)]
        public System.Drawing.Color GetFillColor()
        {
            return fillColor;
        }

        [ColorConverter("ToolFillColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFillColor(System.Drawing.Color value)
        {
            fillColor = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("esst", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetStartTicks()
        {
            // Stored as ticks: an unset time, DateTime.MinValue, is stored as 0 and reads back as
            // the same value.
            return startTime.Ticks;
        }

        [XmlValueCoverter("esst", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartTicks(long value)
        {
            // A tick count outside DateTime's range makes the constructor throw
            // ArgumentOutOfRangeException.
            startTime = new System.DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("essp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetStartPrice()
        {
            return startPrice;
        }

        [XmlValueCoverter("essp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetStartPrice(double value)
        {
            startPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("eset", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetEndTicks()
        {
            return endTime.Ticks;
        }

        [XmlValueCoverter("eset", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndTicks(long value)
        {
            endTime = new System.DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("esep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetEndPrice()
        {
            return endPrice;
        }

        [XmlValueCoverter("esep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndPrice(double value)
        {
            endPrice = value;
        }

        internal PricePoint Start
        {
            // A new PricePoint is built on each read, so changing it does not change these
            // settings until it is assigned back.
            get { return new PricePoint(startTime, startPrice); }
            set { startTime = value.DateTime; startPrice = value.Price; }
        }

        internal PricePoint End
        {
            get { return new PricePoint(endTime, endPrice); }
            set { endTime = value.DateTime; endPrice = value.Price; }
        }

    }
}
