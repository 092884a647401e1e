/*
 * Draws and edits a price channel on the chart: a base line through two stored points and a
 * parallel line through a third point, with the band between them filled. Mouse events drive two
 * modes. While creating, presses and moves fill in the three points in order. Afterwards a press
 * near a point drags that point alone, and a press elsewhere shifts all three. Points are kept as
 * price points in the settings and converted to the screen through the data model on every hit
 * test and paint, so DataModel must be set before either is used.
 */
using System;
using System.Drawing;

namespace App.Charting
{
	class ChannelIndicator : IInteractiveWidget, IPlaceable, IPaintable
	{
		/// <summary>
		/// Pixel tolerance for hitting either line, and the mouse travel beyond which the first
		/// creation press counts as a drag.
		/// </summary>
		internal const int BorderWidth = 4;

		private Color lineColor;
		private int seriesIndex;
		private string caption;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool selected;
		private bool locked;
		private Pen linePen;
		private Pen borderPen;
		private float lineWidth;
		private int lineStyle;
		private string beginLabel;
		private string endLabel;
		/// <summary>
		/// Index 0 to 2 of the point being dragged, or -1 when the whole channel moves.
		/// </summary>
		private int dragIndex;
		private bool dragging;
		private bool mouseOver;
		/// <summary>
		/// Screen position of the last press or move; whole-channel drags shift by the difference
		/// from it.
		/// </summary>
		private Point dragStart;
		private ScheduleSettings settings;
		private bool creating;
		/// <summary>
		/// Presses received during creation; the values 1 and 2 decide which points follow the
		/// mouse.
		/// </summary>
		private int clicks;
		private bool visible = true;

		internal ChannelIndicator()
		{
			settings = new ScheduleSettings();
			settings.SetLineColor(Color.RoyalBlue);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString230()));
			caption = settings.GetName();
			dragIndex = -1;
			seriesIndex = -1;
		}

		public string Caption
		{
			get { return settings.GetName(); }
		}

		public ChartDataModel DataModel
		{
			get { return dataModel; }
			set { dataModel = value; }
		}

		public bool Visible
		{
			// Hidden if either this flag or the settings' own visible flag is off.
			get { return visible && settings.GetVisible(); }
			set { visible = value; }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		/// <summary>A locked channel is not moved by the mouse.</summary>
		internal bool Locked
		{
			get { return locked; }
			set { locked = value; }
		}

		public bool IsCreating
		{
			get { return creating; }
		}

		public System.ICloneable Settings
		{
			get { return settings; }
			set
			{
				ScheduleSettings channel = value as ScheduleSettings;
				if (channel != null)
				{
					settings = channel;
					caption = channel.GetName();
					// Clearing the pen makes the next Paint rebuild both pens from the new
					// settings.
					linePen = null;
				}
			}
		}

		/// <summary>Starts a channel drawn by the user: two clicks set the base line, a third its width.</summary>
		internal void BeginCreation()
		{
			creating = true;
			clicks = 0;
		}

		/// <summary>
		/// Rebuilds both pens and caches the colour, width and style they were made from, so Paint
		/// can tell when the settings change; the parallel line gets a dashed pen in the settings'
		/// draw colour.
		/// </summary>
		private void UpdatePens()
		{
			if (linePen != null)
			{
				linePen.Dispose();
				borderPen.Dispose();
			}
			lineColor = settings.GetLineColor();
			lineWidth = settings.GetLineWidth();
			lineStyle = settings.GetLineStyle();
			linePen = settings.CreatePen();
			borderPen = new Pen(settings.DrawColor, lineWidth);
			borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
		}

		/// <summary>The base line and the parallel line through the third point, on the screen.</summary>
		private void GetLines(out PointF a, out PointF b, out PointF c, out PointF d)
		{
			a = dataModel.ToPoint(settings.GetPoint(0));
			b = dataModel.ToPoint(settings.GetPoint(1));
			PointF third = dataModel.ToPoint(settings.GetPoint(2));
			// Offset is the vertical gap between the third point and the y that ExtendTo gives for
			// the base line at the third point's x; for a vertical base line it stays 0 and both
			// lines coincide.
			float offset = 0;
			if (b.X != a.X)
				offset = third.Y - ChartDefaults.ExtendTo(a, b, third.X).Y;
			// The parallel line spans the same x range as the base line, moved down or up by
			// offset.
			c = new PointF(a.X, a.Y + offset);
			d = new PointF(b.X, b.Y + offset);
		}

		public bool HitTest(Point point)
		{
			// An empty first point means the channel has not been placed yet.
			if (dataModel == null || settings.GetPoint(0).IsEmpty)
				return false;
			PointF a, b, c, d;
			GetLines(out a, out b, out c, out d);
			// A hit must be within BorderWidth pixels of either segment; the band between them
			// does not count.
			mouseOver = ChartDefaults.DistanceToSegment(point, a, b) <= BorderWidth || ChartDefaults.DistanceToSegment(point, c, d) <= BorderWidth;
			return mouseOver;
		}

		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			PricePoint point = dataModel.ToPricePoint(e.Location);
			if (creating)
			{
				// First press puts all three points at the press, the second fixes the base line
				// end and restarts the third point there, and the third fixes the width and ends
				// creation.
				clicks++;
				if (clicks == 1)
				{
					settings.SetPoint(0, point);
					settings.SetPoint(1, point);
					settings.SetPoint(2, point);
					dragStart = e.Location;
				}
				else if (clicks == 2)
				{
					settings.SetPoint(1, point);
					settings.SetPoint(2, point);
				}
				else
				{
					settings.SetPoint(2, point);
					creating = false;
				}
				// Creation takes every press, even when the channel is locked.
				return true;
			}
			if (locked)
				return false;
			// When several points are near the press, the last one in index order wins.
			dragIndex = -1;
			for (int i = 0; i < 3; i++)
			{
				if (dataModel.IsNear(settings.GetPoint(i), e.Location))
					dragIndex = i;
			}
			anchorPoint = point;
			dragStart = e.Location;
			dragging = true;
			return true;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				if (clicks == 1)
				{
					// After one press the base line end and the third point follow the mouse
					// together, keeping the channel zero-width until the second press.
					settings.SetPoint(1, dataModel.ToPricePoint(e.Location));
					settings.SetPoint(2, settings.GetPoint(1));
				}
				else if (clicks == 2)
					settings.SetPoint(2, dataModel.ToPricePoint(e.Location));
				return;
			}
			if (!dragging)
				return;
			if (dragIndex >= 0)
				settings.SetPoint(dragIndex, dataModel.ToPricePoint(e.Location));
			else
			{
				// Shifts each point by the movement since dragStart, then advances dragStart so
				// the next move applies only the new increment.
				for (int i = 0; i < 3; i++)
					settings.SetPoint(i, dataModel.Shift(settings.GetPoint(i), dragStart, e.Location));
				dragStart = e.Location;
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				// dragging out the first line counts as the second click
				if (clicks == 1 && (Math.Abs(e.X - dragStart.X) > BorderWidth || Math.Abs(e.Y - dragStart.Y) > BorderWidth))
				{
					settings.SetPoint(1, dataModel.ToPricePoint(e.Location));
					clicks = 2;
				}
				return;
			}
			dragging = false;
			dragIndex = -1;
		}

		/// <summary>The base line, the parallel line and the band between them.</summary>
		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || settings.GetPoint(0).IsEmpty)
				return;
			// Pens are rebuilt when missing or when the settings' colour, width or style differ
			// from the cached values.
			if (linePen == null || lineColor != settings.GetLineColor() || lineWidth != settings.GetLineWidth() || lineStyle != settings.GetLineStyle())
				UpdatePens();
			PointF a, b, c, d;
			GetLines(out a, out b, out c, out d);
			// The band uses the line colour at alpha 40 of 255; the vertex order a, b, d, c walks
			// round the quadrilateral instead of crossing it.
			using (SolidBrush band = new SolidBrush(Color.FromArgb(40, lineColor)))
				g.FillPolygon(band, new PointF[] { a, b, d, c });
			g.DrawLine(linePen, a, b);
			g.DrawLine(borderPen, c, d);
			// Handles for all three points are shown while the channel is selected or still being
			// drawn.
			if (selected || creating)
				dataModel.PaintHandles(g, lineColor, settings.GetPoint(0), settings.GetPoint(1), settings.GetPoint(2));
		}
	}
}
