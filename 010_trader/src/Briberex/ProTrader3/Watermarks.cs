using System;

namespace Briberex.ProTrader3
{
	/// <summary>
	/// Compile time watermark
	/// </summary>
	internal class Watermarks : Attribute
	{
		// The message
		internal readonly string Warning;

		/// <summary>
		/// Class constructor
		/// </summary>
		internal Watermarks(string c)
		{
            // Warning is readonly, so this constructor is its only assignment.
            Warning = c;
		}


	}
}
