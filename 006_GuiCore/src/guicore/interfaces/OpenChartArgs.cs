using core.data;
using interfaces;

namespace guicore.interfaces
{
	/// <summary>
	/// Opening of a chart of the instrument
	/// </summary>
	public class OpenChartArgs : ParamEventArgs
	{
		private Instrument instrument;

		public Instrument Instrument
		{
			get { return instrument; }
		}

		public OpenChartArgs(Instrument instrument)
			: base(null)
		{
			this.instrument = instrument;
		}
	}
}
