namespace App.Charting
{
    using core;
    using core.data;
    using guicore.tools;
    using System.Collections.Generic;
    using utils.options;
    internal class ChartDataModel
    {
        private ChartHost chartHost;
        private ScaleCalculator scaleCalculator;
        private bool isLoaded;
        private bool isDirty;
        private bool autoScale;
        private string[] seriesNames;
        private ChartPanel chartPanel;
        private System.Collections.Generic.List<IWidget> widgets;
        private System.Collections.Generic.List<IInteractiveWidget> interactiveWidgets;
        private const double Epsilon = 1E-07;
    }
}
