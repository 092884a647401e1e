namespace core.utils
{
	/// <summary>
	/// Moving average methods (the values of MAMethodTypeConverter).
	/// </summary>
	public static class MAMethods
	{
		public const int SMA = 0;
		public const int EMA = 1;
		public const int WMA = 2;
		public const int TMA = 3;
		public const int WWMA = 4;
	}
}
