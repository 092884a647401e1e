/*
 * ChartLayerSettings holds one chart pane's height, chart type, scale range, autoscale and
 * inversion flags and its item settings. Each value is reachable twice: through a Get/Set method
 * pair tagged with converter attributes under a short key, and through an internal property over
 * the same field. IndicatorEntry pairs an indicator's id and caption with its data-cache provider
 * and the widget that draws it.
 */
using System;
using System.Drawing;
using utils.settings;
using controls.settings;

namespace App.Charting
{
    [ClassConverter("LayerSettings", typeof(ChartLayerSettings))]
    internal class ChartLayerSettings : System.ICloneable
    {
        private int height;
        private string[] graphAdditionalNames;
        private double scaleMax;
        private double scaleMin;
        private int chartType;
        /// <summary>
        /// New instances start with a black border, light grey text and autoscaling on.
        /// </summary>
        private Color borderColor = Color.Black;
        private bool autoScale = true;
        private Color textColor = Color.LightGray;
        private bool inverted;
        private bool graphPriceMoveThrottleFlag;
        private System.ICloneable[] items;
        /// <summary>
        /// Each getter and setter pair carries the same key and value type, one tagged GET_METHOD
        /// and the other SET_METHOD. Only the getter is marked hidden.
        /// </summary>
        [HiddenProperty]
        [XmlValueCoverter("lsw", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetPaneHeight()
        {
            return height;
        }

        [XmlValueCoverter("lsw", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneHeight(int value)
        {
            height = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsds", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetPaneChartType()
        {
            return chartType;
        }

        [XmlValueCoverter("lsds", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneChartType(int value)
        {
            chartType = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsmin", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetPaneMin()
        {
            return scaleMin;
        }

        [XmlValueCoverter("lsmin", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneMin(double value)
        {
            scaleMin = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsmax", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetPaneMax()
        {
            return scaleMax;
        }

        [XmlValueCoverter("lsmax", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneMax(double value)
        {
            scaleMax = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsauto", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
        public bool GetPaneAutoScale()
        {
            return autoScale;
        }

        [XmlValueCoverter("lsauto", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneAutoScale(bool value)
        {
            autoScale = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("lsinv", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
        public bool GetPaneInverted()
        {
            return inverted;
        }

        [XmlValueCoverter("lsinv", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneInverted(bool value)
        {
            inverted = value;
        }

        [HiddenProperty]
        [ObjectArrayConverter("lsitems", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
        public ICloneable[] GetPaneItems()
        {
            // The array is returned and stored as is, so callers share it with this object.
            return items;
        }

        [ObjectArrayConverter("lsitems", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetPaneItems(ICloneable[] value)
        {
            items = value;
        }

        /// <summary>
        /// These properties read and write the same fields as the attributed methods, so a change
        /// made through one is seen through the other.
        /// </summary>
        internal int Height
        {
            get { return height; }
            set { height = value; }
        }

        internal int ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        internal double ScaleMin
        {
            get { return scaleMin; }
            set { scaleMin = value; }
        }

        internal double ScaleMax
        {
            get { return scaleMax; }
            set { scaleMax = value; }
        }

        internal bool AutoScale
        {
            get { return autoScale; }
            set { autoScale = value; }
        }

        internal bool Inverted
        {
            get { return inverted; }
            set { inverted = value; }
        }

        internal System.ICloneable[] Items
        {
            get { return items; }
            set { items = value; }
        }

        public ChartLayerSettings() { }
        public object Clone()
        {
            // MemberwiseClone copies every field, so the items array is shared between the clone
            // and the original. Only a non-empty graphAdditionalNames gets a new array; a null or
            // empty one stays shared.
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
        /// <summary>
        /// indicatorToRemove becomes the owner widget; the other three arguments fill the id,
        /// caption and provider.
        /// </summary>
        public IndicatorEntry(string indicatorId, string indicatorDescription, interfaces.IDataCacheAccessProvider indicator, IWidget indicatorToRemove)
        {
            instance = indicatorId;
            caption = indicatorDescription;
            indicatorOwner = indicator;
            owner = indicatorToRemove;
            // hasOwner becomes true only for a ChartPainter. Any other widget is stored but never
            // returned.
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
            // Returns null unless the stored widget is a ChartPainter.
            get { return hasOwner ? owner : null; }
        }
    }
}
