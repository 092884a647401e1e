// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Drawing;

namespace Crownwood.DotNetMagic.Common
{
	/// <summary>
	/// Background, header and text colours of each visual style.
	/// </summary>
	public static class StyleColors
	{
		private const VisualStyle Dark = (VisualStyle)6;

		public static Color Back(VisualStyle style)
		{
			switch (style)
			{
				case VisualStyle.IDE2005: return Color.FromArgb(245, 245, 245);
				case VisualStyle.Office2003: return Color.FromArgb(227, 239, 255);
				case VisualStyle.Whidbey: return Color.FromArgb(238, 238, 229);
				case Dark: return Color.FromArgb(33, 33, 33);
				case VisualStyle.Vista: return Color.FromArgb(233, 236, 238);
				case VisualStyle.Office2007Grey: return Color.FromArgb(230, 230, 230);
				case VisualStyle.Office2007Silver: return Color.FromArgb(221, 224, 227);
				case VisualStyle.OneNote: return Color.FromArgb(220, 228, 238);
				case VisualStyle.InfoCenter: return Color.FromArgb(240, 240, 240);
				case VisualStyle.YahooMessenger: return Color.FromArgb(235, 240, 250);
				default: return SystemColors.Control;
			}
		}

		public static Color Header(VisualStyle style)
		{
			switch (style)
			{
				case VisualStyle.Office2003: return Color.FromArgb(158, 190, 245);
				case VisualStyle.Whidbey: return Color.FromArgb(214, 210, 194);
				case Dark: return Color.FromArgb(55, 55, 55);
				case VisualStyle.Office2007Grey:
				case VisualStyle.Office2007Silver: return Color.FromArgb(200, 204, 209);
				case VisualStyle.OneNote: return Color.FromArgb(180, 200, 225);
				case VisualStyle.YahooMessenger: return Color.FromArgb(190, 205, 235);
				default: return SystemColors.ControlDark;
			}
		}

		public static Color Text(VisualStyle style)
		{
			return style == Dark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;
		}
	}
}
