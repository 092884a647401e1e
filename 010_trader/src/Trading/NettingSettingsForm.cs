/*
 * Dialog that edits the auto-netting and netting-warning flags of the session settings. The
 * constructor loads both check boxes from the settings, and OnClosing writes them back depending
 * on how the dialog closes. While open, the form is registered with the workspace if one was
 * given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using utils.resources;

namespace Trading
{
    internal partial class NettingSettingsForm : controls.element.StyledForm, interfaces.ILocalizable
    {
        private interfaces.IWorkSpace workSpace;
        private controls.element.MyButton okButton;
        private controls.element.MyButton cancelButton;
        private Label descriptionLabel;
        private PictureBox iconPictureBox;
        private CheckBox warnAutoNettingCheckBox;
        private CheckBox autoNettingCheckBox;
        private core.SessionSettings settings;

        internal NettingSettingsForm(core.SessionSettings settings, interfaces.IWorkSpace workSpace)
        {
            InitializeComponent();
            this.settings = settings;
            this.workSpace = workSpace;
            if (this.workSpace != null)
            {
                this.workSpace.AddForm(this);
            }
            StartPosition = FormStartPosition.CenterScreen;
            // The window icon and the picture box image are loaded from two separate resource
            // keys.
            Icon = (Icon)ResourceConverter.GetResource(StringTable.GetText220());
            iconPictureBox.Image = (Image)ResourceConverter.GetResource(StringTable.GetText221());
            Localize(settings.Locale);
            // The check boxes show the stored values when the dialog opens; the settings are not
            // touched until it closes.
            autoNettingCheckBox.Checked = this.settings.AutoNetting;
            warnAutoNettingCheckBox.Checked = this.settings.WarnsAutonetting;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Removal mirrors the constructor and happens only when a workspace was given.
            if (workSpace != null)
            {
                workSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Any result other than OK, such as Cancel, skips the write-back and leaves the
            // settings as they were.
            if (DialogResult == DialogResult.OK)
            {
                // Both flags are written together from the current check states.
                settings.AutoNetting = autoNettingCheckBox.Checked;
                settings.WarnsAutonetting = warnAutoNettingCheckBox.Checked;
            }
            base.OnClosing(e);
        }

        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.GetText214(), new object[0]);
            descriptionLabel.Text = ResourceConverter.GetString(StringTable.GetText215(), new object[0]);
            warnAutoNettingCheckBox.Text = ResourceConverter.GetString(StringTable.GetText216(), new object[0]);
            autoNettingCheckBox.Text = ResourceConverter.GetString(StringTable.GetText217(), new object[0]);
            okButton.Text = ResourceConverter.GetString(StringTable.GetText218(), new object[0]);
            cancelButton.Text = ResourceConverter.GetString(StringTable.GetText219(), new object[0]);
        }
    }
}
