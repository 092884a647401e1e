using System;
using interfaces.settings;
using interfaces;

namespace core.interfaces
{

	public class GetConnectionSettingsArgs : ParamEventArgs
	{
		#region Fields
		string protoID;
		ICloneable defaultSettings;
		#endregion

		#region Properties
		/// <summary>
		/// Identifier of the connection plugin
		/// </summary>
		public String ProtocolId
		{
			get {
				return protoID;
			}
		}

		public ICloneable DefaultSettings
		{
			get {
				return defaultSettings;
			}
			set
			{
				defaultSettings = value;
			}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Initialize an instance of the ConnectionSettings
		/// </summary>
		/// <param name="protoId">Identifier of the connection plugin</param>
		public GetConnectionSettingsArgs(String protoId) : base(null)
		{
			this.protoID = protoId;
		}
		#endregion
	}
}
