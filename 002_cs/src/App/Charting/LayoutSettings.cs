namespace App.Charting
{
	using System;

	internal class LayoutSettings : ICloneable
	{
		private int left;
		private int top;
		private int width;

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		private string name = string.Empty;

		/// <summary>Name of the settings (the caption of what they belong to).</summary>
		internal string GetName()
		{
			return name;
		}

		internal void SetName(string value)
		{
			name = value != null ? value : string.Empty;
		}
	}
}
