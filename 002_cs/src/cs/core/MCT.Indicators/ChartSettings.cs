namespace App.Charting
{
	using System;
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	[ClassConverter("chsv", typeof(ChartTextSettings))]
	[Settings("chsv", typeof(ChartTextSettings))]
	internal class ChartTextSettings : ICloneable
	{
		public object Clone()
		{
			return (ChartTextSettings)MemberwiseClone();
		}

		private bool isClustered;
		private Font font = new Font(StringDecryptor.DecryptString330(), 8.0f);
		private Color fontColor = Color.Black;
		private Color backgroundColor = Color.White;
		private Color gridLinesColor = Color.FromArgb(237, 237, 237);
		private int gridLineWidth = 1;
		private bool scrollbars = true;
		private bool timeCursor = true;
		private bool orderCursor = true;
	}
}
