/*
 * A Fibonacci retracement that the user draws and edits on a chart. It keeps two price points, the
 * start and end of a move, in FibonacciRetracementSettings and draws a horizontal line at each
 * level between them. The mouse handlers first run creation, either click then click or press,
 * drag and release, and afterwards drag one point or the whole figure. HitTest records which level
 * was hit, and Paint turns the points into screen coordinates through the ChartDataModel. That
 * model must be assigned before any handler or paint runs. Pens are cached and rebuilt when the
 * settings' color, width or style no longer match the cached copies.
 */
using System.Collections.Generic;
using System.Drawing;
using controls.settings;
using utils.settings;
using core.data;
using System.Windows.Forms;
using controls;

namespace App.Charting
{
    internal class ChartDrawingElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        /// <summary>
        /// Pixel tolerance for hitting a level, the trend segment or a point. It is also how far
        /// the mouse must move from the press before creation counts the gesture as a drag.
        /// </summary>
        internal const int HandleSize = 4;
        /// <summary>
        /// Color, width and style are copies of the values the cached pens were built from; Paint
        /// compares them with the settings to know when to rebuild.
        /// </summary>
        private Color _color = Color.Red;
        Pen _pen;
        Pen _pen2;
        float _width;
        int _style;
        /// <summary>
        /// Index into Levels of the level hit by the last HitTest, or -1.
        /// </summary>
        int _lineIndex;
        /// <summary>
        /// Which point a drag moves: 0 the start, 1 the end, -1 both.
        /// </summary>
        int _pointIndex;

        string _titleText;
        string _nameText;
        string _descrText;

        ChartDataModel _dataModel;

        /// <summary>
        /// Holds the first point once creation has begun; an empty list tells the handlers the
        /// first press has not happened yet.
        /// </summary>
        List<PricePoint> _items;
        PricePoint _anchor;

        bool _creating;
        bool _notifyReadyToDelete;
        bool _readyToDelete = false;
        bool _dragging = false;
        /// <summary>
        /// Screen location of the press, or of the last drag step while the whole figure moves.
        /// </summary>
        Point _dragStart;

        bool _userCreation;

        FibonacciRetracementSettings _settings;
        bool _selected;
        bool _visible = true;

        /// <summary>
        /// The name comes from a resource string, and both indexes start at -1, meaning nothing is
        /// hit or grabbed.
        /// </summary>
        internal ChartDrawingElement()
        {
            _settings = new FibonacciRetracementSettings();
            _settings.SetLineColor(Color.SeaGreen);
            _settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString232()));
            _titleText = _settings.GetName();
            _nameText = _titleText;
            _items = new List<PricePoint>(2);
            _lineIndex = -1;
            _pointIndex = -1;
        }

        #region Public Properties
        public string Caption
        {
            get { return _settings.GetName(); }
        }

        public ChartDataModel DataModel
        {
            get { return _dataModel; }
            set { _dataModel = value; }
        }

        public bool Visible
        {
            // Hidden when either the local flag or the settings' own visibility is off.
            get { return _visible && _settings.GetVisible(); }
            set { _visible = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool IsCreating
        {
            get { return _creating; }
        }

        public System.ICloneable Settings
        {
            get { return _settings; }
            // Only a FibonacciRetracementSettings is taken and anything else is ignored; clearing
            // the pen makes the next Paint rebuild the pens from the new settings.
            set
            {
                FibonacciRetracementSettings settings = value as FibonacciRetracementSettings;
                if (settings != null)
                {
                    _settings = settings;
                    _titleText = settings.GetName();
                    _pen = null;
                }
            }
        }
        #endregion

        /// <summary>Starts a retracement drawn by the user from the start of a move to its end.</summary>
        internal void BeginCreation()
        {
            // Every handler checks _creating first, so until both points are placed, mouse input
            // goes to creation instead of dragging.
            _creating = true;
            _userCreation = true;
        }

        /// <summary>Price of a level: 0% at the end of the move, 100% at its start.</summary>
        internal double LevelPrice(double level)
        {
            // Example: start price 100, end 150 and level 61.8 give 150 - 50 × 61.8 / 100 = 119.1;
            // level 0 gives 150 and level 100 gives 100.
            return _settings.End.Price - (_settings.End.Price - _settings.Start.Price) * level / 100.0;
        }

        private void UpdatePens()
        {
            // Both pens are made together, so a non-null _pen means _pen2 exists as well.
            if (_pen != null)
            {
                _pen.Dispose();
                _pen2.Dispose();
            }
            _color = _settings.GetLineColor();
            _width = _settings.GetLineWidth();
            _style = _settings.GetLineStyle();
            _pen = _settings.CreatePen();
            // The second pen draws the trend line of the move: dashed, 1 px wide, the line color
            // at alpha 110.
            _pen2 = new Pen(Color.FromArgb(110, _color), 1);
            _pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }

        /// <summary>Left and right end of the level lines: from the earlier point to the right edge of the plot.</summary>
        private void GetSpan(Rectangle plot, out float left, out float right)
        {
            PointF a = _dataModel.ToPoint(_settings.Start);
            PointF b = _dataModel.ToPoint(_settings.End);
            // Only the earlier point's X matters, so the level lines never start left of the move.
            left = System.Math.Min(a.X, b.X);
            right = plot.Right;
        }

        public bool HitTest(Point point)
        {
            // Nothing can be hit before the figure has a model and a start point.
            if (_dataModel == null || _settings.Start.IsEmpty)
            {
                return false;
            }
            float left;
            float right;
            GetSpan(_dataModel.Scale.PlotBounds, out left, out right);
            // Cleared first so that a miss leaves no stale level index.
            _lineIndex = -1;
            // Points left of the figure (less the tolerance) or right of the plot hit nothing.
            if (point.X < left - HandleSize || point.X > right)
            {
                return false;
            }
            // Levels are tested in array order and the first one within HandleSize pixels
            // vertically wins; the trend segment is tested only when no level matches.
            for (int i = 0; i < _settings.Levels.Length; i++)
            {
                if (System.Math.Abs(_dataModel.PriceToY(LevelPrice(_settings.Levels[i])) - point.Y) <= HandleSize)
                {
                    _lineIndex = i;
                    return true;
                }
            }
            return ChartDefaults.DistanceToSegment(point, _dataModel.ToPoint(_settings.Start), _dataModel.ToPoint(_settings.End)) <= HandleSize;
        }

        public bool OnMouseDown(MouseEventArgs e)
        {
            PricePoint point = _dataModel.ToPricePoint(e.Location);
            if (_creating)
            {
                // First press: both points are set to the press, so the figure has zero size until
                // the mouse moves.
                if (_items.Count == 0)
                {
                    _settings.Start = point;
                    _settings.End = point;
                    _items.Add(point);
                    _dragStart = e.Location;
                }
                else
                {
                    // A second press, after a click without a drag, fixes the end and ends
                    // creation.
                    _settings.End = point;
                    _creating = false;
                    _userCreation = false;
                }
                return true;
            }
            // Grabs the start if the press is near it, else the end, else -1 to move the whole
            // figure; the start wins when both are near.
            _pointIndex = _dataModel.IsNear(_settings.Start, e.Location) ? 0 : (_dataModel.IsNear(_settings.End, e.Location) ? 1 : -1);
            _anchor = point;
            _dragStart = e.Location;
            _dragging = true;
            return true;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (_creating)
            {
                // Before the first press there is no start point, so moves are ignored.
                if (_items.Count > 0)
                {
                    _settings.End = _dataModel.ToPricePoint(e.Location);
                }
                return;
            }
            if (!_dragging)
            {
                return;
            }
            if (_pointIndex == 0)
            {
                _settings.Start = _dataModel.ToPricePoint(e.Location);
            }
            else if (_pointIndex == 1)
            {
                _settings.End = _dataModel.ToPricePoint(e.Location);
            }
            else
            {
                // Both points shift by the pixel step since the last move, and the reference then
                // resets so the next move applies only its own step. Example: after a press at x
                // 100, moves to 105 and then 110 shift the figure by 5 each time.
                _settings.Start = _dataModel.Shift(_settings.Start, _dragStart, e.Location);
                _settings.End = _dataModel.Shift(_settings.End, _dragStart, e.Location);
                _dragStart = e.Location;
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            if (_creating)
            {
                // A release more than HandleSize px from the press in X or Y finishes the figure;
                // a shorter release waits for a second click. Example: press at (100,100) and
                // release at (103,120) finishes, since 20 > 4.
                if (_items.Count > 0 && (System.Math.Abs(e.X - _dragStart.X) > HandleSize || System.Math.Abs(e.Y - _dragStart.Y) > HandleSize))
                {
                    _settings.End = _dataModel.ToPricePoint(e.Location);
                    _creating = false;
                    _userCreation = false;
                }
                return;
            }
            _dragging = false;
            _pointIndex = -1;
        }

        /// <summary>The trend line of the move and a line at every level, with its percent and price.</summary>
        public void Paint(Graphics g, Rectangle plot)
        {
            if (_dataModel == null || _settings.Start.IsEmpty)
            {
                return;
            }
            // Rebuilds when pens were never made, were cleared by the Settings setter, or no
            // longer match the settings.
            if (_pen == null || _color != _settings.GetLineColor() || _width != _settings.GetLineWidth() || _style != _settings.GetLineStyle())
            {
                UpdatePens();
            }
            float left;
            float right;
            GetSpan(plot, out left, out right);
            g.DrawLine(_pen2, _dataModel.ToPoint(_settings.Start), _dataModel.ToPoint(_settings.End));
            using (SolidBrush text = new SolidBrush(_color))
            {
                for (int i = 0; i < _settings.Levels.Length; i++)
                {
                    double price = LevelPrice(_settings.Levels[i]);
                    float y = _dataModel.PriceToY(price);
                    g.DrawLine(_pen, left, y, right, y);
                    // Builds a label such as "61.8% (" plus the price as the model formats it plus
                    // ")"; the format "0.#" prints 50 as "50" and 61.8 as "61.8".
                    _descrText = _settings.Levels[i].ToString("0.#") + "% (" + _dataModel.FormatValue(price) + ")";
                    // The text sits one font height above its line and starts 2 px right of the
                    // line's left end.
                    g.DrawString(_descrText, ChartDefaults.LabelFont, text, left + 2, y - ChartDefaults.LabelFont.Height);
                }
            }
            // Handles show during creation as well, so the user sees the points being placed.
            if (_selected || _creating)
            {
                _dataModel.PaintHandles(g, _color, _settings.Start, _settings.End);
            }
        }
    }
}
