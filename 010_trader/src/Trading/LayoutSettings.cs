/*
 * Holds a table layout's display settings: a layout mode, a row-clipping mode, a per-cell row
 * count, and colours and fonts as opaque cloneable objects. Each pair of attributed methods maps
 * one field to a serialization key, with 1 on the getter and 2 on the setter. The method names do
 * not match the fields they touch, so go by key and field rather than by name. Clone deep-copies
 * the colour and font objects.
 */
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
			// Starts at -1, the default mode per the field's comment; the other ints start at 0
			// and colours and fonts at null.
			hideRow = -1;
		}

        public object Clone()
        {
            LayoutSettings dup = new LayoutSettings();
            dup.layoutMode = layoutMode;
            dup.hideRow = hideRow;
            dup.maxRowsInCell = maxRowsInCell;
            // Null colours or fonts stay null in the copy; non-null ones are cloned so the copy
            // never shares them.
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
    

        /// <summary>
        /// qp001 reads and writes layoutMode.
        /// </summary>
        [XmlValueCoverter("qp001", typeof(int), 1)]
        public int MainPeriod() { return layoutMode; }
        [XmlValueCoverter("qp001", typeof(int), 2)]
        public void MainPeriod(int value) { layoutMode = value; }
        /// <summary>
        /// qp002 reads and writes hideRow.
        /// </summary>
        [XmlValueCoverter("qp002", typeof(int), 1)]
        public int BasePeriod() { return hideRow; }
        [XmlValueCoverter("qp002", typeof(int), 2)]
        public void BasePeriod(int value) { hideRow = value; }
        /// <summary>
        /// qp003 reads and writes maxRowsInCell.
        /// </summary>
        [XmlValueCoverter("qp003", typeof(int), 1)]
        public int BarCount() { return maxRowsInCell; }
        [XmlValueCoverter("qp003", typeof(int), 2)]
        public void BarCount(int value) { maxRowsInCell = value; }
        /// <summary>
        /// qp004 reads and writes the colours object.
        /// </summary>
        [ObjectConverter("qp004", 1)]
        public ICloneable QuoteTableSettings() { return colors; }
        [ObjectConverter("qp004", 2)]
        public void QuoteTableSettings(ICloneable value) { colors = value; }
        /// <summary>
        /// qp005 reads and writes the fonts object.
        /// </summary>
        [ObjectConverter("qp005", 1)]
        public ICloneable BarTableSettings() { return fonts; }
        [ObjectConverter("qp005", 2)]
        public void BarTableSettings(ICloneable value) { fonts = value; }
    }
}
