/*
 * Event arguments that carry the instrument being switched to and the one it replaces. The base
 * receives null, and the constructor takes the new instrument first and the previous one second.
 */
using System.Windows.Forms;

using interfaces;

using core;
using core.data;

using guicore.controls;

namespace guicore.interfaces
{
	public class ChangeInstrumentArgs : ParamEventArgs
	{
		private Instrument FPrevInstrument;
		private Instrument FNewInstrument;
		
		public Instrument PrevInstrument { get { return FPrevInstrument; } }
		public Instrument NewInstrument { get { return FNewInstrument; } }
			
		public ChangeInstrumentArgs(Instrument newInstrument, Instrument prevInstrument) : base(null)
		{
			FPrevInstrument = prevInstrument;
			FNewInstrument = newInstrument;
		}
	}
}
