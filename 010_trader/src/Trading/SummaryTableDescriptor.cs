using System.Drawing;

using guicore.controls.element;
using guicore.dataview;

using interfaces;

using utils.settings;

using core.data;
using core.utils;

namespace Trading
{
    class SummaryTableDescriptor : TableItemDescriptorAbstract
    {
        //
        protected override string[] GetGroupingKeys()
        {
            return new string[] { StringTable.GetText044() };
        }
        //
        internal SummaryTableDescriptor()
        {
            this.Columns.Add(new ColumnParams(StringTable.GetText034(), false, true, true, true, false, 
				75, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tNone,
                null,
                ContentAlignment.MiddleCenter,ContentAlignment.MiddleCenter,ContentAlignment.MiddleCenter,
                new InstrumentComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText035(), true, true, true, true, false, 
                35, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText037(), true, true, true, true, false, 
                55, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tNone,
                null,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText038(), true, true, true, true, false, 
                35, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText039(), true, true, true, true, false, 
                55, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tNone,
                null,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText040(), true, true, true, true, false, 
                35, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText041(), true, true, true, true, false, 
                90, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText042(), true, true, true, true, false, 
                75, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));
            this.Columns.Add(new ColumnParams(StringTable.GetText043(), true, true, true, true, false,  
                75, // ширина
				20, // мин ширина
				200, // макс ширина
				true, // автоподбор высоты строк
				false, // показывать тоталы
				ColumnTotalType.tSum,
                StringTable.GetText036(),
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleCenter,
                new DoubleComparer()));

            Reindex();
        }
    }
}
