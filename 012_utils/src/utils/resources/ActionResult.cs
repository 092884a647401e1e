using System;

namespace utils.resources
{
	/// <summary>
	/// The answer of a plug-in to an action request (see ResourceConverter.DoAction).
	/// </summary>
	public class ActionResult
	{
		/// <summary>
		/// Nobody has processed the action.
		/// </summary>
		public static readonly ActionResult Unprocessed = new ActionResult(false);

		private bool processed;

		public ActionResult(bool processed)
		{
			this.processed = processed;
		}

		/// <summary>
		/// True if the action was performed.
		/// </summary>
		public bool Processed
		{
			get { return processed; }
		}
	}
}
