using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using guicore.controls;
using guicore.controls.panels;
using guicore.controls.element;
namespace guicore.controls.panels
{
    /// <summary>
    /// Represents a linking or composit form.
    /// </summary>
    public partial class LinkingCompositPanelElement : ExpandablePanel
    {
        private Panel elementPanel1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Linking or composite form.
        /// </summary>
        public LinkingCompositPanelElement()
        {
            InitializeComponent();
            this.Margin = new Padding(0,0,0,0);

        }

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementPanel1 = new Panel();
            this.SuspendLayout();

            this.elementPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementPanel1.Location = new System.Drawing.Point(0,17);
            this.elementPanel1.Name = "elementPanel1";
            this.elementPanel1.Size = new System.Drawing.Size(300,283);
            this.elementPanel1.TabIndex = 1;
            this.Controls.Add(this.elementPanel1);

            this.Name = "LinkingCompositForm";
            this.Size = new System.Drawing.Size(300,300);
            this.Controls.SetChildIndex(this.elementPanel1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        public Control Roomer
        {
            get
            {
                if (elementPanel1.Controls.Count <= 0) { return null; }

                return elementPanel1.Controls[0];
            }
        }
        public void AddToPanel(Control control)
        {
            elementPanel1.SuspendLayout();
            if (elementPanel1.Controls.Count>0)
            {
                elementPanel1.Controls.Clear();
            }
            if (control!=null)
            {
                elementPanel1.Controls.Add(control);
                control.Dock=System.Windows.Forms.DockStyle.Fill;
            }
            elementPanel1.ResumeLayout(true);
        }
    }
}
