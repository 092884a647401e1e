/*
 * A straight trend line that the user draws between two price points and can then drag by either
 * end or as a whole. Creation accepts click then click, or press, drag and release, tracked by a
 * point count. GetEnds turns the two points into screen ends, optionally stretched to the plot's
 * edges by the settings' extend mode, and both HitTest and Paint use those ends. The
 * ChartDataModel must be assigned before use, and pens are rebuilt whenever color, width, style or
 * extension no longer match the settings.
 */
using System.Drawing;
using controls.settings;
using utils.settings;
using core.data;
using System.Windows.Forms;
using controls;

namespace App.Charting
{
    internal class ChartLineElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        /// <summary>
        /// Pixel distance for hitting the line or a point, and how far a press must be dragged
        /// during creation to count as a drag.
        /// </summary>
        internal const int HitTolerance = 4;
        private Color _color = Color.Red;
        Pen _pen;
        Pen _pen2;
        float _width;
        int _style;
        int _pointIndex;

        string _titleText;
        string _nameText;
        string _descrText;
        /// <summary>
        /// Counts the points placed during creation: 0 before the first press, 1 after.
        /// </summary>
        int _shortenValue;

        ChartDataModel _dataModel;
        PricePoint _anchor;

        bool _creating;
        bool _dragging = false;

        /// <summary>
        /// Extension flags are derived from ExtendMode in UpdatePens; Paint compares them with the
        /// settings to detect a change.
        /// </summary>
        bool _extended = false;
        bool _extendedLeft = false;
        Point _dragStart;
        TrendLineSettings _settings;
        bool _selected;
        bool _visible = true;

        internal ChartLineElement()
        {
            _settings = new TrendLineSettings();
            _settings.SetLineColor(_color);
            _settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString228()));
            _titleText = _settings.GetName();
            _nameText = StringDecryptor.DecryptString228();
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
            set
            {
                TrendLineSettings settings = value as TrendLineSettings;
                if (settings != null)
                {
                    _settings = settings;
                    _titleText = settings.GetName();
                    // Pens are rebuilt at once, so a new color, width, style or extend mode takes
                    // effect on the next Paint.
                    UpdatePens();
                }
            }
        }
        #endregion

        /// <summary>Starts a line drawn by the user: the first click sets its start.</summary>
        internal void BeginCreation()
        {
            _creating = true;
            // Resetting the count makes the next press place the first point.
            _shortenValue = 0;
        }

        private void UpdatePens()
        {
            if (_pen != null)
            {
                _pen.Dispose();
                _pen2.Dispose();
            }
            _color = _settings.GetLineColor();
            _width = _settings.GetLineWidth();
            _style = _settings.GetLineStyle();
            _pen = _settings.CreatePen();
            // Highlight pen for a selected line: 4 px wider than the line, at alpha 90.
            _pen2 = new Pen(Color.FromArgb(90, _color), _width + 4);
            // Extends right for ExtendMode at or above ModeOne and left only for ModeTwo.
            _extended = _settings.ExtendMode >= ModeLists.ModeOne;
            _extendedLeft = _settings.ExtendMode == ModeLists.ModeTwo;
        }

        /// <summary>The ends of the line on the screen, stretched to the plot's edges when the line is extended.</summary>
        private void GetEnds(Rectangle plot, out PointF a, out PointF b)
        {
            a = _dataModel.ToPoint(_settings.Begin);
            b = _dataModel.ToPoint(_settings.End);
            // A vertical line has no left or right end, so it is returned unextended.
            if (a.X == b.X)
            {
                return;
            }
            PointF left = a.X < b.X ? a : b;
            PointF right = a.X < b.X ? b : a;
            if (_extended)
            {
                right = ChartDefaults.ExtendTo(left, right, plot.Right);
            }
            if (_extendedLeft)
            {
                left = ChartDefaults.ExtendTo(left, right, plot.Left);
            }
            // On return a is the left end and b the right end, whatever the order of Begin and
            // End.
            a = left;
            b = right;
        }

        public bool HitTest(Point point)
        {
            if (_dataModel == null || _settings.Begin.IsEmpty)
            {
                return false;
            }
            PointF a;
            PointF b;
            // The extended ends are used, so a click on the stretched part of the line also hits.
            GetEnds(_dataModel.Scale.PlotBounds, out a, out b);
            return ChartDefaults.DistanceToSegment(point, a, b) <= HitTolerance;
        }

        public bool OnMouseDown(MouseEventArgs e)
        {
            PricePoint point = _dataModel.ToPricePoint(e.Location);
            if (_creating)
            {
                // First press sets both points to the press, so the line has zero length until the
                // mouse moves.
                if (_shortenValue == 0)
                {
                    _settings.Begin = point;
                    _settings.End = point;
                    _shortenValue = 1;
                    _dragStart = e.Location;
                }
                else
                {
                    _settings.End = point;
                    _creating = false;
                }
                return true;
            }
            // Grabs Begin if the press is near it, else End, else -1 to move the whole line; Begin
            // wins when both are near.
            _pointIndex = _dataModel.IsNear(_settings.Begin, e.Location) ? 0 : (_dataModel.IsNear(_settings.End, e.Location) ? 1 : -1);
            _anchor = point;
            _dragStart = e.Location;
            _dragging = true;
            return true;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (_creating)
            {
                if (_shortenValue > 0)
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
                _settings.Begin = _dataModel.ToPricePoint(e.Location);
            }
            else if (_pointIndex == 1)
            {
                _settings.End = _dataModel.ToPricePoint(e.Location);
            }
            else
            {
                // Shifts both points by the pixel step since the last move, then resets the
                // reference so steps are not counted twice.
                _settings.Begin = _dataModel.Shift(_settings.Begin, _dragStart, e.Location);
                _settings.End = _dataModel.Shift(_settings.End, _dragStart, e.Location);
                _dragStart = e.Location;
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            if (_creating)
            {
                // a drag sets both points; a click waits for the second click
                if (_shortenValue > 0 && (System.Math.Abs(e.X - _dragStart.X) > HitTolerance || System.Math.Abs(e.Y - _dragStart.Y) > HitTolerance))
                {
                    _settings.End = _dataModel.ToPricePoint(e.Location);
                    _creating = false;
                }
                return;
            }
            _dragging = false;
            _pointIndex = -1;
        }

        public void Paint(Graphics g, Rectangle plot)
        {
            if (_dataModel == null || _settings.Begin.IsEmpty)
            {
                return;
            }
            // Also rebuilds when the extend mode changed, since UpdatePens is where the extension
            // flags are refreshed.
            if (_pen == null || _color != _settings.GetLineColor() || _width != _settings.GetLineWidth() || _style != _settings.GetLineStyle() || _extended != (_settings.ExtendMode >= ModeLists.ModeOne) || _extendedLeft != (_settings.ExtendMode == ModeLists.ModeTwo))
            {
                UpdatePens();
            }
            PointF a;
            PointF b;
            GetEnds(plot, out a, out b);
            if (_selected)
            {
                // The wide translucent pen is drawn first so the normal line shows on top of it.
                g.DrawLine(_pen2, a, b);
            }
            g.DrawLine(_pen, a, b);
            if (_selected || _creating)
            {
                _dataModel.PaintHandles(g, _color, _settings.Begin, _settings.End);
            }
        }
    }
}
