namespace core.data
{
	/// <summary>
	/// Role of a user (User.Role, the role of a UserStatusMessage).
	/// </summary>
	public enum UserRoleType
	{
		Trader = Const.VALUE_ROLE_USER,
		Broker = Const.VALUE_ROLE_BROKER
	}

	/// <summary>
	/// Services of a subscription (SubscribeArgs.Services flags).
	/// </summary>
	public static class DatafeedSubscribeDataServices
	{
		public const int Quotes_Service = 1;
	}
}
