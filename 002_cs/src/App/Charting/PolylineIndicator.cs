/*
 * A polyline drawn by the user. Its corners are kept as time/price points and mapped to the screen
 * by the data model on each paint and hit test, so the shape follows scrolling and scaling. While
 * it is being created, each left click fixes a corner and adds a trailing corner that follows the
 * mouse; a right click or a double click ends the drawing. Afterwards, a press grabs the corner
 * near the pointer, or else the whole line, and moves drag it. The settings object holds the name,
 * colour, width, style and point list, and the list is written back to it after every change.
 */
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
	class PolylineIndicator : IInteractiveWidget, IPlaceable, IPaintable
	{
		private Color lineColor;
		private int seriesIndex;
		private string caption;
		private ChartDataModel dataModel;
		private SeriesDataWrapper seriesData;
		private PricePoint anchorPoint;
		private bool selected;
		private bool locked;
		private Pen linePen;
		private Pen selectedPen;
		private Pen markerPen;
		private float lineWidth;
		private int lineStyle;
		private string beginLabel;
		private string endLabel;
		private Point beginPoint;
		private Point endPoint;
		private int pointCount;
		private List<PricePoint> points;
		private int dragIndex;
		private bool dragging;
		private bool mouseOver;
		private Point dragStart;
		private SeriesSettingsList settings;
		private bool creating;
		private bool visible = true;

		internal PolylineIndicator()
		{
			settings = new SeriesSettingsList();
			settings.SetLineColor(Color.DarkOrange);
			settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString231()));
			// The caption is read only here and in the Settings setter; the Caption property reads
			// the name from the settings directly.
			caption = settings.GetName();
			points = new List<PricePoint>();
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
			get { return visible && settings.GetVisible(); }
			set { visible = value; }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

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
			get
			{
				// The getter hands out the live list, so the settings and the indicator share one
				// list of points.
				settings.PointList = points;
				return settings;
			}
			set
			{
				SeriesSettingsList list = value as SeriesSettingsList;
				if (list != null)
				{
					settings = list;
					points = list.PointList;
					pointCount = points.Count;
					caption = list.GetName();
					// Clearing the pen makes the next Paint rebuild all pens from the new
					// settings.
					linePen = null;
				}
			}
		}

		/// <summary>Starts a polyline drawn by the user: every click adds a corner, a double click or a right click ends it.</summary>
		internal void BeginCreation()
		{
			creating = true;
			points.Clear();
			pointCount = 0;
		}

		private void UpdatePens()
		{
			// All three pens are created together in this method, so checking linePen alone tells
			// whether old ones need disposing.
			if (linePen != null)
			{
				linePen.Dispose();
				selectedPen.Dispose();
				markerPen.Dispose();
			}
			lineColor = settings.GetLineColor();
			lineWidth = settings.GetLineWidth();
			lineStyle = settings.GetLineStyle();
			linePen = settings.CreatePen();
			selectedPen = new Pen(Color.FromArgb(90, lineColor), lineWidth + 4);
			markerPen = new Pen(lineColor);
		}

		private PointF[] ScreenPoints()
		{
			PointF[] list = new PointF[points.Count];
			for (int i = 0; i < points.Count; i++)
				list[i] = dataModel.ToPoint(points[i]);
			return list;
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || points.Count == 0)
				return false;
			PointF[] list = ScreenPoints();
			mouseOver = false;
			// A hit is within 4 pixels of any segment, and the loop stops at the first hit; a
			// single corner has no segment and never hits.
			for (int i = 1; i < list.Length && !mouseOver; i++)
				mouseOver = ChartDefaults.DistanceToSegment(point, list[i - 1], list[i]) <= 4;
			return mouseOver;
		}

		/// <summary>Ends the drawing: the corner under the mouse (the one that followed it) goes; a polyline needs two corners.</summary>
		private void FinishCreation()
		{
			creating = false;
			// Example: clicks at A and B, then a right click, leave [A, B, B'], and the trailing
			// B' is removed. After a lone click [A, A'] has only two entries and both are kept.
			if (points.Count > 2)
				points.RemoveAt(points.Count - 1);
			pointCount = points.Count;
			settings.PointList = points;
		}

		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			PricePoint point = dataModel.ToPricePoint(e.Location);
			if (creating)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right || e.Clicks > 1)
				{
					FinishCreation();
					return true;
				}
				// The first click adds the corner. A later click overwrites the trailing corner
				// with the clicked point; then a copy is appended to follow the mouse. Example: A
				// gives [A, A']; then B gives [A, B, B'].
				if (points.Count == 0)
					points.Add(point);
				else
					points[points.Count - 1] = point;
				points.Add((PricePoint)point.Clone());
				pointCount = points.Count;
				beginPoint = e.Location;
				return true;
			}
			if (locked)
				return false;
			dragIndex = -1;
			// When several corners are near the pointer, the last one wins; -1 means the whole
			// line is dragged.
			for (int i = 0; i < points.Count; i++)
			{
				if (dataModel.IsNear(points[i], e.Location))
					dragIndex = i;
			}
			anchorPoint = point;
			dragStart = e.Location;
			dragging = true;
			return true;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			endPoint = e.Location;
			if (creating)
			{
				if (points.Count > 0)
					points[points.Count - 1] = dataModel.ToPricePoint(e.Location);
				return;
			}
			if (!dragging)
				return;
			if (dragIndex >= 0)
				points[dragIndex] = dataModel.ToPricePoint(e.Location);
			else
			{
				for (int i = 0; i < points.Count; i++)
					points[i] = dataModel.Shift(points[i], dragStart, e.Location);
				dragStart = e.Location;
			}
			settings.PointList = points;
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the button during creation changes nothing; drawing continues until a
			// right click or a double click.
			if (!creating)
			{
				dragging = false;
				dragIndex = -1;
				settings.PointList = points;
			}
		}

		public void Paint(Graphics g, Rectangle plot)
		{
			if (dataModel == null || points.Count == 0)
				return;
			// The pens are rebuilt whenever the colour, width or style in the settings differs
			// from the values used for the last build.
			if (linePen == null || lineColor != settings.GetLineColor() || lineWidth != settings.GetLineWidth() || lineStyle != settings.GetLineStyle())
				UpdatePens();
			PointF[] list = ScreenPoints();
			if (list.Length > 1)
			{
				if (selected)
					g.DrawLines(selectedPen, list);
				g.DrawLines(linePen, list);
			}
			// Handles are drawn on every corner while the line is selected or still being drawn.
			if (selected || creating)
				dataModel.PaintHandles(g, lineColor, points.ToArray());
		}
	}
}
