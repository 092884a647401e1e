/*
 * Describes one chart item by name, type, panel index and value range, together with its settings,
 * its visual settings and any child items, so that the chart's contents can be stored and rebuilt.
 * Each field has a Get/Set method pair with a converter attribute that names it by a short key in
 * the stored form, and the getters are also marked HiddenProperty. Internal properties give code
 * the same fields. Clone copies an item deeply: the settings objects and the children are cloned,
 * not shared.
 */
namespace App.Charting
{
    using System;
    using controls.settings;
    using utils.settings;
    [ClassConverterAttribute("ics", typeof(ChartItemSettings))]
    internal class ChartItemSettings : System.ICloneable
    {
        private string name;
        private string type;
        private System.ICloneable settings;
        private System.ICloneable visualSettings;
        /// <summary>
        /// The value range has no internal property. Only GetItemMin/GetItemMax and
        /// SetItemMin/SetItemMax reach it.
        /// </summary>
        private double minValue;
        private double maxValue;
        private ChartItemSettings[] children;
        private int panelIndex;
        /// <summary>
        /// Type strings for the two kinds of item. SetItemType stores any string without checking
        /// it against these.
        /// </summary>
        internal const string IndicatorType = "indicator";
        internal const string DrawingType = "drawing";

        [HiddenProperty]
        [XmlValueCoverter("icn", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
        public string GetItemName()
        {
            return name;
        }

        [XmlValueCoverter("icn", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemName(string value)
        {
            name = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("ict", typeof(string), XmlValueCoverterAttribute.GET_METHOD)]
        public string GetItemType()
        {
            return type;
        }

        [XmlValueCoverter("ict", typeof(string), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemType(string value)
        {
            type = value;
        }

        [HiddenProperty]
        [ObjectConverter("ics", XmlValueCoverterAttribute.GET_METHOD)]
        public ICloneable GetItemSettings()
        {
            return settings;
        }

        [ObjectConverter("ics", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemSettings(ICloneable value)
        {
            settings = value;
        }

        [HiddenProperty]
        [ObjectConverter("icv", XmlValueCoverterAttribute.GET_METHOD)]
        public ICloneable GetItemVisual()
        {
            return visualSettings;
        }

        [ObjectConverter("icv", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemVisual(ICloneable value)
        {
            visualSettings = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("icp", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetItemPanel()
        {
            return panelIndex;
        }

        [XmlValueCoverter("icp", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemPanel(int value)
        {
            panelIndex = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("icmin", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetItemMin()
        {
            return minValue;
        }

        [XmlValueCoverter("icmin", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemMin(double value)
        {
            minValue = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("icmax", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetItemMax()
        {
            return maxValue;
        }

        [XmlValueCoverter("icmax", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemMax(double value)
        {
            maxValue = value;
        }

        [HiddenProperty]
        [ObjectArrayConverter("icc", typeof(ICloneable), XmlValueCoverterAttribute.GET_METHOD)]
        public ICloneable[] GetItemChildren()
        {
            // Returns the typed array itself, since a ChartItemSettings[] is also an ICloneable[].
            return children;
        }

        [ObjectArrayConverter("icc", typeof(ICloneable), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetItemChildren(ICloneable[] value)
        {
            // Children arrive as a general array and are converted through ToItems.
            children = ToItems(value);
        }

        private static ChartItemSettings[] ToItems(ICloneable[] values)
        {
            if (values == null)
            {
                return null;
            }
            ChartItemSettings[] items = new ChartItemSettings[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // An element that is not a ChartItemSettings becomes null rather than failing, and
                // the array keeps its length: three values with one foreign object give three
                // slots, one of them null.
                items[i] = values[i] as ChartItemSettings;
            }
            return items;
        }

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal string Type
        {
            get { return type; }
            set { type = value; }
        }

        internal System.ICloneable Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        internal System.ICloneable VisualSettings
        {
            get { return visualSettings; }
            set { visualSettings = value; }
        }

        internal int PanelIndex
        {
            get { return panelIndex; }
            set { panelIndex = value; }
        }

        internal ChartItemSettings[] Children
        {
            get { return children; }
            set { children = value; }
        }

        public object Clone()
        {
            // MemberwiseClone copies name, type, panel index and range. The references it copies
            // are replaced below, so the copy shares no settings objects with its source.
            ChartItemSettings copy = (ChartItemSettings)MemberwiseClone();
            System.ICloneable clonedSettings = settings == null ? null : (System.ICloneable)settings.Clone();
            copy.settings = clonedSettings;
            System.ICloneable clonedVisualSettings = visualSettings == null ? null : (System.ICloneable)visualSettings.Clone();
            copy.visualSettings = clonedVisualSettings;
            // A null or empty children array is kept as it is, so an empty array stays shared
            // between the copy and its source.
            if (children != null && children.Length > 0)
            {
                ChartItemSettings[] clonedChildren = new ChartItemSettings[children.Length];
                for (int i = 0; i < children.Length; i++)
                {
                    // Each child is cloned in turn, so a whole tree of items is copied.
                    clonedChildren[i] = (ChartItemSettings)children[i].Clone();
                }
                copy.children = clonedChildren;
            }
            return copy;
        }
    }
}
