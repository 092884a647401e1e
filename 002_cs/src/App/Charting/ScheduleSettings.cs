/*
 * Holds three chart points, each a time and a price, as hidden settings. Each time is stored as a
 * tick count and each price as it is, through Get/Set pairs that the settings framework uses.
 * GetPoint and SetPoint let drawing code reach a point by its position, 0, 1 or 2.
 */
namespace App.Charting
{
    using controls.settings;
    using System;
    using utils.settings;
    [ClassConverterAttribute("apfs", typeof(ScheduleSettings)), SettingsAttribute("apfs", typeof(ScheduleSettings))]
    internal class ScheduleSettings : SettingsBase
    {
        /// <summary>
        /// All three points start with DateTime.MinValue and a price of zero.
        /// </summary>
        private System.DateTime firstTime = System.DateTime.MinValue;
        private double firstPrice;
        private System.DateTime secondTime = System.DateTime.MinValue;
        private double secondPrice;
        private System.DateTime thirdTime = System.DateTime.MinValue;
        private double thirdPrice;

        [HiddenProperty]
        [XmlValueCoverter("ap1t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetFirstTicks()
        {
            // An unset time, DateTime.MinValue, is stored as 0 ticks.
            return firstTime.Ticks;
        }

        [XmlValueCoverter("ap1t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFirstTicks(long value)
        {
            // A tick count outside DateTime's range makes the constructor throw
            // ArgumentOutOfRangeException.
            firstTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("ap1p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetFirstPrice()
        {
            return firstPrice;
        }

        [XmlValueCoverter("ap1p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetFirstPrice(double value)
        {
            firstPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("ap2t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetSecondTicks()
        {
            return secondTime.Ticks;
        }

        [XmlValueCoverter("ap2t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetSecondTicks(long value)
        {
            secondTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("ap2p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetSecondPrice()
        {
            return secondPrice;
        }

        [XmlValueCoverter("ap2p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetSecondPrice(double value)
        {
            secondPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("ap3t", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetThirdTicks()
        {
            return thirdTime.Ticks;
        }

        [XmlValueCoverter("ap3t", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetThirdTicks(long value)
        {
            thirdTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("ap3p", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetThirdPrice()
        {
            return thirdPrice;
        }

        [XmlValueCoverter("ap3p", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetThirdPrice(double value)
        {
            thirdPrice = value;
        }
        internal PricePoint GetPoint(int index)
        {
            switch (index)
            {
                case 0:
                    // Each call builds a new PricePoint, so changing the result leaves the
                    // settings unchanged.
                    return new PricePoint(firstTime, firstPrice);
                case 1:
                    return new PricePoint(secondTime, secondPrice);
                // Any index other than 0 or 1, including 3 or -1, gives the third point.
                default:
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
                // As in GetPoint, every index other than 0 and 1 writes the third point.
                default:
                    thirdTime = point.DateTime;
                    thirdPrice = point.Price;
                    break;
            }
        }
    }
}
