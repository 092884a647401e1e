/*
 * Lets the user edit the filter list of a layout table. The constructor copies each filter's
 * settings object into a list box, and the selected entry is shown in a property grid for editing.
 * Entries can be added, removed, or reloaded from the collection. The filter collection itself is
 * only written when OK is clicked: new filter objects are built from the list entries and handed
 * back with the And/Or rule and the enabled flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using App.Forms;

using Crownwood.DotNetMagic.Common;

using controls.element;
using guicore.controls.element;
using utils.resources;

namespace App.Layout
{
    /// <summary>
    /// Show and setup properties for objects
    /// </summary>
	internal partial class OptionsDialog : StyledForm
    {
        /// <summary>
        /// When checked, adding a filter also ticks the enabled box, so the new filter takes effect
        /// on OK.
        /// </summary>
        public System.Windows.Forms.CheckBox autoSaveCheck;

        /// <summary>
        /// Edits whichever settings object is selected in the list box, changing that object
        /// directly.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propertyGrid;

        /// <summary>
        /// Checked when the collection's rule is And; on OK any state other than the Or button
        /// being checked saves And.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonAsc;

        private System.Windows.Forms.RadioButton radioButtonDesc;

        /// <summary>
        /// Holds the settings objects of the filters, not the filter objects; OK wraps each one in
        /// a new filter.
        /// </summary>
        private guicore.controls.element.ListBoxExtended listBoxFields;

        /// <summary>
        /// Its state becomes the enabled flag passed to SetFilters on OK.
        /// </summary>
        public System.Windows.Forms.CheckBox enableCheck;

        private System.Windows.Forms.GroupBox groupCurrent;

        private System.Windows.Forms.GroupBox groupListSelector;

        private System.Windows.Forms.GroupBox groupAvail;

        private MyButton buttonRestore;

        private MyButton _buttonCancel;

        private MyButton _buttonOk;

        private MyButton buttonRemove;

        private MyButton buttonInsert;

        #region protected memebers
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public override VisualStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                base.Style = value;
                // The property grid is styled explicitly so it matches the rest of the form.
                StyledForm.ApplyStyleToControl(propertyGrid, value);
            }
        }

        protected override void StyledForm_Load(object sender, EventArgs e)
        {
        }

        public override string ToString()
        {
            // The returned text is also used as the resource key for the window title in the
            // constructor.
            return StringTable.LoadText108();
        }
        #endregion
        #region private memebers
        private IContainer components;
        /// <summary>
        /// Collection being edited; it is only changed by the OK handler.
        /// </summary>
        private LayoutFilterCollection _filters;
        /// <summary>
        /// Source of the columns offered when a new filter is inserted.
        /// </summary>
        private guicore.controls.element.LayoutTable _tpTable;
        #endregion

        #region Construction

        /// <summary>
        /// Edits the filters of the table
        /// </summary>
        internal OptionsDialog(guicore.controls.element.LayoutTable table, LayoutFilterCollection filters)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            _tpTable = table;
            _filters = filters;
            Style = table.Style;
            Text = ResourceConverter.GetString(ToString());
            groupAvail.Text = ResourceConverter.GetString("OptionsDialog.Filters");
            groupCurrent.Text = ResourceConverter.GetString("OptionsDialog.Condition");
            groupListSelector.Text = ResourceConverter.GetString("OptionsDialog.Rule");
            radioButtonAsc.Text = ResourceConverter.GetString("OptionsDialog.RuleAnd");
            radioButtonDesc.Text = ResourceConverter.GetString("OptionsDialog.RuleOr");
            enableCheck.Text = ResourceConverter.GetString("OptionsDialog.Enabled");
            autoSaveCheck.Text = ResourceConverter.GetString("OptionsDialog.EnableOnAdd");
            buttonInsert.Text = ResourceConverter.GetString("New");
            buttonRemove.Text = ResourceConverter.GetString("Delete");
            buttonRestore.Text = ResourceConverter.GetString("OptionsDialog.Restore");
            _buttonOk.Text = ResourceConverter.GetString(StringTable.LoadText139());
            _buttonCancel.Text = ResourceConverter.GetString(StringTable.LoadText159());
            // Runs last, after the texts and style are set, so the list starts from the
            // collection's current state.
            LoadFilters();
        }

        private void LoadFilters()
        {
            listBoxFields.Items.Clear();
            foreach (LayoutFilterComparer filter in _filters)
            {
                listBoxFields.Items.Add(filter.Settings);
            }
            enableCheck.Checked = _filters.FilterEnabled;
            // If the rule is neither And nor Or, both radio buttons stay unchecked.
            radioButtonAsc.Checked = _filters.Rule == FilteringRule.And;
            radioButtonDesc.Checked = _filters.Rule == FilteringRule.Or;
            if (listBoxFields.Items.Count > 0)
            {
                // Selecting the first entry raises SelectedIndexChanged, which fills the property
                // grid.
                listBoxFields.SelectedIndex = 0;
            }
            else
            {
                // With no entries there is no selection to fill the grid, so it is cleared here.
                propertyGrid.SelectedObject = null;
            }
        }

        #endregion

        #region Event handlers

        private void listBoxFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            propertyGrid.SelectedObject = listBoxFields.SelectedItem;
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (listBoxFields.SelectedIndex >= 0)
            {
                // Redraws the selected entry so its text follows the value just edited in the
                // grid.
                listBoxFields.Refresh(listBoxFields.SelectedIndex);
            }
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // Only the first column that is visible and filterable gets a filter, because of the
            // break below. If no column qualifies, nothing is added.
            foreach (LayoutColumn column in _tpTable.Columns)
            {
                if (!column.Hidden && column.IsFilterable)
                {
                    // A new filter starts as an equality test against an empty value, ready to be
                    // edited in the grid.
                    LayoutFilterComparer filter = new LayoutFilterComparer(column, CompareRules.EQUAL, "");
                    // Selecting the added entry shows it in the property grid straight away.
                    listBoxFields.SelectedIndex = listBoxFields.Items.Add(filter.Settings);
                    if (autoSaveCheck.Checked)
                    {
                        enableCheck.Checked = true;
                    }
                    break;
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int index = listBoxFields.SelectedIndex;
            if (index >= 0)
            {
                listBoxFields.Items.RemoveAt(index);
                if (listBoxFields.Items.Count > 0)
                {
                    // Keeps the selection at the same position, or moves it to the new last entry.
                    // For example, removing index 2 of 3 leaves 2 items and selects min(2, 1) = 1.
                    listBoxFields.SelectedIndex = Math.Min(index, listBoxFields.Items.Count - 1);
                }
                else
                {
                    propertyGrid.SelectedObject = null;
                }
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // Rebuilds the list from the collection, dropping entries added or removed since the
            // dialog opened.
            LoadFilters();
        }

        private void _buttonOk_Click(object sender, EventArgs e)
        {
            List<LayoutFilterComparer> filters = new List<LayoutFilterComparer>();
            foreach (ColumnFilterSettings settings in listBoxFields.Items)
            {
                // Each filter is tied back to the collection through Criteria before its settings
                // are assigned.
                LayoutFilterComparer filter = new LayoutFilterComparer();
                filter.Criteria = _filters;
                filter.Settings = settings;
                filters.Add(filter);
            }
            // The rule is assigned before SetFilters receives the enabled flag and the rebuilt
            // list.
            _filters.Rule = radioButtonDesc.Checked ? FilteringRule.Or : FilteringRule.And;
            _filters.SetFilters(enableCheck.Checked, filters);
        }

        #endregion
    }
}
