/*
 * Holds nine integer values and four colours for the settings UI and XML conversion, each tied by
 * attributes to a key and a display index from 10 to 22. Integers use get/set method pairs tagged
 * 1 for reading and 2 for writing. Colours are properties whose accessors carry ColorConverter
 * attributes with the same 1/2 split. Clone copies every field and clones the data provider when
 * one is present.
 */
using controls.settings;
using interfaces;
using interfaces.settings;
using System.Drawing;
using utils.settings;

namespace Indicators
{
	[Settings("lta016", typeof(StyleSettings2))]
	[ClassConverter("lta016", typeof(StyleSettings2))]
	[TabPage("lta001", "lta001")]
	internal class StyleSettings2: SingleSerieSettings
	{
		#region Clone
		
		public override System.Object Clone()
		{
			// All thirteen fields are copied here one by one; a field left off this list would
			// silently reset to its default in every copy.
			var s = new StyleSettings2();

			s.upperColor     = this.upperColor;
			s.lowerColor     = this.lowerColor;
			s.deviationColor = this.deviationColor;
			s.priceColor     = this.priceColor;

			s.period    = this.period;
			s.averageType = this.averageType;
			s.volaPeriod  = this.volaPeriod; 
			s.volaType    = this.volaType;
			s.deviations = this.deviations;
			s.putClose = this.putClose;
			s.upperLine = this.upperLine;
			s.lowerLine = this.lowerLine;
			s.middleLine = this.middleLine;
			
			// The provider is cloned only when one exists, so cloning an unconfigured instance
			// leaves DataProvider null.
			s.DataProvider =  (this.DataProvider != null ? (SeriesObject) this.DataProvider.Clone() : null);
			s.Signature = this.Signature;
		
			return s; 
		}
		
		#endregion

		/// <summary>
		/// No initializers are given, so every integer starts at 0 until a setter or Clone assigns
		/// it.
		/// </summary>
		private int averageType, volaPeriod, period, volaType, deviations;
		private int upperLine, lowerLine, middleLine, putClose;

		/// <summary>
		/// Colours start as the default Color value, Color.Empty, until assigned.
		/// </summary>
		private Color upperColor, lowerColor, deviationColor, priceColor;

		/// <summary>
		/// Fields map by XML key, not by method name: ind.jawMethod reads and writes averageType,
		/// ind.jawPeriod uses volaPeriod, and ind.jawShift uses period.
		/// </summary>
		[LocalizedDisplayName(10, "ind.jawMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.jawMethod", typeof(int), 1)]
		public int getMinShortLenght() { return averageType; }

		[XmlValueCoverter("ind.jawMethod", typeof(int), 2)]
		public void setMinShortLenght(int value) { averageType = value; }

		[LocalizedDisplayName(11, "ind.jawPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.jawPeriod", typeof(int), 1)]
		public int getMaxShortLenght() { return volaPeriod; }

		[XmlValueCoverter("ind.jawPeriod", typeof(int), 2)]
		public void setMaxShortLenght(int value) { volaPeriod = value; }

		[LocalizedDisplayName(12, "ind.jawShift")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.jawShift", typeof(int), 1)]
		public int getShortShift() { return period; }

		[XmlValueCoverter("ind.jawShift", typeof(int), 2)]
		public void setShortShift(int value) { period = value; }

		/// <summary>
		/// ind.teethMethod maps to volaType, ind.teethPeriod to deviations, and ind.teethShift to
		/// upperLine.
		/// </summary>
		[LocalizedDisplayName(13, "ind.teethMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.teethMethod", typeof(int), 1)]
		public int getMinLongLenght() { return volaType; }

		[XmlValueCoverter("ind.teethMethod", typeof(int), 2)]
		public void setMinLongLenght(int value) { volaType = value; }

		[LocalizedDisplayName(14, "ind.teethPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.teethPeriod", typeof(int), 1)]
		public int getMaxLongLenght() { return deviations; }

		[XmlValueCoverter("ind.teethPeriod", typeof(int), 2)]
		public void setMaxLongLenght(int value) { deviations = value; }

		[LocalizedDisplayName(15, "ind.teethShift")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.teethShift", typeof(int), 1)]
		public int getLongShift() { return upperLine; }

		[XmlValueCoverter("ind.teethShift", typeof(int), 2)]
		public void setLongShift(int value) { upperLine = value; }

		/// <summary>
		/// ind.lipsMethod maps to lowerLine, ind.lipsPeriod to middleLine, and ind.lipsShift to
		/// putClose.
		/// </summary>
		[LocalizedDisplayName(16, "ind.lipsMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.lipsMethod", typeof(int), 1)]
		public int getMinMomentumLenght() { return lowerLine; }

		[XmlValueCoverter("ind.lipsMethod", typeof(int), 2)]
		public void setMinMomentumLenght(int value) { lowerLine = value; }

		[LocalizedDisplayName(17, "ind.lipsPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.lipsPeriod", typeof(int), 1)]
		public int getMaxMomentumLenght() { return middleLine; }

		[XmlValueCoverter("ind.lipsPeriod", typeof(int), 2)]
		public void setMaxMomentumLenght(int value) { middleLine = value; }

		[LocalizedDisplayName(18, "ind.lipsShift")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.lipsShift", typeof(int), 1)]
		public int getMomentumShift() { return putClose; }

		[XmlValueCoverter("ind.lipsShift", typeof(int), 2)]
		public void setMomentumShift(int value) { putClose = value; }

		/// <summary>
		/// ind.upColor and ind.downColor hold upperColor and lowerColor, while ind.upColor2 and
		/// ind.downColor2 below hold deviationColor and priceColor.
		/// </summary>
		[LocalizedDisplayName(19, "ind.upColor")]
		[LocalizedCategory(2, "lta001")]
		public Color COLOR_I
		{
			[ColorConverter("ind.upColor", 1)]
			get { return upperColor; }
			[ColorConverter("ind.upColor", 2)]
			set { upperColor = value; }
		}

		[LocalizedDisplayName(20, "ind.downColor")]
		[LocalizedCategory(2, "lta001")]
		public Color COLOR_D
		{
			[ColorConverter("ind.downColor", 1)]
			get { return lowerColor; }
			[ColorConverter("ind.downColor", 2)]
			set { lowerColor = value; }
		}

		[LocalizedDisplayName(21, "ind.upColor2")]
		[LocalizedCategory(2, "lta001")]
		public Color COLOR_I2
		{
			[ColorConverter("ind.upColor2", 1)]
			get { return deviationColor; }
			[ColorConverter("ind.upColor2", 2)]
			set { deviationColor = value; }
		}

		[LocalizedDisplayName(22, "ind.downColor2")]
		[LocalizedCategory(2, "lta001")]
		public Color COLOR_D2
		{
			[ColorConverter("ind.downColor2", 1)]
			get { return priceColor; }
			[ColorConverter("ind.downColor2", 2)]
			set { priceColor = value; }
		}
	}
}
