namespace utils.excel
{
	/// <summary>
	/// Colors of Excel cells (Interior.Color values: 0x00BBGGRR).
	/// </summary>
	public enum ExcelColor
	{
		Black = 0x000000,
		White = 0xFFFFFF,
		Red = 0x0000FF,
		Green = 0x00FF00,
		Blue = 0xFF0000,
		Yellow = 0x00FFFF
	}
}
