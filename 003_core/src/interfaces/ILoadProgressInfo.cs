namespace interfaces
{
	/// <summary>
	/// Progress of a history download, which can be cancelled.
	/// </summary>
	public interface ILoadProgressInfo
	{
		void CancelLoad();
		double PercentLoaded { get; }
	}
}
