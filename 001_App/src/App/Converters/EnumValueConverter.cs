/*
 * Gives the variant type converter base two parallel nine-entry arrays, display keys and
 * AlertColor values, so that the key at each index names the color at the same index.
 */
using controls.settings;

namespace App.Converters
{
	class EnumValueConverter : VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				// Keep this order in step with Values, since the pairing is by position. Both
				// getters build a new array on every read.
				return new string[] {
					StringTable.TextAt434Len18(),
					StringTable.TextAt102Len22(),
					StringTable.TextAt1292Len18(),
					StringTable.TextAt1034Len22(),
					StringTable.TextAt646Len24(),
					StringTable.TextAt266Len28(),
					StringTable.TextAt686Len18(),
					StringTable.TextAt1068Len26(),
					StringTable.TextAt686Len26()
				};
			}
		}

		public override object[] Values
		{
			get 
			{
				return new object[]
				{
					AlertColor.Red,
					AlertColor.Yellow,
					AlertColor.Green,
					AlertColor.Blue,
					AlertColor.Fuchsin,
					AlertColor.Magenta,
					AlertColor.Orange,
					AlertColor.Sky,
					AlertColor.Crimson
				};
			}
		}
	}
}
