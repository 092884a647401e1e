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
			
			s.DataProvider =  (this.DataProvider != null ? (SeriesObject) this.DataProvider.Clone() : null);
			s.Signature = this.Signature;
		
			return s; 
		}
		
		#endregion

		private int averageType, volaPeriod, period, volaType, deviations;
		private int upperLine, lowerLine, middleLine, putClose;

		private Color upperColor, lowerColor, deviationColor, priceColor;
	}
}
