using System;
using System.Drawing;
using System.Windows.Forms;
using guicore.controls.element;
using utils.resources;

namespace Trading
{
    internal partial class ReportPanel : guicore.controls.panels.ApplicationPanel
    {
        private ToolStripButton thirdButton;
        private ToolStripButton secondButton;
        private ToolStripButton firstButton;
        private interfaces.IWorkSpace workSpace;
        private core.data.Report report;
        private LayoutTable layoutTable;

        public override ToolStripMenuItem[] CreateNewMenu()
        {
            return null;
        }

        private ReportPanel(core.data.Report report, interfaces.IWorkSpace workSpace, interfaces.IDataCacheAccessControl controlPoint)
            : base(controlPoint, true)
        {
            base.StartPosition = FormStartPosition.CenterScreen;
            this.workSpace = workSpace;
            this.report = report;
            base.Width = 250;
            base.Height = 250;
            AutoScroll = true;

            firstButton = new ToolStripButton();
            firstButton.Tag = StringTable.GetText198();
            firstButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText198());
            firstButton.Click += rz;
            firstButton.Alignment = ToolStripItemAlignment.Right;
            firstButton.AutoSize = false;
            firstButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            firstButton.Size = new Size(17, 17);
            firstButton.Visible = false;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, firstButton);

            secondButton = new ToolStripButton();
            secondButton.Tag = StringTable.GetText199();
            secondButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText199());
            secondButton.Click += sa;
            secondButton.Alignment = ToolStripItemAlignment.Right;
            secondButton.AutoSize = false;
            secondButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            secondButton.Size = new Size(17, 17);
            secondButton.Visible = false;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, secondButton);

            thirdButton = new ToolStripButton();
            thirdButton.Tag = StringTable.GetText200();
            thirdButton.Image = (Image)ResourceConverter.GetResource(StringTable.GetText200());
            thirdButton.Alignment = ToolStripItemAlignment.Right;
            thirdButton.AutoSize = false;
            thirdButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            thirdButton.Size = new Size(17, 17);
            thirdButton.Visible = false;
            thirdButton.Click += sb;
            titleToolStrip.Items.Insert(titleToolStrip.Items.Count, thirdButton);

            base.FixedDialog = false;
            titleToolStrip.SetVisibleButtons &= -63;
            Localize(base.ControlPoint.Settings.Locale);
        }

        protected override void OnCreateMainControl(interfaces.IDataCacheAccessControl controlPoint)
        {
            layoutTable = new LayoutTable((ITableItemDescriptor)TicketItem.bhf, controlPoint);
            layoutTable.AutoShrink = true;
            layoutTable.Dock = DockStyle.Fill;
            layoutTable.EnableSorting = false;
            LayoutControl = layoutTable;
            layoutTable.AlignColumnsWidth(null);
        }

        protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
        {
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
