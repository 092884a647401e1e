using System;
using System.Text;

namespace App.Converters
{
	internal partial class SettingsTypeConverter
	{
		/// <summary>
		/// The alert's actions as one line: their names, one after another.
		/// </summary>
		internal static string FormatArray(System.ICloneable[] array)
		{
			StringBuilder text = new StringBuilder();
			if(array != null)
			{
				foreach(System.ICloneable item in array)
				{
					if(item != null)
					{
						if(text.Length > 0)
						{
							text.Append(StringTable.TextAt1528Len2()).Append(' ');
						}
						text.Append(item.ToString());
					}
				}
			}
			return text.ToString();
		}
	}
}
