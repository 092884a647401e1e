using System;
using System.Drawing;
using utils.settings;
using controls.settings;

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
        [HiddenProperty]
        [XmlValueCoverter("lsw", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetPaneHeight()
        {
            return width;
        }

        [XmlValueCoverter("lsw", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneHeight(int value)
        {
            width = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsds", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetPaneChartType()
        {
            return graphPriceDs;
        }

        [XmlValueCoverter("lsds", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneChartType(int value)
        {
            graphPriceDs = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsmin", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetPaneMin()
        {
            return graphPriceSi;
        }

        [XmlValueCoverter("lsmin", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneMin(double value)
        {
            graphPriceSi = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsmax", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetPaneMax()
        {
            return graphAnalysisSi;
        }

        [XmlValueCoverter("lsmax", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneMax(double value)
        {
            graphAnalysisSi = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsauto", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
        public bool GetPaneAutoScale()
        {
            return axisVisible;
        }

        [XmlValueCoverter("lsauto", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneAutoScale(bool value)
        {
            axisVisible = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsinv", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
        public bool GetPaneInverted()
        {
            return graphDisableLine;
        }

        [XmlValueCoverter("lsinv", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneInverted(bool value)
        {
            graphDisableLine = value;
        }

        [HiddenProperty]
        [ObjectArrayConverter("lsitems", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
        public ICloneable[] GetPaneItems()
        {
            return graphSeries;
        }

        [ObjectArrayConverter("lsitems", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneItems(ICloneable[] value)
        {
            graphSeries = value;
        }

        internal int Height
        {
            get { return width; }
            set { width = value; }
        }

        internal int ChartType
        {
            get { return graphPriceDs; }
            set { graphPriceDs = value; }
        }

        internal double ScaleMin
        {
            get { return graphPriceSi; }
            set { graphPriceSi = value; }
        }

        internal double ScaleMax
        {
            get { return graphAnalysisSi; }
            set { graphAnalysisSi = value; }
        }

        internal bool AutoScale
        {
            get { return axisVisible; }
            set { axisVisible = value; }
        }

        internal bool Inverted
        {
            get { return graphDisableLine; }
            set { graphDisableLine = value; }
        }

        internal System.ICloneable[] Items
        {
            get { return graphSeries; }
            set { graphSeries = value; }
        }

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
        /// <summary>Name of the indicator as the indicator plug-ins know it.</summary>
        internal string Id
        {
            get { return instance; }
        }
        internal string Caption
        {
            get { return caption; }
        }
        internal interfaces.IDataCacheAccessProvider Indicator
        {
            get { return indicatorOwner; }
        }
        /// <summary>The series that draws the indicator (removed with it).</summary>
        internal IWidget Owner
        {
            get { return hasOwner ? owner : null; }
        }
    }
}
