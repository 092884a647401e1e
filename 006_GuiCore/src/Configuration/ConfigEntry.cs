/*
 * Holds one set of saved settings values and lets them be written out, read back and deep-copied.
 * The utils.settings attributes mark each field with a getter tagged 1 and a setter tagged 2 under
 * the same key, from nt1 to nt11, and the class itself is registered under "nt". The accessor
 * names do not match the field names. For example, Left reads and writes alignment, Height uses
 * activeCaptionAlignment and ShowTooltips uses separatorBrush. When changing the stored data, go
 * by the field each pair touches. Clone copies every field, giving the array and the nested style
 * object their own copies.
 */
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

		/// <summary>
		/// A new entry starts with null strings, a null array and style, and all integers at zero,
		/// until the setters fill it.
		/// </summary>
		public ConfigEntry()
		{
		}

		#region Serialization helpers

		[utils.settings.XmlValueCoverter("nt1", typeof(string), 1)]
		public string GetWorkSpaceName()
		{
			return name;
		}
		[utils.settings.XmlValueCoverter("nt1", typeof(string), 2)]
		public void SetWorkSpaceName(string value)
		{
			name = value;
		}

		[utils.settings.XmlValueCoverter("nt2", typeof(string), 1)]
		public string GetCaption()
		{
			return caption;
		}
		[utils.settings.XmlValueCoverter("nt2", typeof(string), 2)]
		public void SetCaption(string value)
		{
			caption = value;
		}

		[utils.settings.ArrayConverter("nt3", typeof(string), 1)]
		public string[] GetRecentNames()
		{
			return paths;
		}
		[utils.settings.ArrayConverter("nt3", typeof(string), 2)]
		public void SetRecentNames(string[] value)
		{
			paths = value;
		}

		[utils.settings.XmlValueCoverter("nt4", typeof(int), 1)]
		public int GetVisualStyle()
		{
			return format;
		}
		[utils.settings.XmlValueCoverter("nt4", typeof(int), 2)]
		public void SetVisualStyle(int value)
		{
			format = value;
		}

		[utils.settings.XmlValueCoverter("nt5", typeof(int), 1)]
		public int GetShowTooltips()
		{
			return separatorBrush;
		}
		[utils.settings.XmlValueCoverter("nt5", typeof(int), 2)]
		public void SetShowTooltips(int value)
		{
			separatorBrush = value;
		}

		[utils.settings.XmlValueCoverter("nt6", typeof(int), 1)]
		public int GetLeft()
		{
			return alignment;
		}
		[utils.settings.XmlValueCoverter("nt6", typeof(int), 2)]
		public void SetLeft(int value)
		{
			alignment = value;
		}

		[utils.settings.XmlValueCoverter("nt7", typeof(int), 1)]
		public int GetTop()
		{
			return captionAlignment;
		}
		[utils.settings.XmlValueCoverter("nt7", typeof(int), 2)]
		public void SetTop(int value)
		{
			captionAlignment = value;
		}

		[utils.settings.XmlValueCoverter("nt8", typeof(int), 1)]
		public int GetWidth()
		{
			return width;
		}
		[utils.settings.XmlValueCoverter("nt8", typeof(int), 2)]
		public void SetWidth(int value)
		{
			width = value;
		}

		[utils.settings.XmlValueCoverter("nt9", typeof(int), 1)]
		public int GetHeight()
		{
			return activeCaptionAlignment;
		}
		[utils.settings.XmlValueCoverter("nt9", typeof(int), 2)]
		public void SetHeight(int value)
		{
			activeCaptionAlignment = value;
		}

		[utils.settings.XmlValueCoverter("nt10", typeof(int), 1)]
		public int GetWindowState()
		{
			return headerBrush;
		}
		[utils.settings.XmlValueCoverter("nt10", typeof(int), 2)]
		public void SetWindowState(int value)
		{
			headerBrush = value;
		}

		/// <summary>
		/// Uses ObjectConverter rather than XmlValueCoverter because the value is an arbitrary
		/// ICloneable object, not a simple value.
		/// </summary>
		[utils.settings.ObjectConverter("nt11", 1)]
		public ICloneable GetStatusBar()
		{
			return baseStyle;
		}
		[utils.settings.ObjectConverter("nt11", 2)]
		public void SetStatusBar(ICloneable value)
		{
			baseStyle = value;
		}

		#endregion
		/// <summary>
		/// Produces a copy that shares no mutable state with this entry.
		/// </summary>
		public object Clone()
		{
			ConfigEntry clone = new ConfigEntry();
			clone.width = width;

			clone.caption = caption;
			// A null array stays null in the clone rather than becoming an empty array.
			if (paths != null)
			{
				clone.paths = new string[paths.Length];
				// Copying into a new array is enough here because the string elements themselves
				// are immutable.
				paths.CopyTo(clone.paths, 0);
			}
			clone.format = format;
			clone.separatorBrush = separatorBrush;
			clone.alignment = alignment;
			clone.captionAlignment = captionAlignment;
			clone.activeCaptionAlignment = activeCaptionAlignment;
			clone.headerBrush = headerBrush;

			clone.name = name;
			// The nested style is copied through its own Clone, so the depth of that copy depends
			// on its type.
			if (baseStyle != null)
			{
				clone.baseStyle = (ICloneable)baseStyle.Clone();
			}

			return clone;
		}
	}
}
