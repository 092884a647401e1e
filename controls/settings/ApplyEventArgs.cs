using System;

namespace controls.settings
{
	/// <summary>
	/// A settings object the settings editor's Apply button hands to its owner.
	/// </summary>
	public class ApplyEventArgs : EventArgs
	{
		private ICloneable settings;

		public ApplyEventArgs(ICloneable settings)
		{
			this.settings = settings;
		}

		public ICloneable Settings
		{
			get { return settings; }
		}
	}
}
