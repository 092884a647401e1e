/*
 * Holds one margin tier: an amount range with its hold and init margin sizes, tested by
 * IsInInterval and copied field by field by Clone.
 */
using System;

namespace core.messages
{
	public class MarginInterval:ICloneable
	{
		private double minAmount;
		public double MinAmount
		{
			get{return minAmount;}
		}
		private double maxAmount;
		public double MaxAmount
		{
			get{return maxAmount;}
		}
		private double holdMarginSize;
		public double HoldMarginSize
		{
			get{return holdMarginSize;}
		}
		private double initMarginSize;
		public double InitMarginSize
		{
			get{return initMarginSize;}
		}
		public bool IsInInterval(double amount)
		{
			// The range is open at the bottom and closed at the top: with min 0 and max 100, an
			// amount of 0 gives false, 100 gives true and 100.5 gives false, so two tiers sharing
			// a boundary never both match.
			return amount>minAmount && amount<=maxAmount;
		}
		public MarginInterval(double minAmount,double maxAmount, double holdMarginSize, double initMarginSize)
		{
			this.minAmount=minAmount;
			this.maxAmount=maxAmount;
			this.holdMarginSize=holdMarginSize;
			this.initMarginSize=initMarginSize;
		}
		public override string ToString()
		{
			return String.Format(App.Settings.StringTable.DecodeString338(),minAmount,maxAmount,holdMarginSize,initMarginSize);
		}
		#region ICloneable Members

		public object Clone()
		{
			return new MarginInterval(minAmount,maxAmount,holdMarginSize,initMarginSize);
		}

		#endregion
	}
}
