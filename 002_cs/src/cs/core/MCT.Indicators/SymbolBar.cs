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
	}
}
