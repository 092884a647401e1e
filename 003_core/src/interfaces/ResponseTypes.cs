namespace interfaces
{
	/// <summary>
	/// Codes of a ResponseEventArgs other than success (0).
	/// </summary>
	public static class ResponseTypes
	{
		public const int NotSupported = 1;
		public const int UnableToConnect = 2;
	}
}
