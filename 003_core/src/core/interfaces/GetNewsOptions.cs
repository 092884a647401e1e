namespace core.interfaces
{
	/// <summary>
	/// How GetNewsArgs searches the news: by its time period, or by its text within the period.
	/// </summary>
	public enum GetNewsOptions
	{
		ByPeriod,
		ByText
	}
}
