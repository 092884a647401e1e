// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A panel of a StatusBarControl showing an image and a text; AutoSizing and RequestedWidth
	/// decide its width.
	/// </summary>
	public class StatusPanel : Panel
	{
		private const int Gap = 3;
		private StatusBarPanelAutoSize autoSizing = StatusBarPanelAutoSize.None;
		private int requestedWidth;
		private StringAlignment alignment = StringAlignment.Near;
		private Image image;
		private bool shown = true;

		public StatusPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public StatusBarPanelAutoSize AutoSizing
		{
			get { return autoSizing; }
			set
			{
				autoSizing = value;
				Relayout();
			}
		}

		/// <summary>Width of a panel sized by None (0: its own Width); the least width of a Contents panel.</summary>
		public int RequestedWidth
		{
			get { return requestedWidth; }
			set
			{
				requestedWidth = value;
				Relayout();
			}
		}

		/// <summary>Horizontal alignment of the text.</summary>
		public StringAlignment Alignment
		{
			get { return alignment; }
			set
			{
				alignment = value;
				Invalidate();
			}
		}

		public Image Image
		{
			get { return image; }
			set
			{
				if (image == value)
					return;
				image = value;
				Invalidate();
				if (autoSizing == StatusBarPanelAutoSize.Contents)
					Relayout();
			}
		}

		/// <summary>Whether the panel is meant to show, whatever its bar's own visibility.</summary>
		internal bool Shown
		{
			get { return shown; }
		}

		/// <summary>Width the panel's image and text need.</summary>
		internal int ContentsWidth()
		{
			int width = Gap * 2;
			if (image != null)
				width += image.Width + Gap;
			if (!string.IsNullOrEmpty(Text))
				width += TextRenderer.MeasureText(Text, Font).Width;
			return width;
		}

		protected override void SetVisibleCore(bool value)
		{
			shown = value;
			base.SetVisibleCore(value);
			Relayout();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
			if (autoSizing == StatusBarPanelAutoSize.Contents)
				Relayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle area = ClientRectangle;
			ControlPaint.DrawBorder3D(e.Graphics, area, Border3DStyle.SunkenOuter);
			int x = area.Left + Gap;
			if (image != null)
			{
				e.Graphics.DrawImage(image, x, area.Top + (area.Height - image.Height) / 2, image.Width, image.Height);
				x += image.Width + Gap;
			}
			if (!string.IsNullOrEmpty(Text))
			{
				RectangleF textArea = new RectangleF(x, area.Top, Math.Max(0, area.Right - Gap - x), area.Height);
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				using (Brush brush = new SolidBrush(ForeColor))
				{
					format.Alignment = alignment;
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.EllipsisCharacter;
					e.Graphics.DrawString(Text, Font, brush, textArea, format);
				}
			}
		}

		private void Relayout()
		{
			if (Parent != null)
				Parent.PerformLayout();
		}
	}
}
