/*
 * Holds only string constants, so members are read as ServerProperty.NAME. The instance
 * constructor creates an object with no state.
 */
namespace core.data
{
	/// <summary>
	/// Summary description for ServerProperty.
	/// </summary>
	public class ServerProperty
	{
		public ServerProperty()
		{
		}
		public const string INFOMESSAGECOLOR = "info.message.color";
		public const string MARKETCLOSED = "marketIndex.isNotWork";
		public const string INFOMESSAGE = "info.message";
		public const string FINISHBLOCK = "finishblocktransfer";
		public const string SERVERTIMEZONE = "serverTimeZone";
		public const string BASECURRENCY = "baseCurrency";
		public const string LOGIN = "login";
		public const string PIN = "pin";
		/// <summary>
		/// The values of these last three constants repeat their own identifiers.
		/// </summary>
		public const string VALUE_MINIMALLOT = "VALUE_MINIMALLOT";
		public const string VALUE_MAXIMUMLOT = "VALUE_MAXIMUMLOT";
		public const string VALUE_LOTSTEP = "VALUE_LOTSTEP";
	}
}
