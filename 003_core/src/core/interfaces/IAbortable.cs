namespace core.interfaces
{
	/// <summary>
	/// An operation that can be stopped from another thread (a connect, a web request).
	/// </summary>
	public interface IAbortable
	{
		void Abort();
	}
}
