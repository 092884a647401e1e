/*
 * A small modal-style form with one numeric field and Print and Cancel buttons. It adds itself to
 * the workspace when built and removes itself when closed. Its captions come from the string
 * table, and TrailOffset reads and writes the numeric control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using utils.resources;
using utils.settings;
using core;
using core.data;
using interfaces;
using guicore.interfaces;
using controls.element;

namespace App.Forms
{
    partial class PromptDialog : StyledForm, ILocalizable
    {
        #region Components
        private System.ComponentModel.IContainer components;
        private MyButton btPrint;
        private MyButton btCancel;
        private PFNumeric numPageFrom;
        private Label lblToPage;
        IWorkSpace _workSpace;
        SessionSettings settings;
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        internal PromptDialog(SessionSettings settings, IWorkSpace workSpace)
            : base()
        {
            this.settings = settings;
            this._workSpace = workSpace;
            // With no workspace, registration is skipped here and OnClosed skips the matching
            // removal.
            if (_workSpace != null)
                _workSpace.AddForm(this);
            // This call is required by the Windows Form Designer
            InitializeComponent();
            // This runs after InitializeComponent because it sets the texts of controls that
            // method creates.
            Localize(settings.Locale);
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnClosed(EventArgs e)
        {
            // This undoes the AddForm from the constructor once the form has closed.
            if (this._workSpace != null)
                this._workSpace.RemoveForm(this);
            base.OnClosed(e);
        }

        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.LoadText251());
            lblToPage.Text = ResourceConverter.GetString(StringTable.LoadText252());
            btPrint.Text = ResourceConverter.GetString(StringTable.LoadText139());
            btCancel.Text = ResourceConverter.GetString(StringTable.LoadText159());

        }

        /// <summary>
        /// The trailing stop offset the user enters
        /// </summary>
        internal double TrailOffset
        {
            get { return (double)numPageFrom.Value; }
            // The value is clamped to the control's range before being stored, so setting it
            // cannot push it past the limits. For example, with Minimum 1 and Maximum 100, setting
            // 250 stores 100 and setting -5 stores 1.
            set { numPageFrom.Value = Math.Max(numPageFrom.Minimum, Math.Min(numPageFrom.Maximum, (decimal)value)); }
        }
    }
}
