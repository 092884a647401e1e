namespace core.components
{
	/// <summary>
	/// Stores a calculated value of the series seriesIndex at bar index.
	/// </summary>
	public delegate void SetDataDelegate(int index, int seriesIndex, double value);
}
