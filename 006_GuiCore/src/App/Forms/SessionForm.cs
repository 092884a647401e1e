/*
 * A dialog form for session information that registers itself with an owning workspace while it is
 * open and takes its caption, label and button texts from the resource layer. The internal
 * constructor builds the controls through the private one, adds the form to the workspace, loads
 * the icon and applies the session locale. OnClosed removes the form from that same workspace, so
 * each AddForm made here is matched by one RemoveForm.
 */
using System;
using System.Text;
using controls.element;
using System.Windows.Forms;
using System.Drawing;
using interfaces;
using core;

namespace App.Forms
{
    partial class SessionForm : StyledForm, ILocalizable
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the finalizer path goes
            // straight to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.GroupBox groupBox;
        private MyButton buttonOk;
        private MyButton buttonCancel;
        private IWorkSpace ownerWorkSpace;

        private SessionForm()
        {

            InitializeComponent();

        }

        /// <summary>
        /// settings must not be null because its Locale is read; a null workspace is accepted, and
        /// then the form is neither added nor removed.
        /// </summary>
        internal SessionForm(SessionSettings settings, IWorkSpace workSpace)
            : this()
        {

            ownerWorkSpace = workSpace;
            if (ownerWorkSpace != null)
            {
                ownerWorkSpace.AddForm(this);
            }

            // The resource is cast directly, so a lookup that returns a non-null object other than
            // an Icon throws InvalidCastException here.
            Icon = (System.Drawing.Icon)utils.resources.ResourceConverter.GetResource(StringTable.DecodeText40720Len30());
            Localize(settings.Locale);
        }
        public override string ToString()
        {
            // Returns the same key that Localize uses for the caption lookup, not the localized
            // caption.
            return StringTable.DecodeText40340Len32();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (ownerWorkSpace != null)
            {
                ownerWorkSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

        #region ILocalizable Memebers

        public void Localize(string locale)
        {
            // Each text is looked up by key alone; the locale argument is not passed to these
            // calls.
            Text = (String)utils.resources.ResourceConverter.GetString(StringTable.DecodeText40340Len32());
            labelInfo.Text = (String)utils.resources.ResourceConverter.GetString(StringTable.DecodeText30870Len48());
            buttonOk.Text = (String)utils.resources.ResourceConverter.GetString(StringTable.LoadText139());
            buttonCancel.Text = (String)utils.resources.ResourceConverter.GetString(StringTable.LoadText159());
        }

        #endregion
    }
}
