/*
 * Event arguments carrying one Instrument, fixed by the constructor with no setter; null is passed
 * to the ParamEventArgs base constructor.
 */
#region Using directives

using interfaces;
using core.data;

#endregion

namespace core.interfaces
{
	/// <summary>
	/// Summary description for InstrumentArgs.
	/// </summary>
	public class InstrumentArgs : ParamEventArgs
	{
		#region Public properties

		public Instrument Instrument
		{
			get {
				return m_instrument;
			}
		}
		#endregion
		#region Internal variables

		Instrument m_instrument = null;

		#endregion

		public InstrumentArgs(Instrument instrument) : base(null)
		{
			this.m_instrument = instrument;
		}
	}
}
