namespace core
{
	/// <summary>
	/// Program defaults of the core.
	/// </summary>
	internal sealed class Settings
	{
		private static readonly Settings defaultInstance = new Settings();

		internal static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>Format of indicator values.</summary>
		internal string PriceFormatString
		{
			get { return "0.#####"; }
		}
	}
}
