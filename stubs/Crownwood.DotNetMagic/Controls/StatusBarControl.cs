// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A status bar docked at the bottom of its form: it lays its StatusPanels out left to right
	/// and shows a sizing grip that resizes the form.
	/// </summary>
	public class StatusBarControl : Control
	{
		private const int GripSize = 16;
		private const int PanelGap = 2;
		private readonly StatusPanelCollection statusPanels;
		private bool sizingGrip = true;
		private VisualStyle style;
		private Point dragStart;
		private Size formStartSize;
		private bool sizing;

		public StatusBarControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			statusPanels = new StatusPanelCollection(this);
			Dock = DockStyle.Bottom;
			Height = 22;
			ApplyColors(GlobalStyle.Style);
		}

		public StatusPanelCollection StatusPanels
		{
			get { return statusPanels; }
		}

		public bool SizingGrip
		{
			get { return sizingGrip; }
			set
			{
				sizingGrip = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>The style gives the bar its colours; the panels go back to the bar's text colour.</summary>
		public virtual VisualStyle Style
		{
			get { return style; }
			set { ApplyColors(value); }
		}

		private void ApplyColors(VisualStyle value)
		{
			style = value;
			BackColor = StyleColors.Back(value);
			ForeColor = StyleColors.Text(value);
			foreach (StatusPanel panel in statusPanels)
				panel.ResetForeColor();
			Invalidate();
		}

		private Rectangle GripRectangle
		{
			get { return new Rectangle(ClientSize.Width - GripSize, ClientSize.Height - GripSize, GripSize, GripSize); }
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int available = ClientSize.Width - (sizingGrip ? GripSize : 0);
			int springs = 0;
			int fixedWidth = 0;
			foreach (StatusPanel panel in statusPanels)
			{
				if (!panel.Shown)
					continue;
				if (panel.AutoSizing == StatusBarPanelAutoSize.Spring)
					springs++;
				else
					fixedWidth += FixedWidth(panel);
				fixedWidth += PanelGap;
			}
			int spare = Math.Max(0, available - fixedWidth);
			int x = 0;
			foreach (StatusPanel panel in statusPanels)
			{
				if (!panel.Shown)
					continue;
				int width;
				if (panel.AutoSizing == StatusBarPanelAutoSize.Spring)
				{
					width = spare / springs;
					spare -= width;
					springs--;
				}
				else
				{
					width = FixedWidth(panel);
				}
				panel.SetBounds(x, PanelGap, width, Math.Max(0, ClientSize.Height - PanelGap));
				x += width + PanelGap;
			}
		}

		private static int FixedWidth(StatusPanel panel)
		{
			if (panel.AutoSizing == StatusBarPanelAutoSize.Contents)
				return Math.Max(panel.RequestedWidth, panel.ContentsWidth());
			return panel.RequestedWidth > 0 ? panel.RequestedWidth : panel.Width;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (sizingGrip)
				ControlPaint.DrawSizeGrip(e.Graphics, BackColor, GripRectangle);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Form form = FindForm();
			if (sizingGrip && e.Button == MouseButtons.Left && GripRectangle.Contains(e.Location) && CanSize(form))
			{
				sizing = true;
				dragStart = Control.MousePosition;
				formStartSize = form.Size;
				Capture = true;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (sizing)
			{
				Point now = Control.MousePosition;
				FindForm().Size = new Size(formStartSize.Width + now.X - dragStart.X, formStartSize.Height + now.Y - dragStart.Y);
			}
			else
			{
				Cursor = sizingGrip && GripRectangle.Contains(e.Location) && CanSize(FindForm()) ? Cursors.SizeNWSE : Cursors.Default;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (sizing)
			{
				sizing = false;
				Capture = false;
			}
		}

		private static bool CanSize(Form form)
		{
			return form != null && form.WindowState == FormWindowState.Normal
				&& (form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow);
		}
	}
}
