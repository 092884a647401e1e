/*
 * Event arguments that pass null to the base and expose one protocol name list, created empty, for
 * receivers to fill in place.
 */
using System.Collections.Generic;
using System.Resources;
using utils.resources;
using core.data;
using interfaces;

namespace core.interfaces
{
	#region GetAvailableConnectionArgs
	public class GetAvailableConnectionArgs : ParamEventArgs
	{
		private List<string> _protocols = new List<string>();
		public List<string> ProtocolList {
			get {
				return _protocols;
			}
		}

		public GetAvailableConnectionArgs() : base(null)
		{
		}
	}
	#endregion
}
