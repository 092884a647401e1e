using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using core;
using guicore.interfaces;
using interfaces;
using Panels;
using utils.resources;

namespace App.Charting
{
    /// <summary>
    /// What the chart plug-in answers on the program's bus: its English texts, its pictures, its actions
    /// (open a chart for an instrument, make its panels when a workspace is loaded or a menu asks, its main menu
    /// items) and its settings classes.
    /// </summary>
    internal partial class PluginHost
    {
        private const string Locale = "en";

        /// <summary>The plug-in's texts (its string table is lost; the labels are English).</summary>
        private static readonly Dictionary<string, string> Labels = new Dictionary<string, string>
        {
            { "Period30Min", "30 minutes" },
            { "open_chart", "Chart" },
            { "ChartBarsAndDate", "Bars and start date..." },
            { "ChartSettings", "Chart settings..." },
            { "ChartResetZoom", "Reset zoom" },
            { "ChartReload", "Reload data" },
            { "ToolVerticalLine", "Vertical line" },
            { "ToolMeasure", "Measure" },
            { "ToolRectangle", "Rectangle" },
            { "ToolEllipse", "Ellipse" },
            { "ToolTriangle", "Triangle" },
            { "ToolRegression", "Regression channel" },
            { "ChartPageLeft", "Page left" },
            { "ChartPageRight", "Page right" },
            { "ChartScrollStart", "Scroll to first bar" },
            { "StyleClassic", "Classic" },
            { "StyleNight", "Night" },
            { "StyleOcean", "Ocean" },
            { "StyleSand", "Sand" },
            { "ChartProperties", "Properties..." },
            { "Apply", "Apply" },
            { "ExtendNone", "No extension" },
            { "ExtendRight", "Extend right" },
            { "ExtendBoth", "Extend both sides" },
            { "LineSolid", "Solid" },
            { "LineDash", "Dash" },
            { "LineDot", "Dot" },
            { "LineDashDot", "Dash dot" },
            { "LineDashDotDot", "Dash dot dot" },
            { "LineTicks", "Ticks" },
            { "LineWave", "Wave" },
            { "LineDots", "Dots" },
            { "ChartFont", "Font..." },
            { "ChartColor", "Colour..." },
            { "ChartTransparency", "Transparency" },
            { "ChartPosition", "Position" },
            { "ChartAutoHide", "Hide with the chart window" },
            { "ChartRestore", "Back into the chart window" },
            { "ChartClose", "Close" },
            { "ChartFloating", "Floating chart" },
            { "ChartScrollEnd", "Scroll to last bar" },
            { "ChartGrid", "Grid" },
            { "ChartIndicators", "Indicators" },
            { "ChartCrosshair", "Crosshair" },
            { "ChartVolume", "Volume" },
            { "ChartType", "Chart type" },
            { "ChartTypeBars", "Bars" },
            { "ChartTypeCandles", "Candles" },
            { "ChartTypeLine", "Line" },
            { "ChartTypeArea", "Area" },
            { "ChartTypeDots", "Dots" },
            { "ChartTypeSteps", "Steps" },
            { "ChartDrawingTools", "Drawing tools" },
            { "ToolTrendLine", "Trend line" },
            { "ChartDelete", "Delete" },
            { "ToolChannel", "Channel" },
            { "ToolPolyline", "Polyline" },
            { "ToolFiboRetracement", "Fibonacci retracement" },
            { "ToolFiboExtension", "Fibonacci extension" },
            { "ToolText", "Text" },
            { "ToolMarker", "Marker" },
            { "ToolHorizontalLine", "Horizontal line" },
            { "ChartDeleteAll", "Delete all drawings" },
            { "ChartWindow", "Chart window" },
            { "ChartPeriod", "Period" },
            { "PaneMoveUp", "Move pane up" },
            { "PaneMoveDown", "Move pane down" },
            { "PaneRemove", "Remove pane" },
            { "ObjectColor", "Colour..." },
            { "ObjectDelete", "Delete" },
            { "Period1Min", "1 minute" },
            { "Period5Min", "5 minutes" },
            { "ChartZoomIn", "Zoom in" },
            { "ChartZoomOut", "Zoom out" },
            { "ChartAutoScroll", "Auto scroll" },
            { "Period15Min", "15 minutes" },
            { "Period1Hour", "1 hour" },
            { "Period4Hours", "4 hours" },
            { "Period1Day", "1 day" },
            { "Period1Week", "1 week" },
            { "ChartBarsTitle", "Bars to show" },
            { "ChartBarsCount", "Number of bars" },
            { "ChartStartDate", "From date" },
            { "OK", "OK" },
            { "Cancel", "Cancel" },
            { "ChartSettingsTitle", "Settings" },
            { "ObjectBorderWidth", "Border width" },
            { "ChartInstrument", "Instrument" },
            { "ObjectLock", "Lock" },
            { "ObjectSettings", "Settings..." },
            { "ObjectToFront", "Bring to front" },
            { "ObjectHide", "Hide" },
            { "ObjectLineWidth", "Line width" },
            { "Width3", "3" },
            { "Width1", "1" },
            { "Width2", "2" },
            { "Width4", "4" },
            { "Width5", "5" },
            { "ScaleAuto", "Auto scale" },
            { "ScaleFit", "Fit to visible bars" },
            { "ScaleInvert", "Invert scale" },
            { "ScaleInfoBox", "Data box" },
            { "ScaleLeft", "Scale on the left" },
            { "ScaleRight", "Scale on the right" },
            { "ScaleLastPrice", "Last price label" },
            { "ScaleExpand", "Stretch scale" },
            { "ScaleShrink", "Compress scale" },
            { "ScaleReset", "Reset scale" },
            { "ScaleHighLow", "High and low lines" },
            { "ScaleCopyPrice", "Copy price" },
            { "ChartLoading", "Loading..." },
            { "ChartPanel", "Chart" },
            { "IndicatorsPanel", "Indicators" },
            { "panel.print", "Print..." },
            { "ToolName", "Name" },
            { "ToolCategory", "Drawing" },
            { "ToolColor", "Colour" },
            { "ToolLineWidth", "Line width" },
            { "LineStyle", "Line style" },
            { "ToolOpacity", "Opacity, %" },
            { "ToolVisible", "Visible" },
            { "TrendExtend", "Extension" },
            { "FiboLevels", "Levels, %" },
            { "TextText", "Text" },
            { "TextFont", "Font" },
            { "TextBorder", "Border width" },
            { "TextAlign", "Alignment" },
            { "MarkerImage", "Arrow" },
            { "LevelPrice", "Price" },
            { "ToolFillColor", "Fill colour" },
            { "RegressionWidth", "Width in standard deviations" },
            { "ChartStyleCategory", "Chart" },
            { "ChartFontColor", "Text colour" },
            { "ChartBackColor", "Background colour" },
            { "ChartGridColor", "Grid colour" },
            { "ChartGridWidth", "Grid width" },
            { "ChartTimeCursor", "Crosshair" },
            { "ChartOrderLines", "Order lines" },
            { "ChartColorsCategory", "Bars" },
            { "ChartUpColor", "Rising bar colour" },
            { "ChartDownColor", "Falling bar colour" },
            { "ChartLineColor", "Line colour" },
            { "ChartCrossColor", "Crosshair colour" },
            { "ChartLineWidth", "Line width" },
            { "ChartAntiAlias", "Smooth lines" },
            { "SeriesCategory", "Line" },
            { "SeriesColor", "Colour" },
            { "SeriesWidth", "Width" },
            { "SeriesVisible", "Visible" },
            { "CHART_SETTINGS_VISUAL", "Visual" },
            { "avls", "Trend line" },
            { "apfs", "Channel" },
            { "swls", "Polyline" },
            { "fas", "Fibonacci retracement" },
            { "fprs", "Fibonacci extension" },
            { "txxs", "Text" },
            { "smbxs", "Marker" },
            { "lhs", "Horizontal line" },
            { "lvs", "Vertical line" },
            { "mcts", "Measure" },
            { "rs", "Rectangle" },
            { "es", "Ellipse" },
            { "trs", "Triangle" },
            { "rels", "Regression channel" },
            { "chsv", "Chart style" },
            { "isfs", "Chart colours" },
            { "ists_", "Indicator line" },
            { "ChartSettingsChart", "Chart" },
            { "ChartSettingsTemplates", "Templates" },
            { "ChartSettingsDrawings", "Drawings" },
            { "ChartNoData", "No data" },
            { "ChartAlerts", "Alerts" },
            { "ChartExportBars", "Save bars..." },
            { "ChartRangeBars", "Last bars" },
            { "ChartRangeToday", "Today" },
            { "ChartRangeAll", "All" },
            { "ChartRangeCustom", "From date" },
            { "ChartStyle", "Chart type" },
            { "ChartTemplate", "Style" },
            { "ChartPriceLabels", "Last price label" },
            { "ChartFileFilter", "Text files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*" },
        };

        /// <summary>The actions the plug-in answers.</summary>
        private void Init()
        {
            _functionNames = new string[] { StringDecryptor.DecryptString002(), StringDecryptor.DecryptString003(), StringDecryptor.DecryptString022() };
        }

        #region Strings

        internal string[] AvailableLocales
        {
            get { return new string[] { Locale }; }
        }

        internal string[] AvailableLocalizableValue(string locale)
        {
            return new List<string>(Labels.Keys).ToArray();
        }

        /// <summary>The text of an id (formatted with the arguments); null for an id the plug-in does not know.</summary>
        internal string AvailableLocalizableValue(string stringId, string locale, object[] args)
        {
            string text;
            if (stringId == null || !Labels.TryGetValue(stringId, out text))
            {
                return null;
            }
            if (args != null && args.Length > 0)
            {
                try
                {
                    return string.Format(text, args);
                }
                catch (FormatException)
                {
                }
            }
            return text;
        }

        #endregion

        #region Resources

        /// <summary>Ids that have a picture: the chart window (icon), the open-chart item and the chart toolbar buttons.</summary>
        internal string[] AvailableValueResources
        {
            get
            {
                return new string[] { StringDecryptor.DecryptString048(), StringDecryptor.DecryptString063(), StringDecryptor.DecryptString002(), StringDecryptor.DecryptString304(), StringDecryptor.DecryptString305(), StringDecryptor.DecryptString306(), StringDecryptor.DecryptString216(), StringDecryptor.DecryptString006(), StringDecryptor.DecryptString047(), StringDecryptor.DecryptString005(), StringDecryptor.DecryptString007(), StringDecryptor.DecryptString008() };
            }
        }

        /// <summary>
        /// The picture of an id: an Icon for the panels (ApplicationPanel takes its icon so), an Image for the rest.
        /// The plug-in's art is gone; the pictures are drawn here, 16 by 16 pixels.
        /// </summary>
        internal object GetValueResource(string stringId)
        {
            if (stringId == null || Array.IndexOf(AvailableValueResources, stringId) < 0)
            {
                return null;
            }
            object resource;
            if (!_flags.TryGetValue(stringId, out resource))
            {
                Bitmap image = DrawImage(stringId);
                if (stringId == StringDecryptor.DecryptString048() || stringId == StringDecryptor.DecryptString063())
                {
                    resource = _iconConverter.ConvertFrom(ToIconBytes(image));
                    image.Dispose();
                }
                else
                {
                    resource = image;
                }
                _flags[stringId] = resource;
            }
            return resource;
        }

        /// <summary>A 16 by 16 picture for an id.</summary>
        private static Bitmap DrawImage(string id)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            using (Pen pen = new Pen(Color.FromArgb(40, 60, 90), 1.5f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                if (id == StringDecryptor.DecryptString304() || id == StringDecryptor.DecryptString305())
                {
                    g.DrawEllipse(pen, 1, 1, 9, 9);
                    g.DrawLine(pen, 9, 9, 14, 14);
                    g.DrawLine(pen, 3.5f, 5.5f, 8.5f, 5.5f);
                    if (id == StringDecryptor.DecryptString304())
                    {
                        g.DrawLine(pen, 6, 3, 6, 8);
                    }
                }
                else if (id == StringDecryptor.DecryptString306())
                {
                    g.DrawLine(pen, 1, 8, 11, 8);
                    g.DrawLine(pen, 7, 4, 11, 8);
                    g.DrawLine(pen, 7, 12, 11, 8);
                    g.DrawLine(pen, 14, 2, 14, 14);
                }
                else if (id == StringDecryptor.DecryptString216())
                {
                    for (int i = 1; i < 16; i += 5)
                    {
                        g.DrawLine(pen, i, 1, i, 14);
                        g.DrawLine(pen, 1, i, 14, i);
                    }
                }
                else if (id == StringDecryptor.DecryptString006())
                {
                    g.DrawEllipse(pen, 4, 4, 8, 8);
                    for (int i = 0; i < 8; i++)
                    {
                        double angle = i * Math.PI / 4;
                        g.DrawLine(pen, 8 + (float)(4 * Math.Cos(angle)), 8 + (float)(4 * Math.Sin(angle)), 8 + (float)(7 * Math.Cos(angle)), 8 + (float)(7 * Math.Sin(angle)));
                    }
                }
                else if (id == StringDecryptor.DecryptString047())
                {
                    g.DrawRectangle(pen, 1, 6, 14, 6);
                    g.DrawRectangle(pen, 4, 1, 8, 5);
                    g.DrawRectangle(pen, 4, 10, 8, 5);
                }
                else if (id == StringDecryptor.DecryptString005())
                {
                    g.DrawLine(pen, 1, 8, 14, 8);
                    g.DrawLine(pen, 1, 8, 4, 5);
                    g.DrawLine(pen, 1, 8, 4, 11);
                    g.DrawLine(pen, 14, 8, 11, 5);
                    g.DrawLine(pen, 14, 8, 11, 11);
                }
                else if (id == StringDecryptor.DecryptString007())
                {
                    g.DrawRectangle(pen, 2, 2, 11, 11);
                    g.DrawLine(pen, 5, 8, 10, 8);
                }
                else if (id == StringDecryptor.DecryptString008())
                {
                    g.DrawArc(pen, 2, 2, 11, 11, 30, 290);
                    g.DrawLine(pen, 13, 3, 13, 7);
                    g.DrawLine(pen, 13, 7, 9, 7);
                }
                else if (id == StringDecryptor.DecryptString063())
                {
                    g.DrawLine(pen, 1, 12, 5, 6);
                    g.DrawLine(pen, 5, 6, 9, 9);
                    g.DrawLine(pen, 9, 9, 14, 2);
                    using (Pen second = new Pen(Color.OrangeRed, 1.5f))
                    {
                        g.DrawLine(second, 1, 9, 14, 9);
                    }
                }
                else
                {
                    // a chart: two candles and a line
                    g.FillRectangle(Brushes.SeaGreen, 3, 5, 4, 7);
                    g.DrawLine(Pens.SeaGreen, 5, 2, 5, 14);
                    g.FillRectangle(Brushes.IndianRed, 10, 3, 4, 6);
                    g.DrawLine(Pens.IndianRed, 12, 1, 12, 11);
                }
            }
            return image;
        }

        /// <summary>The bytes of an .ico file (one 32-bit image) of a picture.</summary>
        private static byte[] ToIconBytes(Bitmap image)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                int size = image.Width;
                int maskRow = ((size + 31) / 32) * 4;
                int dataSize = 40 + size * size * 4 + maskRow * size;
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write((byte)size);
                writer.Write((byte)size);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(dataSize);
                writer.Write(22);
                writer.Write(40);
                writer.Write(size);
                writer.Write(size * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(size * size * 4 + maskRow * size);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                for (int y = size - 1; y >= 0; y--)
                {
                    for (int x = 0; x < size; x++)
                    {
                        Color pixel = image.GetPixel(x, y);
                        writer.Write(pixel.B);
                        writer.Write(pixel.G);
                        writer.Write(pixel.R);
                        writer.Write(pixel.A);
                    }
                }
                writer.Write(new byte[maskRow * size]);
                writer.Flush();
                return stream.ToArray();
            }
        }

        #endregion

        #region Enabled states

        internal string[] AvailableValueEnabled
        {
            get { return new string[] { StringDecryptor.DecryptString002() }; }
        }

        /// <summary>Opening a chart is possible once the plug-in has its data access.</summary>
        internal BoolState GetValueEnabled(string stringId)
        {
            if (stringId == StringDecryptor.DecryptString002())
            {
                return _dcaControl != null ? BoolState.True : BoolState.False;
            }
            return BoolState.Undefined;
        }

        #endregion

        #region Actions

        internal string[] AvailableValueActions
        {
            get { return _functionNames; }
        }

        /// <summary>
        /// open_chart (OpenChartArgs): a new chart window of the instrument in the workspace.
        /// get_panel (GetPanelArgs): the chart window or the indicator panel, for a workspace being loaded or a menu.
        /// get_menu (AskMenuArgs): the main menu items "Chart" and "Indicators".
        /// </summary>
        internal ActionResult ValueOverride(string actionId, EventArgs args)
        {
            if (actionId == StringDecryptor.DecryptString002())
            {
                OpenChartArgs chartArgs = args as OpenChartArgs;
                OpenChart(chartArgs != null ? chartArgs.Instrument : null);
                return new ActionResult(true);
            }
            if (actionId == StringDecryptor.DecryptString003())
            {
                GetPanelArgs panelArgs = args as GetPanelArgs;
                if (panelArgs != null && _dcaControl != null)
                {
                    if (panelArgs.PanelId == StringDecryptor.DecryptString048())
                    {
                        panelArgs.Panel = new ChartApplicationPanel(_dcaControl, panelArgs.NewPanelCreated);
                        return new ActionResult(true);
                    }
                    if (panelArgs.PanelId == StringDecryptor.DecryptString063())
                    {
                        panelArgs.Panel = new TreeViewPanel(_dcaControl, panelArgs.NewPanelCreated);
                        return new ActionResult(true);
                    }
                }
                return ActionResult.Unprocessed;
            }
            if (actionId == StringDecryptor.DecryptString022())
            {
                AskMenuArgs menuArgs = args as AskMenuArgs;
                if (menuArgs != null && menuArgs.MenuGroup == MenuGroup.MainMenu)
                {
                    menuArgs.Items.Add(new UICommand(StringDecryptor.DecryptString004(), new ShowPanelArgs(StringDecryptor.DecryptString048()), _plugin, StringDecryptor.DecryptString048(), GetValueResource(StringDecryptor.DecryptString002()), 300));
                    menuArgs.Items.Add(new UICommand(StringDecryptor.DecryptString004(), new ShowPanelArgs(StringDecryptor.DecryptString063()), _plugin, StringDecryptor.DecryptString063(), 301));
                }
                return ActionResult.Unprocessed;
            }
            return ActionResult.Unprocessed;
        }

        /// <summary>A new chart window in the workspace, showing the instrument (none: an empty chart).</summary>
        internal ChartApplicationPanel OpenChart(core.data.Instrument instrument)
        {
            ChartApplicationPanel panel = new ChartApplicationPanel(_dcaControl, true);
            string symbol = instrument != null ? instrument.Name : string.Empty;
            if (_source != null)
            {
                _source.AddPanel(panel, null, ApplicationPanelInitFlags.None);
            }
            else
            {
                panel.Show();
            }
            if (symbol.Length > 0 && panel.Symbol != symbol)
            {
                panel.changeSymbol(symbol, false);
            }
            return panel;
        }

        #endregion

        #region Plug-in

        internal string AvailableValueDescription
        {
            get { return Labels[StringDecryptor.DecryptString048()]; }
        }

        internal int Priority
        {
            get { return 0; }
        }

        internal IWorkSpace Source
        {
            get { return _source; }
        }

        internal SessionSettings SessionSettings
        {
            get { return _sessionSettings; }
        }

        internal IDataCacheAccessControl ControlPoint
        {
            get { return _dcaControl; }
        }

        /// <summary>The plug-in gets the data access and the main window; the chart's hot keys join the program's.</summary>
        internal bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            _dcaControl = controlPoint;
            _source = workSpace;
            _sessionSettings = controlPoint != null ? controlPoint.Settings : null;
            _applicationObject = HotKeys.Instance;
            HotKeys.Instance.Localize(_sessionSettings != null ? _sessionSettings.Locale : Locale);
            return true;
        }

        /// <summary>The settings classes of the charts (for the settings serializer): every class of the plug-in with a class converter.</summary>
        internal Type[] AvailableValueTypes
        {
            get
            {
                List<Type> types = new List<Type>();
                foreach (Type type in typeof(PluginHost).Assembly.GetTypes())
                {
                    if (type.GetCustomAttributes(typeof(utils.settings.ClassConverterAttribute), false).Length > 0)
                    {
                        types.Add(type);
                    }
                }
                return types.ToArray();
            }
        }

        /// <summary>The program closes: the pictures are freed.</summary>
        internal void Finish()
        {
            foreach (object resource in _flags.Values)
            {
                IDisposable disposable = resource as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            _flags.Clear();
            _dcaControl = null;
            _source = null;
        }

        #endregion
    }
}
