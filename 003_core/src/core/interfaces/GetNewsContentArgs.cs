/*
 * Event arguments that name one news item by identifier and pass the given callback on to the base
 * class.
 */
using System;

namespace core.interfaces
{
	/// <summary>
	/// Summary description for GetNewsContnetArgs.
	/// </summary>
	public class GetNewsContentArgs : global::interfaces.ParamEventArgs
	{
		string _newsId;

		public string NewsId {
			get {
				return _newsId;
			}
		}

		public GetNewsContentArgs(string newsId, EventHandler callBack) : base(callBack)
		{
			this._newsId = newsId;
		}
	}
}
