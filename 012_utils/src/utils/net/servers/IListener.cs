using System;

namespace utils.net.servers
{
	/// <summary>
	/// Source of the requests of a RequestServer.
	/// </summary>
	public interface IListener : IDisposable
	{
		bool Start();
		/// <summary>
		/// Waits for the next request; null when the listener is closed.
		/// </summary>
		IRequest Accept();
	}
}
