/*
 * Holds a chart window's layout fields and an array of cloneable items, and makes copies whose
 * items are separate clones rather than objects shared with the source.
 */
namespace App.Charting
{
    using System;
    using utils.settings;
    [ClassConverterAttribute("ChartWindowSettings", typeof(ChartWindowSettings))]
    internal class ChartWindowSettings : System.ICloneable
    {
        private int layoutMode;
        private double splitRatio;
        private int activeIndex;
        private System.ICloneable[] items;
        private bool isMaximized;
        private bool isLocked;
        public object Clone()
        {
            // MemberwiseClone copies the value fields but leaves the copy pointing at the same
            // items array; a null or empty array stays shared as is.
            ChartWindowSettings copy = (ChartWindowSettings)MemberwiseClone();
            if (items != null && items.Length > 0)
            {
                System.ICloneable[] clonedItems = new System.ICloneable[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    clonedItems[i] = (System.ICloneable)items[i].Clone();
                }
                copy.items = clonedItems;
            }
            return copy;
        }
    }
}
