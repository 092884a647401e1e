using System;
using System.Drawing;
using utils.settings;

namespace App.Charting
{
    [ClassConverter("LayerSettings", typeof(ChartLayerSettings))]
    internal class ChartLayerSettings : System.ICloneable
    {
        private int width;
        private string[] graphAdditionalNames;
        private double graphAnalysisSi;
        private double graphPriceSi;
        private int graphPriceDs;
        private Color borderColor = Color.Black;
        private bool axisVisible = true;
        private Color textColor = Color.LightGray;
        private bool graphDisableLine;
        private bool graphPriceMoveThrottleFlag;
        private System.ICloneable[] graphSeries;
        public ChartLayerSettings() { }
        public object Clone()
        {
            ChartLayerSettings s = (ChartLayerSettings)MemberwiseClone();
            if ((graphAdditionalNames != null) && (graphAdditionalNames.Length > 0))
            {
                string[] array = new string[graphAdditionalNames.Length];
                for (int i = 0; i < graphAdditionalNames.Length; i++)
                    array[i] = graphAdditionalNames[i];
                s.graphAdditionalNames = array;
            }
            return s;
        }
    }
    internal class IndicatorEntry
    {
        private bool hasOwner;//признак наличия хозяина у индикатора
        private IWidget owner;
        private interfaces.IDataCacheAccessProvider indicatorOwner;
        private string caption = string.Empty;
        private int symbolScaleDelta = 1;
        private string instance = string.Empty;
        public IndicatorEntry(string indicatorId, string indicatorDescription, interfaces.IDataCacheAccessProvider indicator, IWidget indicatorToRemove)
        {
            instance = indicatorId;
            caption = indicatorDescription;
            indicatorOwner = indicator;
            owner = indicatorToRemove;
            if (indicatorToRemove != null)
                hasOwner = indicatorToRemove is ChartPainter;
        }
    }
}
