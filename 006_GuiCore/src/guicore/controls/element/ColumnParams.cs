/*
 * Holds the display and behaviour settings of one table column: name, sorting, filtering,
 * dragging, sizing limits, visibility, total row and alignments, plus an optional comparer. Both
 * constructors pass through the long one, which assigns every field except IsChecker, so the field
 * initializers never survive construction. IsChecker stays false unless the overload with
 * isChecker is used.
 */
namespace guicore.controls.element
{
    using System.Drawing;

    public class ColumnParams
    {
        public bool IsUpdatable;
        public bool IsDragStarter;
        public bool IsFixedSize;
        public bool IsChecker;
        public int Width;
        public bool Hidden;
        public ColumnTotalType TotalType;
        public string TotalText;
        public string Name = "";
        public bool IsSortable = true;
        public bool IsFilterable = true;
        public int MinWidth = 30;
        public int MaxWidth = 200;
        /// <summary>
        /// Visible and Hidden are separate flags, each set from its own argument.
        /// </summary>
        public bool Visible = true;
        public ContentAlignment HeaderAlignment = ContentAlignment.MiddleCenter;
        public ContentAlignment CellAlignment = ContentAlignment.MiddleCenter;
        public ContentAlignment TotalAlignment = ContentAlignment.MiddleLeft;
        public IExtendedComparer Comparer;

        /// <summary>
        /// Values are stored as given. Nothing keeps Width between MinWidth and MaxWidth or
        /// MinWidth below MaxWidth, and comparer may be null.
        /// </summary>
        public ColumnParams(string name, bool isUpdatable, bool isSortable, bool isFilterable, bool isDragStarter, bool isFixedSize, int width, int minWidth, int maxWidth, bool visible, bool hidden, ColumnTotalType totalType, string totalText, ContentAlignment headerAlignment, ContentAlignment cellAlignment, ContentAlignment totalAlignment, IExtendedComparer comparer)
        {
            this.Name = name;
            this.IsUpdatable = isUpdatable;
            this.IsSortable = isSortable;
            this.IsFilterable = isFilterable;
            this.IsDragStarter = isDragStarter;
            this.IsFixedSize = isFixedSize;
            this.Width = width;
            this.MinWidth = minWidth;
            this.MaxWidth = maxWidth;
            this.Visible = visible;
            this.Hidden = hidden;
            this.TotalType = totalType;
            this.TotalText = totalText;
            this.HeaderAlignment = headerAlignment;
            this.CellAlignment = cellAlignment;
            this.TotalAlignment = totalAlignment;
            this.Comparer = comparer;
        }

        /// <summary>
        /// Chains to the main constructor first, then sets IsChecker, the only field that
        /// constructor leaves at its default.
        /// </summary>
        public ColumnParams(string name, bool isUpdatable, bool isSortable, bool isFilterable, bool isDragStarter, bool isFixedSize, int width, int minWidth, int maxWidth, bool visible, bool hidden, ColumnTotalType totalType, string totalText, ContentAlignment headerAlignment, ContentAlignment cellAlignment, ContentAlignment totalAlignment, IExtendedComparer comparer, bool isChecker) : this(name, isUpdatable, isSortable, isFilterable, isDragStarter, isFixedSize, width, minWidth, maxWidth, visible, hidden, totalType, totalText, headerAlignment, cellAlignment, totalAlignment, comparer)
        {
            this.IsChecker = isChecker;
        }
    }
}
