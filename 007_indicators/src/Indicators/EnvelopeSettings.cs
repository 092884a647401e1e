/*
 * Holds the envelope parameters, with four fields marked for data-contract serialization. The
 * indicator's Settings getter fills one from its state, and the setter reads it back. Clone copies
 * each field into a new instance.
 */
using System.Runtime.Serialization;
using interfaces.settings;

namespace Indicators
{
	[DataContract]
	internal class EnvelopeSettings : SingleSettings
	{
		
		[DataMember]
		private int period;
		[DataMember]
		private int shift;
		[DataMember]
		private double upperPercent;
		[DataMember]
		private double lowerPercent;
		
		public int Period { 
			set { period = value; }
			get { return period; }
		}
		
		public int Shift
		{
			set { shift = value; }
			get { return shift; }
		}
		
		public double UpperPercent
		{
			set { upperPercent = value; }
			get { return upperPercent; }
		}
		
		public double LowerPercent
		{
			set { lowerPercent = value; }
			get { return lowerPercent; }
		}
		
		public override object Clone()
		{
			EnvelopeSettings copy = new EnvelopeSettings();
			// A null provider stays null; otherwise the copy gets its own clone.
			copy.DataProvider = DataProvider != null ? (interfaces.SeriesObject)DataProvider.Clone() : null;
			copy.Signature = Signature;
			copy.period = period;
			copy.shift = shift;
			copy.upperPercent = upperPercent;
			copy.lowerPercent = lowerPercent;
			return copy;
		}
	}

}
