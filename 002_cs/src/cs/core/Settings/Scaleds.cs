namespace App.Charting
{
	using System;
	using System.Drawing;

	internal class SettingsBase : ICloneable
	{
		private int id;

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		private string key = string.Empty;
		private string name = string.Empty;
		private string description = string.Empty;
		private Color color = Color.Black;
		private int lineWidth = 1;
		private int opacity = 100;
		private bool visible = true;
	}
}
