/*
 * Carries a protocol id and a connection name for a connection request. Connection starts null and
 * is settable, so the receiver can hand back a stream.
 */
#region Using directives



using core.connection;

using interfaces;
using core.data;

#endregion

namespace core.interfaces
{
	/// <summary>
	/// Summary description for GetConnectionArgs.
	/// </summary>
	public class GetConnectionArgs : ParamEventArgs
	{
		#region Public properties

		public string ProtocolId
		{
			get
			{
				return m_protocolId;
			}
		}
		public string ConnectionName
		{
			get
			{
				return m_connectionName;
			}
		}
		public ISingleStream Connection
		{
			get
			{
				return m_connection;
			}
			set
			{
				m_connection = value;
			}
		}
		#endregion
		#region Internal variables

		string m_protocolId = "";
		string m_connectionName = "";
		ISingleStream m_connection = null;

		#endregion

		/// <summary>
		/// No parameter object is passed to the base; both names are stored as given.
		/// </summary>
		public GetConnectionArgs(string protocolId, string connName) : base(null)
		{
			m_protocolId = protocolId;
			m_connectionName = connName;
		}
	}
}
