using System;
using System.Collections.Generic;
using System.Windows.Forms;

using controls.element;
using guicore.controls.element;
using interfaces;
using utils.resources;

namespace App.Forms
{
    /// <summary>
    /// Export of a panel's table to an Excel sheet: the columns, the file and the sheet
    /// </summary>
    internal partial class ExcelExportForm : StyledForm, ILocalizable
    {
        private ILayoutPanel panel;
        private string[] columnNames;

        internal ExcelExportForm(ILayoutPanel panel)
        {
            InitializeComponent();
            Panel = panel;
        }

        /// <summary>
        /// The table to export
        /// </summary>
        internal ILayoutPanel Panel
        {
            get { return panel; }
            set
            {
                panel = value;
                columnNames = panel.VisibleColumnsNames;
                checkedListColumns.Items.Clear();
                foreach (string name in columnNames)
                {
                    checkedListColumns.Items.Add(ResourceConverter.GetString(name), true);
                }
            }
        }

        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString("ExcelExportForm.Title");
            labelColumns.Text = ResourceConverter.GetString("ExcelExportForm.Columns");
            labelFile.Text = ResourceConverter.GetString("ExcelExportForm.File");
            labelSheet.Text = ResourceConverter.GetString("ExcelExportForm.Sheet");
            buttonExport.Text = ResourceConverter.GetString("ExcelExportForm.Export");
            buttonClose.Text = ResourceConverter.GetString(StringTable.LoadText318());
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = textBoxFile.Text;
            dialog.Filter = ResourceConverter.GetString("ExcelExportForm.FileFilter");
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFile.Text = dialog.FileName;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            List<string> columns = new List<string>();
            foreach (int index in checkedListColumns.CheckedIndices)
            {
                columns.Add(columnNames[index]);
            }
            if (!panel.ExportToExcel(textBoxFile.Text, textBoxSheet.Text, columns))
            {
                MessageBox.Show(this, ResourceConverter.GetString("ExcelExportForm.Failed"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
