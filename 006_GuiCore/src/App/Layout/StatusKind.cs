/*
 * Wraps a numeric state code and turns it into a localized display name through ToString.
 */
namespace App.Layout
{
    using App.Forms;
    using guicore.controls.element;
    using guicore.dataview;
    using core.data;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using utils.resources;

    internal class StatusKind
    {
        /// <summary>
        /// These are the state codes; the value 5 has no constant.
        /// </summary>
        internal const int StateNone = 0;
        internal const int StateActive = 1;
        internal const int StatePending = 2;
        internal const int StateFailed = 3;
        internal const int StateClosed = 4;
        internal const int StateCancelled = 6;
        internal const int StateSuspended = 7;
        internal const int StateRejected = 8;
        internal const int StateArchived = 9;
        internal const int StateDeleted = 10;
        private bool isExpanded;
        private bool isSelected;
        private ITableItem item;
        private List<ITableItem> items;
        private object tag;
        private List<object> tags;
        /// <summary>
        /// kind starts at -1, but the only constructor overwrites it with the given type.
        /// </summary>
        private int kind = -1;
        private int index = -1;
        private BaseDataCache dataCache;

        /// <summary>
        /// There is no range check: any int is stored, and only ToString interprets it.
        /// </summary>
        internal StatusKind(int type)
        {
            this.kind = type;
        }

        /// <summary>
        /// Codes 0 to 4 and 6 to 9 each map to their own text. Any other code, including 5,
        /// StateDeleted's 10 and negative values, falls through to the LoadText100 text. For
        /// example, StatusKind(10).ToString() returns the same text as StatusKind(42).
        /// </summary>
        public override string ToString()
        {
            switch (this.kind)
            {
                case 0:
                    return StringTable.LoadText091();

                case 1:
                    return StringTable.LoadText092();

                case 2:
                    return StringTable.LoadText093();

                case 3:
                    return StringTable.LoadText094();

                case 4:
                    return StringTable.LoadText095();

                case 6:
                    return StringTable.LoadText096();

                case 7:
                    return StringTable.LoadText097();

                case 8:
                    return StringTable.LoadText098();

                case 9:
                    return StringTable.LoadText099();
            }
            return StringTable.LoadText100();
        }
    }
}
