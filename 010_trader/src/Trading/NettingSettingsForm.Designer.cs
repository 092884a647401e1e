using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading
{
    internal partial class NettingSettingsForm
    {
        private void InitializeComponent()
        {
            iconPictureBox = new PictureBox();
            descriptionLabel = new Label();
            autoNettingCheckBox = new CheckBox();
            warnAutoNettingCheckBox = new CheckBox();
            okButton = new controls.element.MyButton();
            cancelButton = new controls.element.MyButton();
            SuspendLayout();
            iconPictureBox.SetBounds(8, 8, 32, 32);
            iconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            descriptionLabel.SetBounds(48, 8, 260, 48);
            autoNettingCheckBox.SetBounds(48, 60, 260, 22);
            warnAutoNettingCheckBox.SetBounds(48, 84, 260, 22);
            okButton.SetBounds(108, 116, 96, 25);
            okButton.DialogResult = DialogResult.OK;
            cancelButton.SetBounds(212, 116, 96, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { iconPictureBox, descriptionLabel, autoNettingCheckBox, warnAutoNettingCheckBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(316, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ResumeLayout(false);
        }
    }
}
