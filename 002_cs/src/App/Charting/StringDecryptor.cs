namespace App.Charting
{
    /// <summary>
    /// The chart plug-in's string table. Its encrypted text is lost; the ids, keys and formats below are
    /// supplied as plain literals (labels are answered in English by PluginHost).
    /// </summary>
    internal static partial class StringDecryptor
    {
        // label: 30 minutes (LabelKeys)
        internal static string DecryptString001()
        {
            return "Period30Min";
        }
        // action: open a chart for OpenChartArgs (label: Chart)
        internal static string DecryptString002()
        {
            return "open_chart";
        }
        // action: GetPanelArgs, the chart plug-in makes its panels
        internal static string DecryptString003()
        {
            return "get_panel";
        }
        // action: ShowPanelArgs (menu items of the chart plug-in)
        internal static string DecryptString004()
        {
            return "show_panel";
        }
        // label: Bars and start date... (chart menu, ChartPanel button)
        internal static string DecryptString005()
        {
            return "ChartBarsAndDate";
        }
        // label: Chart settings...
        internal static string DecryptString006()
        {
            return "ChartSettings";
        }
        // label: Reset zoom (ChartPanel button)
        internal static string DecryptString007()
        {
            return "ChartResetZoom";
        }
        // label: Reload data (ChartPanel button)
        internal static string DecryptString008()
        {
            return "ChartReload";
        }
        // label: Vertical line
        internal static string DecryptString009()
        {
            return "ToolVerticalLine";
        }
        // label: Measure
        internal static string DecryptString010()
        {
            return "ToolMeasure";
        }
        // label: Rectangle
        internal static string DecryptString011()
        {
            return "ToolRectangle";
        }
        // label: Ellipse
        internal static string DecryptString012()
        {
            return "ToolEllipse";
        }
        // label: Triangle
        internal static string DecryptString013()
        {
            return "ToolTriangle";
        }
        // label: Regression channel
        internal static string DecryptString014()
        {
            return "ToolRegression";
        }
        // label: Page left
        internal static string DecryptString015()
        {
            return "ChartPageLeft";
        }
        // label: Page right
        internal static string DecryptString016()
        {
            return "ChartPageRight";
        }
        // label: Scroll to first bar
        internal static string DecryptString017()
        {
            return "ChartScrollStart";
        }
        // label: Classic
        internal static string DecryptString018()
        {
            return "StyleClassic";
        }
        // label: Night
        internal static string DecryptString019()
        {
            return "StyleNight";
        }
        // label: Ocean
        internal static string DecryptString020()
        {
            return "StyleOcean";
        }
        // label: Sand
        internal static string DecryptString021()
        {
            return "StyleSand";
        }
        // action: AskMenuArgs, the chart plug-in adds its main menu items
        internal static string DecryptString022()
        {
            return "get_menu";
        }
        // main window panel action the chart turns off (006 ControlActionMap)
        internal static string DecryptString025()
        {
            return "panel.printPreview";
        }
        // main window panel action the chart turns off
        internal static string DecryptString026()
        {
            return "panel.exportExcel";
        }
        // main window panel action the chart turns off
        internal static string DecryptString027()
        {
            return "panel.copy";
        }
        // main window panel action the chart turns off
        internal static string DecryptString043()
        {
            return "panel.find";
        }
        // main window panel action the chart turns off
        internal static string DecryptString044()
        {
            return "panel.filter";
        }
        // main window panel action the chart turns off
        internal static string DecryptString045()
        {
            return "panel.screenshotMail";
        }
        // main window panel action the chart turns off
        internal static string DecryptString046()
        {
            return "panel.settings";
        }
        // the main window print action (off for the chart, which prints itself); label of the chart menu print item
        internal static string DecryptString047()
        {
            return "panel.print";
        }
        // panel id of the chart window; label "Chart"
        internal static string DecryptString048()
        {
            return "ChartPanel";
        }
        // separator in the properties form title
        internal static string DecryptString049()
        {
            return ", ";
        }
        // label: Properties... (menu item tag)
        internal static string DecryptString050()
        {
            return "ChartProperties";
        }
        // export menu item the chart window leaves out (006)
        internal static string DecryptString051()
        {
            return "menu.panelExport.print";
        }
        // export menu item the chart window leaves out
        internal static string DecryptString052()
        {
            return "menu.panelExport.printPreview";
        }
        // export menu item the chart window leaves out
        internal static string DecryptString053()
        {
            return "menu.panelExport.printSetup";
        }
        // export menu item the chart window leaves out
        internal static string DecryptString054()
        {
            return "menu.panelExport.excel";
        }
        // panel id of the indicator tree panel; label "Indicators"
        internal static string DecryptString063()
        {
            return "IndicatorsPanel";
        }
        // label: Apply
        internal static string DecryptString064()
        {
            return "Apply";
        }
        // label: No extension
        internal static string DecryptString067()
        {
            return "ExtendNone";
        }
        // label: Extend right
        internal static string DecryptString068()
        {
            return "ExtendRight";
        }
        // label: Extend both sides
        internal static string DecryptString069()
        {
            return "ExtendBoth";
        }
        // label: Solid
        internal static string DecryptString070()
        {
            return "LineSolid";
        }
        // label: Dash
        internal static string DecryptString071()
        {
            return "LineDash";
        }
        // label: Dot
        internal static string DecryptString072()
        {
            return "LineDot";
        }
        // label: Dash dot
        internal static string DecryptString073()
        {
            return "LineDashDot";
        }
        // label: Dash dot dot
        internal static string DecryptString074()
        {
            return "LineDashDotDot";
        }
        // label: Ticks
        internal static string DecryptString075()
        {
            return "LineTicks";
        }
        // label: Wave
        internal static string DecryptString076()
        {
            return "LineWave";
        }
        // label: Dots
        internal static string DecryptString077()
        {
            return "LineDots";
        }
        // font family of chart labels
        internal static string DecryptString104()
        {
            return "Tahoma";
        }
        // label: Font...
        internal static string DecryptString106()
        {
            return "ChartFont";
        }
        // label: Colour...
        internal static string DecryptString107()
        {
            return "ChartColor";
        }
        // label: Transparency
        internal static string DecryptString108()
        {
            return "ChartTransparency";
        }
        // label: Position
        internal static string DecryptString109()
        {
            return "ChartPosition";
        }
        // label: Hide with the chart window
        internal static string DecryptString110()
        {
            return "ChartAutoHide";
        }
        // label: Back into the chart window
        internal static string DecryptString111()
        {
            return "ChartRestore";
        }
        // label: Floating chart
        internal static string DecryptString112()
        {
            return "ChartFloating";
        }
        // ChartControl.ToString()
        internal static string DecryptString196()
        {
            return "ChartControl";
        }
        // label: Scroll to last bar
        internal static string DecryptString215()
        {
            return "ChartScrollEnd";
        }
        // label: Grid
        internal static string DecryptString216()
        {
            return "ChartGrid";
        }
        // label: Indicators
        internal static string DecryptString217()
        {
            return "ChartIndicators";
        }
        // label: Crosshair
        internal static string DecryptString218()
        {
            return "ChartCrosshair";
        }
        // label: Volume
        internal static string DecryptString219()
        {
            return "ChartVolume";
        }
        // label: Chart type
        internal static string DecryptString220()
        {
            return "ChartType";
        }
        // label: Bars
        internal static string DecryptString221()
        {
            return "ChartTypeBars";
        }
        // label: Candles
        internal static string DecryptString222()
        {
            return "ChartTypeCandles";
        }
        // label: Line
        internal static string DecryptString223()
        {
            return "ChartTypeLine";
        }
        // label: Area
        internal static string DecryptString224()
        {
            return "ChartTypeArea";
        }
        // label: Dots
        internal static string DecryptString225()
        {
            return "ChartTypeDots";
        }
        // label: Steps
        internal static string DecryptString226()
        {
            return "ChartTypeSteps";
        }
        // label: Drawing tools
        internal static string DecryptString227()
        {
            return "ChartDrawingTools";
        }
        // label: Trend line
        internal static string DecryptString228()
        {
            return "ToolTrendLine";
        }
        // label: Delete
        internal static string DecryptString229()
        {
            return "ChartDelete";
        }
        // label: Channel
        internal static string DecryptString230()
        {
            return "ToolChannel";
        }
        // label: Polyline
        internal static string DecryptString231()
        {
            return "ToolPolyline";
        }
        // label: Fibonacci retracement
        internal static string DecryptString232()
        {
            return "ToolFiboRetracement";
        }
        // label: Fibonacci extension
        internal static string DecryptString233()
        {
            return "ToolFiboExtension";
        }
        // label: Text
        internal static string DecryptString234()
        {
            return "ToolText";
        }
        // label: Marker
        internal static string DecryptString235()
        {
            return "ToolMarker";
        }
        // label: Horizontal line
        internal static string DecryptString236()
        {
            return "ToolHorizontalLine";
        }
        // label: Delete all drawings
        internal static string DecryptString237()
        {
            return "ChartDeleteAll";
        }
        // label: Chart window
        internal static string DecryptString238()
        {
            return "ChartWindow";
        }
        // label: Period
        internal static string DecryptString239()
        {
            return "ChartPeriod";
        }
        // label: Move pane up
        internal static string DecryptString240()
        {
            return "PaneMoveUp";
        }
        // label: Move pane down
        internal static string DecryptString241()
        {
            return "PaneMoveDown";
        }
        // label: Remove pane
        internal static string DecryptString242()
        {
            return "PaneRemove";
        }
        // label: Colour...
        internal static string DecryptString244()
        {
            return "ObjectColor";
        }
        // label: Delete
        internal static string DecryptString245()
        {
            return "ObjectDelete";
        }
        // label: 1 minute
        internal static string DecryptString250()
        {
            return "Period1Min";
        }
        // label: 5 minutes
        internal static string DecryptString251()
        {
            return "Period5Min";
        }
        // label: Zoom in
        internal static string DecryptString304()
        {
            return "ChartZoomIn";
        }
        // label: Zoom out
        internal static string DecryptString305()
        {
            return "ChartZoomOut";
        }
        // label: Auto scroll
        internal static string DecryptString306()
        {
            return "ChartAutoScroll";
        }
        // label: 15 minutes
        internal static string DecryptString307()
        {
            return "Period15Min";
        }
        // label: 1 hour
        internal static string DecryptString308()
        {
            return "Period1Hour";
        }
        // label: 4 hours
        internal static string DecryptString309()
        {
            return "Period4Hours";
        }
        // label: 1 day
        internal static string DecryptString310()
        {
            return "Period1Day";
        }
        // label: 1 week
        internal static string DecryptString311()
        {
            return "Period1Week";
        }
        // font family of texts
        internal static string DecryptString330()
        {
            return "Arial";
        }
        // label: Bars to show
        internal static string DecryptString344()
        {
            return "ChartBarsTitle";
        }
        // label: Number of bars
        internal static string DecryptString345()
        {
            return "ChartBarsCount";
        }
        // label: From date
        internal static string DecryptString346()
        {
            return "ChartStartDate";
        }
        // label: OK
        internal static string DecryptString347()
        {
            return "OK";
        }
        // label: Cancel
        internal static string DecryptString348()
        {
            return "Cancel";
        }
        // end of PricePoint.ToString()
        internal static string DecryptString351()
        {
            return ")";
        }
        // name of the field of the settings editor's wrapper that holds the settings object
        internal static string DecryptString365()
        {
            return "settings";
        }
        // separator in the settings dialog title
        internal static string DecryptString371()
        {
            return " - ";
        }
        // label: Settings
        internal static string DecryptString372()
        {
            return "ChartSettingsTitle";
        }
        // middle of PricePoint.ToString()
        internal static string DecryptString377()
        {
            return " (";
        }
        // date format of PricePoint.ToString()
        internal static string DecryptString378()
        {
            return "yyyy-MM-dd HH:mm:ss";
        }
        // label: Border width
        internal static string DecryptString384()
        {
            return "ObjectBorderWidth";
        }
        // label: Instrument
        internal static string DecryptString414()
        {
            return "ChartInstrument";
        }
        // label: Close
        internal static string DecryptString415()
        {
            return "ChartClose";
        }
        // start of the properties form title
        internal static string DecryptString418()
        {
            return "Properties: ";
        }
        // label: Lock
        internal static string DecryptString460()
        {
            return "ObjectLock";
        }
        // label: Settings...
        internal static string DecryptString461()
        {
            return "ObjectSettings";
        }
        // label: Bring to front
        internal static string DecryptString464()
        {
            return "ObjectToFront";
        }
        // label: Hide
        internal static string DecryptString465()
        {
            return "ObjectHide";
        }
        // label: Line width
        internal static string DecryptString466()
        {
            return "ObjectLineWidth";
        }
        // label: 3
        internal static string DecryptString467()
        {
            return "Width3";
        }
        // label: 1
        internal static string DecryptString468()
        {
            return "Width1";
        }
        // label: 2
        internal static string DecryptString469()
        {
            return "Width2";
        }
        // label: 4
        internal static string DecryptString470()
        {
            return "Width4";
        }
        // label: 5
        internal static string DecryptString473()
        {
            return "Width5";
        }
        // label: Auto scale
        internal static string DecryptString483()
        {
            return "ScaleAuto";
        }
        // label: Fit to visible bars
        internal static string DecryptString484()
        {
            return "ScaleFit";
        }
        // label: Invert scale
        internal static string DecryptString485()
        {
            return "ScaleInvert";
        }
        // label: Data box
        internal static string DecryptString486()
        {
            return "ScaleInfoBox";
        }
        // label: Scale on the left
        internal static string DecryptString487()
        {
            return "ScaleLeft";
        }
        // label: Scale on the right
        internal static string DecryptString488()
        {
            return "ScaleRight";
        }
        // label: Last price label
        internal static string DecryptString489()
        {
            return "ScaleLastPrice";
        }
        // label: Stretch scale
        internal static string DecryptString490()
        {
            return "ScaleExpand";
        }
        // label: Compress scale
        internal static string DecryptString491()
        {
            return "ScaleShrink";
        }
        // label: Reset scale
        internal static string DecryptString492()
        {
            return "ScaleReset";
        }
        // label: High and low lines
        internal static string DecryptString493()
        {
            return "ScaleHighLow";
        }
        // label: Copy price
        internal static string DecryptString494()
        {
            return "ScaleCopyPrice";
        }
        // label: Loading...
        internal static string DecryptString548()
        {
            return "ChartLoading";
        }
    }
}
