using System;

using utils.settings;

using guicore.controls.element;

using core.data;
using core.utils;


namespace Trading
{
    [ClassConverter("qp", typeof(LayoutSettings))]
    class LayoutSettings : ICloneable
	{
        int						layoutMode;
        // режим обрезания строк // -1 - default
        int						hideRow;
        // кол-во строк в ячейке 0 - одна
        int						maxRowsInCell;
        ICloneable				colors;
        ICloneable				fonts;
        //


        public LayoutSettings()
		{
			hideRow = -1;
		}

        public object Clone()
        {
            LayoutSettings dup = new LayoutSettings();
            dup.layoutMode = layoutMode;
            dup.hideRow = hideRow;
            dup.maxRowsInCell = maxRowsInCell;
            if (colors != null)
            {
                dup.colors = (ICloneable)colors.Clone();
            }
            if (fonts != null)
            {
                dup.fonts = (ICloneable)fonts.Clone();
            }
            return dup;
        }
    
    }
}
