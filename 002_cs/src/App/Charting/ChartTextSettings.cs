/*
 * Holds the appearance settings of a chart: font, font colour, background, grid colour and width,
 * and switches for the time cursor, order lines, scroll bars and a clustered flag. Each value has
 * a Get/Set method pair tagged with the same key; the attributes connect the pair to the settings
 * editor and to the XML value converters. HiddenProperty marks the scroll bar and clustered
 * switches. The internal properties read and write the same fields directly, without the clamping
 * the setter methods apply. Clone is a shallow MemberwiseClone, so a copy shares the original's
 * Font object.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	/// <summary>
	/// Registered under the key "chsv" both as a settings class and for class conversion.
	/// </summary>
	[ClassConverter("chsv", typeof(ChartTextSettings))]
	[Settings("chsv", typeof(ChartTextSettings))]
	internal class ChartTextSettings : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}

		private bool isClustered;
		/// <summary>
		/// The default font is 8 points, with the family name supplied by a resource string.
		/// </summary>
		private Font font = new Font(StringDecryptor.DecryptString330(), 8.0f);
		private Color fontColor = Color.Black;
		private Color backgroundColor = Color.White;
		/// <summary>
		/// The default grid colour is a very light grey, 237 of 255 on each channel.
		/// </summary>
		private Color gridLinesColor = Color.FromArgb(237, 237, 237);
		private int gridLineWidth = 1;
		private bool scrollbars = true;
		private bool timeCursor = true;
		/// <summary>
		/// Saved and edited under the ChartOrderLines key by the accessor pair below.
		/// </summary>
		private bool orderCursor = true;

		[LocalizedDisplayName(1, "ChartFont")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[FontConverter("ChartFont", XmlValueCoverterAttribute.GET_METHOD)]
		public Font GetChartFont()
		{
			return font;
		}

		[FontConverter("ChartFont", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartFont(Font value)
		{
			font = value;
		}

		[LocalizedDisplayName(2, "ChartFontColor")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[ColorConverter("ChartFontColor", XmlValueCoverterAttribute.GET_METHOD)]
		public Color GetChartFontColor()
		{
			return fontColor;
		}

		[ColorConverter("ChartFontColor", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartFontColor(Color value)
		{
			fontColor = value;
		}

		[LocalizedDisplayName(3, "ChartBackColor")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[ColorConverter("ChartBackColor", XmlValueCoverterAttribute.GET_METHOD)]
		public Color GetChartBackColor()
		{
			return backgroundColor;
		}

		[ColorConverter("ChartBackColor", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartBackColor(Color value)
		{
			backgroundColor = value;
		}

		[LocalizedDisplayName(4, "ChartGridColor")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[ColorConverter("ChartGridColor", XmlValueCoverterAttribute.GET_METHOD)]
		public Color GetChartGridColor()
		{
			return gridLinesColor;
		}

		[ColorConverter("ChartGridColor", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartGridColor(Color value)
		{
			gridLinesColor = value;
		}

		[LocalizedDisplayName(5, "ChartGridWidth")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[XmlValueCoverter("ChartGridWidth", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		public int GetChartGridWidth()
		{
			return gridLineWidth;
		}

		[XmlValueCoverter("ChartGridWidth", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartGridWidth(int value)
		{
			// Width from the editor or a loaded file is clamped to 1..5; 0 becomes 1 and 9 becomes
			// 5.
			gridLineWidth = Math.Max(1, Math.Min(5, value));
		}

		[LocalizedDisplayName(6, "ChartTimeCursor")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[XmlValueCoverter("ChartTimeCursor", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		public bool GetChartTimeCursor()
		{
			return timeCursor;
		}

		[XmlValueCoverter("ChartTimeCursor", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartTimeCursor(bool value)
		{
			timeCursor = value;
		}

		[LocalizedDisplayName(7, "ChartOrderLines")]
		[LocalizedCategory(1, "ChartStyleCategory")]
		[XmlValueCoverter("ChartOrderLines", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		public bool GetChartOrderLines()
		{
			return orderCursor;
		}

		[XmlValueCoverter("ChartOrderLines", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartOrderLines(bool value)
		{
			orderCursor = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("ChartScrollbars", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		public bool GetChartScrollbars()
		{
			return scrollbars;
		}

		[XmlValueCoverter("ChartScrollbars", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartScrollbars(bool value)
		{
			scrollbars = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("ChartClustered", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
		public bool GetChartClustered()
		{
			return isClustered;
		}

		[XmlValueCoverter("ChartClustered", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetChartClustered(bool value)
		{
			isClustered = value;
		}

		internal Font Font
		{
			get { return font; }
			set { font = value; }
		}

		internal Color FontColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		internal Color BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		internal Color GridLinesColor
		{
			get { return gridLinesColor; }
			set { gridLinesColor = value; }
		}

		internal int GridLineWidth
		{
			get { return gridLineWidth; }
			// Stores the value unclamped, unlike SetChartGridWidth.
			set { gridLineWidth = value; }
		}

		internal bool TimeCursor
		{
			get { return timeCursor; }
			set { timeCursor = value; }
		}

		internal bool OrderCursor
		{
			get { return orderCursor; }
			set { orderCursor = value; }
		}

	}
}
