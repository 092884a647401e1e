using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Forms;

using Crownwood.DotNetMagic.Common;

using controls.element;

namespace App.Layout
{
    /// <summary>
    /// Show and setup properties for objects
    /// </summary>
	internal class OptionsDialog : StyledForm
    {
        public System.Windows.Forms.CheckBox autoSaveCheck;

        private System.Windows.Forms.PropertyGrid propertyGrid;

        private System.Windows.Forms.RadioButton radioButtonAsc;

        private System.Windows.Forms.RadioButton radioButtonDesc;

        private guicore.controls.element.ListBoxExtended listBoxFields;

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
                StyledForm.ApplyStyleToControl(propertyGrid, value);
            }
        }

        protected override void StyledForm_Load(object sender, EventArgs e)
        {
        }

        public override string ToString()
        {
            return StringTable.LoadText108();
        }
        #endregion
        #region private memebers
        private IContainer components;
        private LayoutFilterCollection _filters;
        private guicore.controls.element.LayoutTable _tpTable;
        #endregion

    }
}
