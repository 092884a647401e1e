/*
 * An about dialog that fills its title, labels and close button from resource strings, loads its
 * icon and logo from resources, and shows a link only when a link text resource is present. The
 * public constructor chains to the private one so the controls exist before anything is assigned,
 * then registers the form with the workspace, which Dispose undoes. Clicking the link hands its
 * text to Process.Start.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using controls.element;
using interfaces;
using utils.resources;

namespace App.Forms
{
    internal partial class AboutForm : StyledForm, ILocalizable
    {
        private IWorkSpace workSpace;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private MyButton closeButton;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.LinkLabel linkLabel;

        private AboutForm()
        {
            InitializeComponent();
            // With closeButton as CancelButton, pressing Escape closes the dialog the same way the
            // button does.
            CancelButton = closeButton;
        }

        public override string ToString()
        {
            return StringTable.LoadText133();
        }

        /// <summary>
        /// workSpace may be null; the form is then neither registered nor localized, and its labels
        /// keep the texts set when the controls were built.
        /// </summary>
        internal AboutForm(IWorkSpace workSpace) : this()
        {
            this.workSpace = workSpace;
            if (this.workSpace != null)
                this.workSpace.AddForm(this);

            Icon = (Icon)ResourceConverter.GetResource(StringTable.LoadText146());
            logoPictureBox.Image = (Image)ResourceConverter.GetResource(StringTable.LoadText147());

            if (workSpace != null)
                Localize(workSpace.Locale);

            // A null or empty link text hides the label, so the link can be switched off through
            // resources alone.
            string linkText = ResourceConverter.GetString(StringTable.LoadText087());
            if (!string.IsNullOrEmpty(linkText))
            {
                linkLabel.Visible = true;
                linkLabel.Text = linkText;
            }
            else
                linkLabel.Visible = false;
        }

        #region ILocalizable Members
        /// <summary>
        /// Maps one resource key to each visible text; the constructor calls it only when a
        /// workspace is given.
        /// </summary>
        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.LoadText133());
            label9.Text = ResourceConverter.GetString(StringTable.LoadText134());
            label7.Text = ResourceConverter.GetString(StringTable.LoadText135());
            label10.Text = ResourceConverter.GetString(StringTable.LoadText136());
            label5.Text = ResourceConverter.GetString(StringTable.LoadText137());
            label3.Text = ResourceConverter.GetString(StringTable.LoadText138());
            closeButton.Text = ResourceConverter.GetString(StringTable.LoadText139());
            label8.Text = ResourceConverter.GetString(StringTable.LoadText140());
            label6.Text = ResourceConverter.GetString(StringTable.LoadText141());
            label11.Text = ResourceConverter.GetString(StringTable.LoadText142());
            label4.Text = ResourceConverter.GetString(StringTable.LoadText143());
            label2.Text = ResourceConverter.GetString(StringTable.LoadText144());
            label1.Text = ResourceConverter.GetString(StringTable.LoadText145());
        }
        #endregion

        /// <summary>
        /// Removes the form from the workspace on every Dispose call, before components are
        /// released, balancing AddForm in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (workSpace != null)
                workSpace.RemoveForm(this);

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(linkLabel.Text);
        }
    }
}
