/*
 * Dialog that asks for an item, a date, a time and one of two options for the table item passed
 * in, and registers itself with the workspace while it is open. The item combo box is seeded from
 * a list shared by every instance, so each dialog starts with that list's current entries. The
 * constructor stores its arguments before calling Localize, which reads both settings and
 * itemArgs, and OnClosed removes the form from the workspace again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using utils.resources;

namespace Trading
{
    internal partial class ItemDetailsForm : controls.element.StyledForm, interfaces.ILocalizable
    {
        private IContainer components;
        private Label itemLabel;
        private RadioButton secondOptionRadioButton;
        private RadioButton firstOptionRadioButton;
        private ComboBox itemComboBox;
        private Label dateLabel;
        private Label timeLabel;
        private DateTimePicker datePicker;
        private DateTimePicker timePicker;
        private controls.element.MyButton okButton;
        private controls.element.MyButton cancelButton;
        private GroupBox optionsGroupBox;
        private interfaces.IWorkSpace workSpace;
        private core.SessionSettings settings;
        private guicore.interfaces.TableItemArgs itemArgs;

        /// <summary>
        /// Static, so its contents outlive each form and are shared by all of them.
        /// </summary>
        private static List<string> recentItems = new List<string>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal ItemDetailsForm(guicore.interfaces.TableItemArgs itemArgs, core.SessionSettings settings, interfaces.IWorkSpace workSpace)
        {
            InitializeComponent();
            this.itemArgs = itemArgs;
            this.settings = settings;
            this.workSpace = workSpace;
            // Without a workspace, the form is neither added here nor removed in OnClosed.
            if (this.workSpace != null)
            {
                this.workSpace.AddForm(this);
            }
            // ToArray copies the shared list's current entries into this combo box.
            itemComboBox.Items.AddRange(recentItems.ToArray());
            itemComboBox.Focus();
            StartPosition = FormStartPosition.CenterScreen;
            Localize(this.settings.Locale);
            // Esc triggers the cancel button and Enter triggers the OK button.
            CancelButton = cancelButton;
            AcceptButton = okButton;
            // The time picker shows the current moment; the date picker gets today's date with its
            // time part at midnight.
            timePicker.Value = DateTime.Now;
            datePicker.Value = DateTime.Now.Date;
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
            return StringTable.GetText222();
        }

        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.GetText222(), new object[0]);
            // The vendor name is appended to the title, between two fixed strings, only when the
            // table item and its data cache are both present.
            if (itemArgs.TableItem != null && itemArgs.TableItem.DataCache != null)
            {
                Text = Text + StringTable.GetText084() + itemArgs.TableItem.DataCache.VendorName + StringTable.GetText085();
            }
            itemLabel.Text = ResourceConverter.GetString(StringTable.GetText223(), new object[0]);
            dateLabel.Text = ResourceConverter.GetString(StringTable.GetText224(), new object[0]);
            timeLabel.Text = ResourceConverter.GetString(StringTable.GetText225(), new object[0]);
            optionsGroupBox.Text = ResourceConverter.GetString(StringTable.GetText226(), new object[0]);
            firstOptionRadioButton.Text = ResourceConverter.GetString(StringTable.GetText227(), new object[0]);
            secondOptionRadioButton.Text = ResourceConverter.GetString(StringTable.GetText228(), new object[0]);
            okButton.Text = ResourceConverter.GetString(StringTable.GetText088(), new object[0]);
            cancelButton.Text = ResourceConverter.GetString(StringTable.GetText089(), new object[0]);
        }
    }
}
