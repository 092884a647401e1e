/*
 * Defines a delegate type taking an untyped object sender, a ReportTableItem row and an int
 * clickedCol.
 */
namespace ReportEvents
{
    internal delegate void RowClickHandler(object sender, ReportTableItem row, int clickedCol);
}
