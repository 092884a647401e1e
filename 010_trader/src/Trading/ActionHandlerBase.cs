namespace Trading
{
	using System.Windows.Forms;

	using utils.resources;

	abstract partial class ActionHandlerBase
	{
		/// <summary>
		/// The plug-in host the handler belongs to
		/// </summary>
		protected PluginHost Host
		{
			get { return (PluginHost)_parent; }
		}

		/// <summary>
		/// Action ids the handler answers
		/// </summary>
		internal abstract string[] ActionIds { get; }

		/// <summary>
		/// Answer of an action that was carried out
		/// </summary>
		protected static ActionResult Done
		{
			get { return new ActionResult(true); }
		}

		/// <summary>
		/// Asks the user to confirm a trading command
		/// </summary>
		protected static bool Confirm(string text, string captionId)
		{
			return MessageBox.Show(text, ResourceConverter.GetString(captionId), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
	}
}
