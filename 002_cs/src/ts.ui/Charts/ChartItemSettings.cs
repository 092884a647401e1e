namespace App.Charting
{
    using System;
    using utils.settings;
    [ClassConverterAttribute("ics", typeof(ChartItemSettings))]
    internal class ChartItemSettings : System.ICloneable
    {
        private string name;
        private string type;
        private System.ICloneable settings;
        private System.ICloneable visualSettings;
        private double minValue;
        private double maxValue;
        private ChartItemSettings[] children;
        private int panelIndex;
        public object Clone()
        {
            ChartItemSettings copy = (ChartItemSettings)MemberwiseClone();
            System.ICloneable clonedSettings = (System.ICloneable)settings.Clone();
            copy.settings = clonedSettings;
            System.ICloneable clonedVisualSettings = (System.ICloneable)visualSettings.Clone();
            copy.visualSettings = clonedVisualSettings;
            if (children != null && children.Length > 0)
            {
                ChartItemSettings[] clonedChildren = new ChartItemSettings[children.Length];
                for (int i = 0; i < children.Length; i++)
                {
                    clonedChildren[i] = (ChartItemSettings)children[i].Clone();
                }
                copy.children = clonedChildren;
            }
            return copy;
        }
    }
}
