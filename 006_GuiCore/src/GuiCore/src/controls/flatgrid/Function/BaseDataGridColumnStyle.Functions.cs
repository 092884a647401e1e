using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Configuration
{
	[utils.settings.ClassConverter("nt", typeof(ConfigEntry))]
	internal class ConfigEntry : ICloneable
	{
		private string name;
		private int width;
		private string caption;
		private string[] paths;
		private int format;
		private int separatorBrush;
		private int alignment;
		private int captionAlignment;
		private int activeCaptionAlignment;
		private int headerBrush;
		private ICloneable baseStyle;

		public ConfigEntry()
		{
		}

		public object Clone()
		{
			ConfigEntry clone = new ConfigEntry();
			clone.width = width;

			clone.caption = caption;
			if (paths != null)
			{
				clone.paths = new string[paths.Length];
				paths.CopyTo(clone.paths, 0);
			}
			clone.format = format;
			clone.separatorBrush = separatorBrush;
			clone.alignment = alignment;
			clone.captionAlignment = captionAlignment;
			clone.activeCaptionAlignment = activeCaptionAlignment;
			clone.headerBrush = headerBrush;

			clone.name = name;
			if (baseStyle != null)
			{
				clone.baseStyle = (ICloneable)baseStyle.Clone();
			}

			return clone;
		}
	}
}
