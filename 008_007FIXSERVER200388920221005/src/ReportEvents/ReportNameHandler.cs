/*
 * Defines a delegate type whose handlers receive the LayoutTable sender and a report name string.
 */
using guicore.controls.element;

namespace ReportEvents
{
    internal delegate void ReportNameHandler(LayoutTable sender, string reportName);
}
