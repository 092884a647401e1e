/*
 * Builds the filter context menu for a layout table column. It holds a bold header item and a
 * separator, then two gray label items, each followed by a bordered text box. Three action items
 * are wired to sort ascending, sort descending and hide column handlers, and a remove-filter item,
 * another separator and a show-filter item follow. The order of the Items.Add calls is the order
 * in which the entries appear. Both text boxes share one KeyDown handler and one TextChanged
 * handler.
 */
namespace App.Layout
{
    using App.Forms;
    using guicore.controls;
    using guicore.controls.element;
    using core.data;
    using System;
    using System.Windows.Forms;
    using utils;

    internal partial class FilterContextMenu : LayoutTableContextMenu
    {
        private ToolStripMenuItem firstLabelItem;
        private ToolStripTextBox firstTextBox;
        private ToolStripMenuItem secondLabelItem;
        private ToolStripTextBox secondTextBox;
        private ToolStripMenuItem firstActionItem;
        private ToolStripMenuItem secondActionItem;
        private ToolStripMenuItem thirdActionItem;

        internal FilterContextMenu(LayoutTable table) : base(table)
        {
            // Label and action items receive their StringTable text in Tag, not in Text.
            this.firstLabelItem = new ToolStripMenuItem();
            this.firstLabelItem.ForeColor = System.Drawing.Color.Gray;
            this.firstLabelItem.Tag = StringTable.LoadText102();
            this.secondLabelItem = new ToolStripMenuItem();
            this.secondLabelItem.Tag = StringTable.LoadText103();
            this.secondLabelItem.ForeColor = System.Drawing.Color.Gray;
            this.firstTextBox = new ToolStripTextBox();
            this.firstTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.firstTextBox.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            this.firstTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            this.secondTextBox = new ToolStripTextBox();
            this.secondTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.secondTextBox.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            this.secondTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            this.firstActionItem = new ToolStripMenuItem();
            this.firstActionItem.Tag = StringTable.LoadText104();
            this.firstActionItem.Click += new EventHandler(this.sortAscendingItem_Click);
            this.secondActionItem = new ToolStripMenuItem();
            this.secondActionItem.Tag = StringTable.LoadText105();
            this.secondActionItem.Click += new EventHandler(this.sortDescendingItem_Click);
            this.thirdActionItem = new ToolStripMenuItem();
            this.thirdActionItem.Tag = StringTable.LoadText106();
            this.thirdActionItem.Click += new EventHandler(this.hideColumnItem_Click);
            // The header item gets no text or tag here. Items[0] is made bold, and that is this
            // header only while the base constructor leaves the collection empty.
            Items.Add(new ToolStripMenuItem());
            Items[0].Font = Utils.SetFontStyle(Items[0].Font, System.Drawing.FontStyle.Bold);
            base.Items.Add(new ToolStripSeparator());
            base.Items.Add(this.firstLabelItem);
            base.Items.Add(this.firstTextBox);
            base.Items.Add(this.secondLabelItem);
            base.Items.Add(this.secondTextBox);
            base.Items.Add(this.firstActionItem);
            base.Items.Add(this.secondActionItem);
            base.Items.Add(this.thirdActionItem);
            // Unlike the other entries, this item sets both Text and Tag to the same loaded
            // string.
            ToolStripMenuItem toolStripItem = new ToolStripMenuItem(StringTable.LoadText107()) {
                Tag = StringTable.LoadText107()
            };
            // This item has two click handlers. FilterCommands.RemoveFilter is subscribed first,
            // so on each click it runs before the menu's own removeFilterItem_Click.
            toolStripItem.Click += new EventHandler(FilterCommands.RemoveFilter);
            toolStripItem.Click += new EventHandler(this.removeFilterItem_Click);
            Items.Add(toolStripItem);
            base.Items.Add(new ToolStripSeparator());
            // The show-filter item starts with only a Tag and no Text. Its click goes straight to
            // FilterCommands.ShowFilter, with no handler of this menu.
            toolStripItem = new ToolStripMenuItem {
                Tag = StringTable.LoadText108()
            };
            toolStripItem.Click += new EventHandler(FilterCommands.ShowFilter);
            Items.Add(toolStripItem);
        }
    }
}
