using core;
using controls.settings;

namespace App.Converters
{
	/// <summary>
	/// The conditions an alert compares with (Const.MODE_MORE ... Const.MODE_DIFF), named as the core names them.
	/// </summary>
	class CompareModeConverter : VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				string[] keys = new string[Const.MODE_DIFF + 1];
				for (int i = 0; i < keys.Length; i++)
				{
					keys[i] = Const.CompareModeToString(i);
				}
				return keys;
			}
		}

		public override object[] Values
		{
			get
			{
				object[] values = new object[Const.MODE_DIFF + 1];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = i;
				}
				return values;
			}
		}
	}
}
