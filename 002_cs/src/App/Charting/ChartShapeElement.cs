/*
 * A Fibonacci extension that the user draws over a move. Its levels are measured from the start of
 * the move and project past the end, with lines running from the later point to the plot's right
 * edge. Creation and dragging follow the same click or drag gestures as the other drawing tools,
 * tracked by a point count and a grabbed-point index. Each Paint also stores a snapshot of the
 * points, their bar indexes and the plot bounds in fields. Pens are rebuilt when missing or when
 * color, width or style change.
 */
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
    internal class ChartShapeElement : IInteractiveWidget, IPlaceable, IPaintable
    {
        /// <summary>
        /// Pixel tolerance for hits and for telling a drag from a click during creation.
        /// </summary>
        internal const int MarkerSize = 4;
        private Color _color;
        Pen _pen;
        Pen _pen2;
        Pen _pen3;
        float _width;
        int _style;
        int _fontSize;
        Alignment _alignment;

        string _titleText;
        string _nameText;
        string _descrText;
        string _valueText;

        ChartDataModel _dataModel;
        /// <summary>
        /// Bar indexes and prices of both points as of the last Paint.
        /// </summary>
        int _firstIndex;
        int _lastIndex;
        double _startPrice;
        int _pointCount;
        int _selectedIndex;
        double _endPrice;

        SeriesDataWrapper _seriesData;
        /// <summary>
        /// Plot rectangle from the last Paint.
        /// </summary>
        Rectangle _bounds;
        PricePoint _startPoint;
        PricePoint _endPoint;
        List<PricePoint> _items;

        bool _creating;
        int _hoverIndex;
        bool _readyToDelete;
        bool _dragging;
        Point _dragStart;
        bool _userCreation;
        FibonacciExtensionSettings _settings;
        bool _selected;
        bool _visible = true;

        internal ChartShapeElement()
        {
            _settings = new FibonacciExtensionSettings();
            _settings.SetLineColor(Color.MediumPurple);
            _settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString233()));
            _titleText = _settings.GetName();
            _nameText = _titleText;
            _items = new List<PricePoint>(2);
            _alignment = Alignment.Left;
            _fontSize = 7;
            _selectedIndex = -1;
            _hoverIndex = -1;
            _startPoint = PricePoint.Empty;
            _endPoint = PricePoint.Empty;
        }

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
                FibonacciExtensionSettings settings = value as FibonacciExtensionSettings;
                if (settings != null)
                {
                    _settings = settings;
                    _titleText = settings.GetName();
                    // Only FibonacciExtensionSettings is taken; clearing the pen makes the next
                    // Paint rebuild the pens from the new settings.
                    _pen = null;
                }
            }
        }

        /// <summary>Starts an extension drawn by the user over a move; the levels project the move beyond its end.</summary>
        internal void BeginCreation()
        {
            _creating = true;
            _userCreation = true;
            // Resetting the count makes the next press place the first point.
            _pointCount = 0;
        }

        /// <summary>Price of a level: 0% at the start of the move, 100% at its end, 161.8% beyond it.</summary>
        internal double LevelPrice(double level)
        {
            // Example: start 100, end 150 and level 161.8 give 100 + 50 × 1.618 = 180.9; level 0
            // gives 100 and level 100 gives 150.
            return _settings.Start.Price + (_settings.End.Price - _settings.Start.Price) * level / 100.0;
        }

        private void UpdatePens()
        {
            if (_pen != null)
            {
                _pen.Dispose();
                _pen2.Dispose();
                // All three pens are created together in the lines below, so a non-null _pen means
                // the others exist too.
                _pen3.Dispose();
            }
            _color = _settings.GetLineColor();
            _width = _settings.GetLineWidth();
            _style = _settings.GetLineStyle();
            _pen = _settings.CreatePen();
            // Dashed thin pen for the move itself, and a wider translucent pen that replaces it
            // when selected.
            _pen2 = new Pen(Color.FromArgb(110, _color), 1);
            _pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            _pen3 = new Pen(Color.FromArgb(90, _color), _width + 4);
        }

        public bool HitTest(Point point)
        {
            if (_dataModel == null || _settings.Start.IsEmpty)
            {
                return false;
            }
            _hoverIndex = -1;
            // X of the earlier of the two points on screen.
            float left = System.Math.Min(_dataModel.ToPoint(_settings.Start).X, _dataModel.ToPoint(_settings.End).X);
            // Levels count as hit anywhere from the earlier point's X (less the tolerance) to the
            // right, with no right limit.
            if (point.X >= left - MarkerSize)
            {
                for (int i = 0; i < _settings.Levels.Length; i++)
                {
                    // The first level within MarkerSize px vertically wins and is remembered in
                    // _hoverIndex.
                    if (System.Math.Abs(_dataModel.PriceToY(LevelPrice(_settings.Levels[i])) - point.Y) <= MarkerSize)
                    {
                        _hoverIndex = i;
                        return true;
                    }
                }
            }
            // With no level hit, the segment of the move itself is tested.
            return ChartDefaults.DistanceToSegment(point, _dataModel.ToPoint(_settings.Start), _dataModel.ToPoint(_settings.End)) <= MarkerSize;
        }

        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            PricePoint point = _dataModel.ToPricePoint(e.Location);
            if (_creating)
            {
                // First press: both points are set to the press, so the move has zero size until
                // the mouse moves.
                if (_pointCount == 0)
                {
                    _settings.Start = point;
                    _settings.End = point;
                    _pointCount = 1;
                    _dragStart = e.Location;
                }
                else
                {
                    _settings.End = point;
                    _creating = false;
                    _userCreation = false;
                }
                return true;
            }
            // Grabs the start if near it, else the end, else -1 to move the whole figure.
            _selectedIndex = _dataModel.IsNear(_settings.Start, e.Location) ? 0 : (_dataModel.IsNear(_settings.End, e.Location) ? 1 : -1);
            _dragStart = e.Location;
            _dragging = true;
            return true;
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (_creating)
            {
                if (_pointCount > 0)
                {
                    _settings.End = _dataModel.ToPricePoint(e.Location);
                }
                return;
            }
            if (!_dragging)
            {
                return;
            }
            if (_selectedIndex == 0)
            {
                _settings.Start = _dataModel.ToPricePoint(e.Location);
            }
            else if (_selectedIndex == 1)
            {
                _settings.End = _dataModel.ToPricePoint(e.Location);
            }
            else
            {
                // Shifts both points by the step since the last move, then resets the reference so
                // each step is applied once.
                _settings.Start = _dataModel.Shift(_settings.Start, _dragStart, e.Location);
                _settings.End = _dataModel.Shift(_settings.End, _dragStart, e.Location);
                _dragStart = e.Location;
            }
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (_creating)
            {
                // A release beyond MarkerSize px from the press in X or Y finishes a dragged
                // figure; otherwise a second click is awaited.
                if (_pointCount > 0 && (System.Math.Abs(e.X - _dragStart.X) > MarkerSize || System.Math.Abs(e.Y - _dragStart.Y) > MarkerSize))
                {
                    _settings.End = _dataModel.ToPricePoint(e.Location);
                    _creating = false;
                    _userCreation = false;
                }
                return;
            }
            _dragging = false;
            _selectedIndex = -1;
        }

        /// <summary>The move, and a line at every level from the end of the move to the right edge, with its percent and price.</summary>
        public void Paint(Graphics g, Rectangle plot)
        {
            if (_dataModel == null || _settings.Start.IsEmpty)
            {
                return;
            }
            if (_pen == null || _color != _settings.GetLineColor() || _width != _settings.GetLineWidth() || _style != _settings.GetLineStyle())
            {
                UpdatePens();
            }
            // Stores this paint's geometry in fields before drawing.
            _bounds = plot;
            _startPoint = _settings.Start;
            _endPoint = _settings.End;
            PointF a = _dataModel.ToPoint(_startPoint);
            PointF b = _dataModel.ToPoint(_endPoint);
            // The int cast truncates a fractional bar position, so 12.8 becomes 12.
            _firstIndex = (int)_dataModel.XToIndex(a.X);
            _lastIndex = (int)_dataModel.XToIndex(b.X);
            _startPrice = _startPoint.Price;
            _endPrice = _endPoint.Price;
            // A selected figure draws the move with the wide translucent pen instead of the dashed
            // one.
            g.DrawLine(_selected ? _pen3 : _pen2, a, b);
            // Levels start at the later point's X, so they extend to the right of the move.
            float left = System.Math.Max(a.X, b.X);
            using (SolidBrush text = new SolidBrush(_color))
            {
                for (int i = 0; i < _settings.Levels.Length; i++)
                {
                    double price = LevelPrice(_settings.Levels[i]);
                    float y = _dataModel.PriceToY(price);
                    g.DrawLine(_pen, left, y, plot.Right, y);
                    // The label format "0.#" prints 161.8 as "161.8" and 100 as "100", followed by
                    // the formatted price in parentheses.
                    _valueText = _settings.Levels[i].ToString("0.#") + "% (" + _dataModel.FormatValue(price) + ")";
                    g.DrawString(_valueText, ChartDefaults.LabelFont, text, left + 2, y - ChartDefaults.LabelFont.Height);
                }
            }
            if (_selected || _creating)
            {
                _dataModel.PaintHandles(g, _color, _startPoint, _endPoint);
            }
        }
    }
}
