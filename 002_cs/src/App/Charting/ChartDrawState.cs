namespace App.Charting
{
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// The drawing tools of a chart: which tool is armed (the next click in a pane starts a drawing with it),
    /// and the drawing object each tool makes (itemBounds: tool id to object type).
    /// </summary>
    internal class ChartDrawState
    {
        private ChartControl chartControl;
        private System.Collections.Hashtable itemStates;
        private System.Collections.Hashtable itemBounds;
        private System.Drawing.Color lineColor;
        private System.Drawing.Pen linePen;
        private bool isDrawing;
        private System.Drawing.Point lastPoint;
        /// <summary>Id of the regression channel (put over the bars in view, not drawn with the mouse).</summary>
        internal static readonly string RegressionTool = StringDecryptor.DecryptString014();
        /// <summary>The tools beyond the eight of the chart menu.</summary>
        internal static readonly string[] ExtraTools = new string[] { StringDecryptor.DecryptString009(), StringDecryptor.DecryptString010(), StringDecryptor.DecryptString011(), StringDecryptor.DecryptString012(), StringDecryptor.DecryptString013(), StringDecryptor.DecryptString014() };
        private static readonly System.Collections.Hashtable toolTypes = CreateToolTypes();
        private static System.Collections.Hashtable CreateToolTypes()
        {
            System.Collections.Hashtable types = new System.Collections.Hashtable();
            types[StringDecryptor.DecryptString228()] = typeof(ChartLineElement);
            types[StringDecryptor.DecryptString230()] = typeof(ChannelIndicator);
            types[StringDecryptor.DecryptString231()] = typeof(PolylineIndicator);
            types[StringDecryptor.DecryptString232()] = typeof(ChartDrawingElement);
            types[StringDecryptor.DecryptString233()] = typeof(ChartShapeElement);
            types[StringDecryptor.DecryptString234()] = typeof(ChartSeriesView);
            types[StringDecryptor.DecryptString235()] = typeof(ArrowRenderer);
            types[StringDecryptor.DecryptString236()] = typeof(AxisRenderer);
            types[StringDecryptor.DecryptString009()] = typeof(SeriesRenderer);
            types[StringDecryptor.DecryptString010()] = typeof(TrendRenderer);
            types[StringDecryptor.DecryptString011()] = typeof(OverlayRenderer);
            types[StringDecryptor.DecryptString012()] = typeof(ShapeRenderer);
            types[StringDecryptor.DecryptString013()] = typeof(LineSeries2);
            types[StringDecryptor.DecryptString014()] = typeof(ChartItemCollection);
            return types;
        }
        internal ChartDrawState(ChartControl control)
        {
            chartControl = control;
            itemStates = new System.Collections.Hashtable();
            itemBounds = toolTypes;
            lineColor = System.Drawing.Color.Gray;
            linePen = new System.Drawing.Pen(lineColor);
        }
        /// <summary>The command is a drawing tool.</summary>
        internal static bool IsTool(string command)
        {
            return command != null && toolTypes.ContainsKey(command);
        }
        /// <summary>The armed tool (null: none).</summary>
        internal string ActiveTool
        {
            get
            {
                foreach (System.Collections.DictionaryEntry entry in itemStates)
                {
                    if ((bool)entry.Value)
                    {
                        return (string)entry.Key;
                    }
                }
                return null;
            }
        }
        internal void Arm(string toolId)
        {
            itemStates.Clear();
            if (IsTool(toolId))
            {
                itemStates[toolId] = true;
            }
        }
        internal void Disarm()
        {
            itemStates.Clear();
            isDrawing = false;
        }
        /// <summary>A new drawing object of a tool, in the pane (not yet placed).</summary>
        internal static IInteractiveWidget CreateWidget(string toolId)
        {
            System.Type type = toolTypes[toolId] as System.Type;
            if (type == null || !typeof(IInteractiveWidget).IsAssignableFrom(type))
            {
                return null;
            }
            return (IInteractiveWidget)System.Activator.CreateInstance(type, true);
        }
        /// <summary>Starts a drawing with the armed tool in a pane: the object is added to the pane, waiting for its points.</summary>
        internal IInteractiveWidget CreateWidget(ChartHost host)
        {
            string tool = ActiveTool;
            IInteractiveWidget widget = tool != null ? CreateWidget(tool) : null;
            if (widget == null)
            {
                return null;
            }
            SettingsBase settings = widget.Settings as SettingsBase;
            if (settings != null)
            {
                settings.Key = tool;
            }
            host.Model.AddInteractive(widget);
            BeginCreation(widget);
            isDrawing = true;
            return widget;
        }
        private static void BeginCreation(IInteractiveWidget widget)
        {
            if (widget is ChartLineElement) ((ChartLineElement)widget).BeginCreation();
            else if (widget is ChannelIndicator) ((ChannelIndicator)widget).BeginCreation();
            else if (widget is PolylineIndicator) ((PolylineIndicator)widget).BeginCreation();
            else if (widget is ChartDrawingElement) ((ChartDrawingElement)widget).BeginCreation();
            else if (widget is ChartShapeElement) ((ChartShapeElement)widget).BeginCreation();
            else if (widget is ChartSeriesView) ((ChartSeriesView)widget).BeginCreation();
            else if (widget is ArrowRenderer) ((ArrowRenderer)widget).BeginCreation();
            else if (widget is AxisRenderer) ((AxisRenderer)widget).BeginCreation();
            else if (widget is SeriesRenderer) ((SeriesRenderer)widget).BeginCreation();
            else if (widget is TrendRenderer) ((TrendRenderer)widget).BeginCreation();
            else if (widget is OverlayRenderer) ((OverlayRenderer)widget).BeginCreation();
            else if (widget is ShapeRenderer) ((ShapeRenderer)widget).BeginCreation();
            else if (widget is LineSeries2) ((LineSeries2)widget).BeginCreation();
        }
        /// <summary>The tool id of a drawing (from its type).</summary>
        internal static string GetToolId(object widget)
        {
            foreach (System.Collections.DictionaryEntry entry in toolTypes)
            {
                if ((System.Type)entry.Value == widget.GetType())
                {
                    return (string)entry.Key;
                }
            }
            return null;
        }
        /// <summary>The mouse position while a drawing is made (for the rubber line of the time axis).</summary>
        internal System.Drawing.Point LastPoint
        {
            get { return lastPoint; }
            set { lastPoint = value; }
        }
        internal bool IsDrawing
        {
            get { return isDrawing; }
        }
    }
}
