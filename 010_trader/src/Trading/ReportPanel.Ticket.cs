using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using guicore.controls.element;

namespace Trading
{
    internal partial class ReportPanel
    {
        /// <summary>
        /// Shows a ticket (a report of name/value rows) in a new panel
        /// </summary>
        internal static ReportPanel ShowTicket(core.data.Report report, interfaces.IWorkSpace workSpace, interfaces.IDataCacheAccessControl controlPoint)
        {
            ReportPanel panel = new ReportPanel(report, workSpace, controlPoint);
            foreach (string[] row in report.FormattedData)
            {
                panel.layoutTable.AddItem(new TicketItem(row, controlPoint));
            }
            ColumnSettingsMap.ShowPanel(panel, workSpace);
            return panel;
        }

        /// <summary>
        /// Print the ticket
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            layoutTable.Print(VisName, null);
        }

        /// <summary>
        /// Save the ticket to a text file
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = VisName + ".txt";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                StringBuilder text = new StringBuilder();
                foreach (string[] row in report.FormattedData)
                {
                    text.AppendLine(string.Join("\t", row));
                }
                File.WriteAllText(dialog.FileName, text.ToString());
            }
        }

        /// <summary>
        /// Copy the ticket to the clipboard
        /// </summary>
        private void OnCopyClick(object sender, EventArgs e)
        {
            layoutTable.ExportToClipBoard();
        }
    }
}
