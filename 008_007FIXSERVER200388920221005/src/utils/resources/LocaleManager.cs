using System;
using System.Globalization;

namespace utils.resources
{
	/// <summary>
	/// Texts of values in the user's format (the report cells' dates and times).
	/// </summary>
	internal static class LocaleManager
	{
		internal static string ToString(DateTime value)
		{
			return value.ToString("G", CultureInfo.CurrentCulture);
		}
	}
}
