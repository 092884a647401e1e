/*
 * A time-and-price point used as a corner of chart drawings, registered as settings under "pps",
 * with the time stored as ticks and the price as a double. Equals compares both fields, and Clone
 * makes an independent copy. IsEmpty looks only at the time, so any point at DateTime.MinValue
 * counts as empty whatever its price.
 */
using System;

using utils.settings;
using controls.settings;

namespace App.Charting
{
	[ClassConverter("pps", typeof(PricePoint))]
	[Settings("pps", typeof(PricePoint))]
	class PricePoint : ICloneable
	{
		/// <summary>
		/// The time is DateTime.MinValue, so IsEmpty is true; int.MinValue becomes the double
		/// price.
		/// </summary>
		internal static PricePoint Empty = new PricePoint(DateTime.MinValue, int.MinValue);

		/// <summary>
		/// Leaves the time at DateTime.MinValue and the price at 0, so a point made this way is
		/// empty.
		/// </summary>
		public PricePoint() { }

		public PricePoint(DateTime dateTime, double price)
		{
			this.dateTime = dateTime;
			this.price = price;
		}

		public override bool Equals(object obj)
		{
			PricePoint other = obj as PricePoint;
			// Null or another type gives false; otherwise both the time and the price must match
			// exactly.
			return other != null && dateTime == other.dateTime && price == other.price;
		}

		public override string ToString()
		{
			return price.ToString() + StringDecryptor.DecryptString377() + dateTime.ToString(StringDecryptor.DecryptString378()) + StringDecryptor.DecryptString351();
		}

		public object Clone()
		{
			return new PricePoint(dateTime, price);
		}

		internal DateTime DateTime
		{
			get { return dateTime; }
			set { dateTime = value; }
		}

		internal double Price
		{
			get { return price; }
			set { price = value; }
		}

		internal bool IsEmpty
		{
			get { return dateTime == DateTime.MinValue; }
		}

		[XmlValueCoverter("ppt", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetTimeTicks()
		{
			return dateTime.Ticks;
		}

		[XmlValueCoverter("ppt", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetTimeTicks(long ticks)
		{
			dateTime = new DateTime(ticks);
		}

		[XmlValueCoverter("ppp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetPrice()
		{
			return price;
		}

		[XmlValueCoverter("ppp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetPrice(double value)
		{
			price = value;
		}

		private DateTime dateTime;
		private double price;
	}
}
