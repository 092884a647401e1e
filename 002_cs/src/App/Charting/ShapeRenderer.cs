/*
 * An interactive filled ellipse inscribed in the rectangle of two price points stored in
 * EventRangeSettings as Start and End. After BeginCreation the two corners are set by a drag or by
 * two clicks. Later, a press near a corner drags that corner and a press elsewhere moves the whole
 * shape. Paint rebuilds the pens and fill brush whenever the colours or width in the settings
 * differ from the cached ones. HitTest accepts points inside a slightly enlarged ellipse, or near
 * the line between the corners when the shape has collapsed.
 */
namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	internal class ShapeRenderer : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int DefaultLineWidth = 4;

		private Color lineColor;
		private Color fillColor;
		private int selectedIndex;
		private string text;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool isSelected;
		private bool isDragging;
		private Pen linePen;
		private Pen selectedPen;
		private SolidBrush fillBrush;
		private float fontSize;
		private int lineWidth;
		private string startLabel;
		private string endLabel;
		private List<PricePoint> points;
		private int dragIndex;
		private bool isVisible;
		private bool isEditable;
		private Point dragStart;
		private EventRangeSettings settings;
		private bool creating;
		private int clicks;

		internal ShapeRenderer()
		{
			settings = new EventRangeSettings();
			settings.SetLineColor(Color.Teal);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString012()));
			text = settings.GetName();
			isVisible = true;
			isEditable = true;
			selectedIndex = -1;
			dragIndex = -1;
			fontSize = 7f;
			points = new List<PricePoint>(2);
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
			get { return isVisible && settings.GetVisible(); }
			set { isVisible = value; }
		}

		public bool Selected
		{
			get { return isSelected; }
			set { isSelected = value; }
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
				EventRangeSettings shape = value as EventRangeSettings;
				if (shape != null)
				{
					settings = shape;
					// Dropping the pen reference makes the next Paint rebuild the pens and brush
					// from the new settings.
					linePen = null;
				}
			}
		}

		/// <summary>Starts a drawing by the user: a drag, or two clicks, set its two corners.</summary>
		internal void BeginCreation()
		{
			creating = true;
			clicks = 0;
		}

		private void UpdatePens()
		{
			if (linePen != null)
			{
				linePen.Dispose();
				selectedPen.Dispose();
			}
			lineColor = settings.GetLineColor();
			lineWidth = settings.GetLineWidth();
			linePen = settings.CreatePen();
			// The selection outline is the line colour at alpha 90 and 4 pixels wider than the
			// normal line.
			selectedPen = new Pen(Color.FromArgb(90, lineColor), lineWidth + 4);
			if (fillBrush != null)
				fillBrush.Dispose();
			fillColor = settings.GetFillColor();
			fillBrush = new SolidBrush(fillColor);
		}

		private PricePoint GetPoint(int index)
		{
			return index == 0 ? settings.Start : settings.End;
		}

		private void SetPoint(int index, PricePoint point)
		{
			if (index == 0)
				settings.Start = point;
			else
				settings.End = point;
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || settings.Start.IsEmpty)
				return false;
			PointF a = dataModel.ToPoint(settings.Start);
			PointF b = dataModel.ToPoint(settings.End);
			RectangleF r = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			// A rectangle under one pixel wide or high is treated as a segment; a point within 4
			// pixels of the line between the corners is a hit.
			if (r.Width < 1 || r.Height < 1)
				return ChartDefaults.DistanceToSegment(point, a, b) <= DefaultLineWidth;
			// Distances to the centre are divided by the half-axes enlarged by 4 pixels, and a hit
			// needs dx²+dy² ≤ 1. For a 100x40 rectangle at the origin, (100,20) gives dx = 50/54 ≈
			// 0.93, a hit, and (50,46) gives dy = 26/24 ≈ 1.08, a miss.
			double dx = (point.X - (r.Left + r.Width / 2)) / (r.Width / 2 + DefaultLineWidth);
			double dy = (point.Y - (r.Top + r.Height / 2)) / (r.Height / 2 + DefaultLineWidth);
			return dx * dx + dy * dy <= 1;
		}

		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// The press is converted once, before branching, so creation and dragging use the same
			// price point.
			PricePoint point = dataModel.ToPricePoint(e.Location);
			if (creating)
			{
				clicks++;
				if (clicks == 1)
				{
					SetPoint(0, point);
					SetPoint(1, point);
					dragStart = e.Location;
				}
				else
				{
					SetPoint(1, point);
					creating = false;
				}
				return true;
			}
			if (!isEditable)
				return false;
			// Corner 0 wins when the press is near both corners. -1 means the whole ellipse moves.
			dragIndex = dataModel.IsNear(GetPoint(0), e.Location) ? 0 : (dataModel.IsNear(GetPoint(1), e.Location) ? 1 : -1);
			anchorPoint = point;
			dragStart = e.Location;
			isDragging = true;
			return true;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				if (clicks > 0)
					SetPoint(1, dataModel.ToPricePoint(e.Location));
				return;
			}
			if (!isDragging)
				return;
			if (dragIndex >= 0)
				SetPoint(dragIndex, dataModel.ToPricePoint(e.Location));
			else
			{
				// Both corners shift by the same pixel delta, and dragStart advances so each move
				// is measured from the previous one.
				SetPoint(0, dataModel.Shift(GetPoint(0), dragStart, e.Location));
				SetPoint(1, dataModel.Shift(GetPoint(1), dragStart, e.Location));
				dragStart = e.Location;
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (creating)
			{
				// A release more than 4 pixels from the first press in x or y ends creation as a
				// drag. A smaller movement waits for a second click.
				if (clicks == 1 && (Math.Abs(e.X - dragStart.X) > DefaultLineWidth || Math.Abs(e.Y - dragStart.Y) > DefaultLineWidth))
				{
					SetPoint(1, dataModel.ToPricePoint(e.Location));
					creating = false;
				}
				return;
			}
			isDragging = false;
			dragIndex = -1;
		}

		/// <summary>A filled ellipse in the rectangle of the two corners.</summary>
		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || settings.Start.IsEmpty)
				return;
			// Edits made through the settings editor show on the next paint because the cached
			// colour, width and fill are compared with the settings here.
			if (linePen == null || lineColor != settings.GetLineColor() || lineWidth != settings.GetLineWidth() || fillColor != settings.GetFillColor())
				UpdatePens();
			PointF a = dataModel.ToPoint(settings.Start);
			PointF b = dataModel.ToPoint(settings.End);
			RectangleF r = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			g.FillEllipse(fillBrush, r);
			// The selected state draws the ellipse outline with the wide translucent pen instead
			// of the normal one.
			g.DrawEllipse(isSelected ? selectedPen : linePen, r);
			points.Clear();
			points.Add(settings.Start);
			points.Add(settings.End);
			if (isSelected || creating)
				dataModel.PaintHandles(g, lineColor, settings.Start, settings.End);
		}
	}
}
