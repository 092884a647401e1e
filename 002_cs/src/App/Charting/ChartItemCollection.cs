/*
 * A linear regression channel over one series. Calculate fits a straight line to the valid closes
 * between the settings' start and end times and measures their spread. Paint draws the fitted line
 * and parallel lines above and below it. Bar indexes come from the model's panel and values from
 * the SeriesDataWrapper, so both the data and the DataModel must be set before anything is drawn.
 * Pens are held per level in lists parallel to _levels and rebuilt lazily from Paint.
 */
using interfaces;
using System.Collections.Generic;
using System.Drawing;
using controls.settings;
using utils.settings;
using System.Windows.Forms;
using controls;

namespace App.Charting
{
    internal class ChartItemCollection : IWidget, IPlaceable, IPaintable
    {
        /// <summary>
        /// Limits how many levels Paint draws, and sets the initial capacity of the per-level
        /// lists.
        /// </summary>
        internal const int MaxItems = 5;
        SeriesDataWrapper _seriesData;
        /// <summary>
        /// These lists run parallel to _levels: entry i of each belongs to _levels[i].
        /// </summary>
        List<Color> _colors;
        List<int> _widths;
        List<int> _lineStyles;
        List<Pen> _lines;
        List<Pen> _linesMini;

        #region Private Handlers
        float _lineMax;

        List<IWidget> _children;

        #endregion
        static IWidget _cursorItem = null;
        internal static string DefaultTitle = "msgDramaticScaleChannel_";
        bool _hasRuler;
        bool _drawLines;
        ChartDataModel _dataModel;
        bool _showLabels;
        List<int> _levels;
        bool _dragging;
        bool _userCreation;
        Pen _dashPen;
        SeriesSettings _settings;
        bool _visible = true;

        /// <summary>
        /// A linear regression channel over the closes of a series, from the settings' start to end time
        /// (the bars in view when it was made): the regression line and lines at 1 and 2 standard deviations.
        /// </summary>
        internal ChartItemCollection(SeriesDataWrapper data)
        {
            _seriesData = data;
            _settings = new SeriesSettings();
            _settings.SetLineColor(Color.SteelBlue);
            _settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString014()));
            _colors = new List<Color>(MaxItems);
            _widths = new List<int>(MaxItems);
            _lineStyles = new List<int>(MaxItems);
            _lines = new List<Pen>(MaxItems);
            _linesMini = new List<Pen>(MaxItems);
            _children = new List<IWidget>(1);
            // Level 0 is the fitted line. ±1 and ±2 are lines offset by that many times half of
            // Deviations standard deviations, and the order matters only because the pens are
            // indexed alongside.
            _levels = new List<int>(new int[] { 0, 1, -1, 2, -2 });
            _drawLines = true;
            _showLabels = true;
            _dashPen = new Pen(Color.SteelBlue);
            _dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }

        #region Public Properties
        public string Caption
        {
            get { return _settings.GetName(); }
        }

        public interfaces.IDataCacheAccessProvider DataProvider
        {
            get { return _seriesData; }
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

        internal SeriesSettings Settings
        {
            get { return _settings; }
            // Null is ignored. Clearing _lines makes its count differ from _levels, so the next
            // Paint rebuilds the pens for the new settings.
            set
            {
                if (value != null)
                {
                    _settings = value;
                    _lines.Clear();
                }
            }
        }

        /// <summary>Sets the bars of the channel: the bars in view.</summary>
        internal void SetRange(System.DateTime start, System.DateTime end)
        {
            _settings.StartTime = start;
            _settings.EndTime = end;
            _userCreation = true;
        }

        public override string ToString()
        {
            return _seriesData.ToString();
        }
        #endregion

        /// <summary>Regression of the closes on the bar index: slope, intercept and standard deviation.</summary>
        internal bool Calculate(out int from, out int to, out double slope, out double intercept, out double deviation)
        {
            // Outputs are cleared first, so every false return leaves zeros and -1 indexes.
            slope = intercept = deviation = 0;
            from = to = -1;
            if (_seriesData == null || _dataModel == null)
            {
                return false;
            }
            System.DateTime start = _settings.StartTime;
            System.DateTime end = _settings.EndTime;
            // Ceiling and floor keep only whole bars inside the time range; panel positions 3.4
            // and 9.7 give bars 4 to 9, which are then clamped to the series.
            from = (int)System.Math.Ceiling(_dataModel.Panel.TimeToIndex(start));
            to = (int)System.Math.Floor(_dataModel.Panel.TimeToIndex(end));
            from = System.Math.Max(0, from);
            to = System.Math.Min(_seriesData.SeriesLength - 1, to);
            // OHLC data is read at the close column; other data types use column 0.
            int close = _seriesData.DataType == interfaces.DataType.OHLC ? ChartPainter.BarCloseIndex : 0;
            double n = 0, sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = from; i <= to; i++)
            {
                double y = _seriesData.GetSeriesValue(i, close);
                // Invalid values are skipped, so n counts only the bars actually fitted.
                if (!ChartPainter.IsValue(y))
                {
                    continue;
                }
                n++;
                sx += i;
                sy += y;
                sxx += (double)i * i;
                sxy += i * y;
            }
            // At least two valid bars at distinct indexes are needed, or the denominator below is
            // zero.
            if (n < 2 || n * sxx - sx * sx == 0)
            {
                return false;
            }
            // Least squares on (index, close). Example: closes 10, 12 and 14 at bars 0 to 2 give n
            // = 3, sx = 3, sy = 36, sxx = 5 and sxy = 40. That yields slope (120 - 108) / (15 - 9)
            // = 2 and intercept (36 - 6) / 3 = 10.
            slope = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            intercept = (sy - slope * sx) / n;
            double sum = 0;
            for (int i = from; i <= to; i++)
            {
                double y = _seriesData.GetSeriesValue(i, close);
                if (ChartPainter.IsValue(y))
                {
                    double d = y - (intercept + slope * i);
                    sum += d * d;
                }
            }
            // Population standard deviation of the residuals, dividing by n rather than n - 1,
            // over the same valid bars.
            deviation = System.Math.Sqrt(sum / n);
            return true;
        }

        /// <summary>The channel does not change the scale of its pane.</summary>
        public bool GetMinMax(int from, int count, out double min, out double max)
        {
            min = double.NaN;
            max = double.NaN;
            return false;
        }

        private void UpdatePens()
        {
            _lines.Clear();
            _linesMini.Clear();
            _colors.Clear();
            _widths.Clear();
            _lineStyles.Clear();
            foreach (int level in _levels)
            {
                // Outer lines fade with distance. With a draw color alpha of 255, levels ±1 get
                // alpha 195 and ±2 get 135, and the alpha never drops below 60.
                Color color = level == 0 ? _settings.DrawColor : Color.FromArgb(System.Math.Max(60, _settings.DrawColor.A - 60 * System.Math.Abs(level)), _settings.GetLineColor());
                _colors.Add(color);
                _widths.Add(_settings.GetLineWidth());
                // Only the fitted line uses the settings' line style; the outer lines use a fixed
                // option.
                _lineStyles.Add(level == 0 ? _settings.GetLineStyle() : OptionLists.OptionOne);
                Pen pen = new Pen(color, _settings.GetLineWidth());
                OptionLists.SetPenStyle(pen, _lineStyles[_lineStyles.Count - 1]);
                _lines.Add(pen);
                _linesMini.Add(new Pen(color, 1));
            }
            // Remembers the width the pens were built with, so Paint can spot a width change.
            _lineMax = _settings.GetLineWidth();
        }

        public void Paint(Graphics g, Rectangle plot)
        {
            int from;
            int to;
            double slope;
            double intercept;
            double deviation;
            if (!Calculate(out from, out to, out slope, out intercept, out deviation))
            {
                return;
            }
            if (_lines.Count != _levels.Count || _lineMax != _settings.GetLineWidth())
            {
                UpdatePens();
            }
            // Channel ends are at the first and last bar of the fitted range.
            float x1 = _dataModel.IndexToX(from);
            float x2 = _dataModel.IndexToX(to);
            for (int i = 0; i < _levels.Count && i < MaxItems; i++)
            {
                // Example: with a deviation of 1.5 and Deviations of 2, level -2 sits 3 below the
                // fitted line.
                double offset = _levels[i] * deviation * _settings.Deviations / 2;
                float y1 = _dataModel.PriceToY(intercept + slope * from + offset);
                float y2 = _dataModel.PriceToY(intercept + slope * to + offset);
                if (_drawLines)
                {
                    g.DrawLine(_lines[i], x1, y1, x2, y2);
                }
                if (_showLabels && _levels[i] == 0)
                {
                    // Dashed projection of the fitted line to the plot's right edge. Pixels are
                    // converted to bars through BarDistance, floored at 1. Example: to = 100, x2 =
                    // 500, right edge 600 and BarDistance 5 end at the price of bar 120.
                    g.DrawLine(_dashPen, x2, y2, plot.Right, _dataModel.PriceToY(intercept + slope * (to + (plot.Right - x2) / System.Math.Max(1, _dataModel.Panel.BarDistance))));
                }
            }
            _hasRuler = true;
        }
    }
}
