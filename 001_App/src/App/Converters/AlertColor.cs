namespace App.Converters
{
	/// <summary>
	/// The colours EnumValueConverter offers.
	/// </summary>
	enum AlertColor
	{
		Red,
		Yellow,
		Green,
		Blue,
		Fuchsin,
		Magenta,
		Orange,
		Sky,
		Crimson
	}
}
