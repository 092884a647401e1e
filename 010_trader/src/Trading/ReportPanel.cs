/*
 * Shows one report as ticket rows in a layout table inside a resizable application panel. The
 * constructor appends hidden print, save and copy buttons to the title tool strip, clears part of
 * its visible-button mask and localizes the title from the report id. OnCreateMainControl builds
 * the layout table, and LayoutPanel_OnCreateItemRequestEvent turns each ticket item into a row
 * with one cell per column. The workspace is used only to remove the panel when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using guicore.controls.element;
using utils.resources;

namespace Trading
{
    internal partial class ReportPanel : guicore.controls.panels.ApplicationPanel
    {
        private ToolStripButton copyButton;
        private ToolStripButton saveButton;
        private ToolStripButton printButton;
        private interfaces.IWorkSpace workSpace;
        private core.data.Report report;
        private LayoutTable layoutTable;

        public override ToolStripMenuItem[] CreateNewMenu()
        {
            // Returns no menu items for this panel.
            return null;
        }

        private ReportPanel(core.data.Report report, interfaces.IWorkSpace workSpace, interfaces.IDataCacheAccessControl controlPoint)
            : base(controlPoint, true)
        {
            base.StartPosition = FormStartPosition.CenterScreen;
            this.workSpace = workSpace;
            // report is assigned before Localize runs at the end of the constructor, because
            // Localize builds its key from report.ReportId.
            this.report = report;
            base.Width = 250;
            base.Height = 250;
            AutoScroll = true;

            // Each button uses the same string as its Tag and its image resource key. Insert at
            // Items.Count appends, so the buttons follow in the order print, save, copy, and all
            // of them start hidden.
            printButton = new ToolStripButton();
            printButton.Tag = StringTable.GetText198();
            printButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText198());
            printButton.Click += OnPrintClick;
            printButton.Alignment = ToolStripItemAlignment.Right;
            printButton.AutoSize = false;
            printButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            printButton.Size = new Size(17, 17);
            printButton.Visible = false;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, printButton);

            saveButton = new ToolStripButton();
            saveButton.Tag = StringTable.GetText199();
            saveButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText199());
            saveButton.Click += OnSaveClick;
            saveButton.Alignment = ToolStripItemAlignment.Right;
            saveButton.AutoSize = false;
            saveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            saveButton.Size = new Size(17, 17);
            saveButton.Visible = false;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, saveButton);

            copyButton = new ToolStripButton();
            copyButton.Tag = StringTable.GetText200();
            copyButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText200());
            copyButton.Alignment = ToolStripItemAlignment.Right;
            copyButton.AutoSize = false;
            copyButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            copyButton.Size = new Size(17, 17);
            copyButton.Visible = false;
            copyButton.Click += OnCopyClick;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, copyButton);

            base.FixedDialog = false;
            // -63 is the complement of 62, so this clears bits 1 to 5 of the mask and keeps bit 0
            // and all higher bits.
            titleToolStrip.SetVisibleButtons &= -63;
            Localize(base.ControlPoint.Settings.Locale);
        }

        protected override void OnCreateMainControl(interfaces.IDataCacheAccessControl controlPoint)
        {
            // Columns are laid out from the TicketItem descriptor, with sorting turned off and
            // column widths aligned once the table is set as the layout control.
            layoutTable = new LayoutTable((ITableItemDescriptor)TicketItem.Descriptor, controlPoint);
            layoutTable.AutoShrink = true;
            layoutTable.Dock = DockStyle.Fill;
            layoutTable.EnableSorting = false;
            LayoutControl = layoutTable;
            layoutTable.AlignColumnsWidth(null);
        }

        protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
        {
            // The cast requires the data object to be a TicketItem. The row gets one cell per
            // column, in column order, each bound to that column's TableItemIndex.
            TicketItem item = (TicketItem)e.DataObject;
            LayoutRow row = new LayoutRow(item, base.ControlPoint);
            LayoutColumnCollection columns = layoutTable.Columns;
            for (int index = 0; index < columns.Count; index++)
            {
                row.Add(new LayoutCell(item, columns[index].TableItemIndex));
            }
            e.VisualObject = row;
        }

        public override void Localize(string locale)
        {
            base.Localize(locale);
            // The key is a fixed prefix followed by the report id, and the locale is passed as the
            // format argument; for example, report id 7 gives the prefix followed by 7.
            string key = StringTable.GetText197() + report.ReportId;
            VisName = ResourceConverter.GetString(key, new object[] { locale });
        }

        protected override void OnClosed(EventArgs e)
        {
            if (workSpace != null)
            {
                workSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

        public override string ToString()
        {
            return StringTable.GetText196();
        }
    }
}
