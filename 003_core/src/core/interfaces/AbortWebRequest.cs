/*
 * Wraps a WebRequest so code holding only an IAbortable can cancel that request through Abort.
 */
using System.Net;

namespace core.interfaces
{
    //Class for abort web request
    public class AbortWebRequest : IAbortable
	{
        WebRequest request;
		public AbortWebRequest(WebRequest request)
		{
			this.request = request;
		}
		#region IAbortable Members
		public void Abort()
		{
			request.Abort();
		}
		#endregion
    }
}
