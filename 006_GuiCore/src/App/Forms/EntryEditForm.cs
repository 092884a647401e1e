/*
 * An edit dialog showing a vendor, device, description and optional image in combo boxes, a rich
 * text box and a picture tab. Its combo boxes are filled from three static lists shared by all
 * instances, and Dispose writes the current combo items back into them, so values added in one
 * dialog are offered again in the next. The public constructor chains to the private one to build
 * the controls, then registers with the workspace; OnClosed and Dispose both remove the form
 * again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using controls.element ;
using core;
using interfaces;
using utils;
using utils.resources;
using Crownwood.DotNetMagic.Controls;

namespace App.Forms
{
	internal partial class EntryEditForm : StyledForm,ILocalizable
	{
        private IWorkSpace workSpace;
        private SessionSettings settings;
      #region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel deviceCatalogPanel;
        private System.Windows.Forms.Label vendorCodeLabel;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.Label locationLabel;
        private System.Windows.Forms.ComboBox deviceso;
        private System.Windows.Forms.ComboBox locationso;
        private System.Windows.Forms.ComboBox vendso;
		private System.Windows.Forms.Panel descriptionPanel;
        private System.Windows.Forms.RichTextBox comments;
        private System.Windows.Forms.PictureBox image;
        private MyButton close;
        private MyButton synhronize;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage2;
        private StatusBarControl statusBar;
        private StatusPanel location;

        /// <summary>
        /// The combo items are saved only while disposing with a components container present, and
        /// before components.Dispose releases the controls that hold them.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    workSpace.RemoveForm(this);

                    vendorStrs.Clear();
                    deviceStrs.Clear();
                    locationStrs.Clear();

                    // Insert(0, item) reverses the order: items A, B, C are stored as C, B, A, so
                    // the vendor or device the constructor appended last is listed first next
                    // time.
                    foreach (object item in vendso.Items)
                        vendorStrs.Insert(0, item);
                    foreach (object item in deviceso.Items)
                        deviceStrs.Insert(0, item);
                    foreach (object item in locationso.Items)
                        locationStrs.Insert(0, item);

                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// Created with the form and disposed in OnClosed.
        /// </summary>
        DynamicInvoker dynamicInvoker = new DynamicInvoker(DynamicInvoker.Levels.Project, -1, false);

		private EntryEditForm()
		{
			InitializeComponent();

            Icon = (Icon)ResourceConverter.GetResource(StringTable.LoadText160());
		}
		public override string ToString()
		{
			return StringTable.LoadText152();
		}
        /// <summary>
        /// Passes the style on to the tab control and status bar, and copies the form's BackColor,
        /// read after base.Style is set, onto the comments box.
        /// </summary>
        public override Crownwood.DotNetMagic.Common.VisualStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                base.Style = value;
                tabControl1.Style = value;
                statusBar.Style = value;
                comments.BackColor = this.BackColor;
            }
        }

        #region ILocalizable Members
        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.LoadText152());
            locationLabel.Text = ResourceConverter.GetString(StringTable.LoadText153());
            deviceLabel.Text = ResourceConverter.GetString(StringTable.LoadText154());
            vendorCodeLabel.Text = ResourceConverter.GetString(StringTable.LoadText155());
            tabPage2.Text = ResourceConverter.GetString(StringTable.LoadText156());
            tabPage1.Text = ResourceConverter.GetString(StringTable.LoadText157());
            synhronize.Text = ResourceConverter.GetString(StringTable.LoadText158());
            close.Text = ResourceConverter.GetString(StringTable.LoadText159());

            location.Text = ResourceConverter.GetString(StringTable.LoadText151());
        }
        #endregion
        /// <summary>
        /// vendor, device, description, settings and workSpace must all be non-null, since each is
        /// dereferenced here.
        /// </summary>
        internal EntryEditForm(string vendor, string device, string description,Bitmap image,
            SessionSettings settings, IWorkSpace workSpace):this()
        {
            this.settings = settings;
            this.workSpace = workSpace;
            this.workSpace.AddForm(this);
            this.Localize(settings.Locale);

			// Trimming before the Contains checks makes a value with stray spaces match an
			// existing entry instead of adding a near-duplicate.
			vendor=vendor.Trim();
			device=device.Trim();
			description=description.Trim();

            // Each combo is filled from its saved list and its first entry selected; the vendor
            // and device selections below then override that.
            foreach (object item in vendorStrs)
                vendso.Items.Add(item);
            if (vendso.Items.Count > 0)
                vendso.SelectedIndex = 0;

            foreach (object item in locationStrs)
                locationso.Items.Add(item);
            if (locationso.Items.Count > 0)
                locationso.SelectedIndex = 0;

            foreach (object item in deviceStrs)
                deviceso.Items.Add(item);
            if (deviceso.Items.Count > 0)
                deviceso.SelectedIndex = 0;

			// The given vendor is appended when missing, so the selection always finds it and it
			// is saved with the other items on Dispose.
			if (!vendso.Items.Contains(vendor))
				vendso.Items.Add(vendor);
			
			vendso.SelectedItem=vendor;
			
			if (!deviceso.Items.Contains(device))
				deviceso.Items.Add(device);

			deviceso.SelectedItem=device;

            // Without an image the picture tab is removed rather than shown empty.
            if (image != null)
                this.image.Image = image;
            else
                this.tabControl1.TabPages.Remove(this.tabPage1);
            comments.Text = description;
        }

        protected override void OnClosed(EventArgs e)
        {
            dynamicInvoker.Dispose();
            workSpace.RemoveForm(this);
            base.OnClosed(e);
        }

        #region Preserve previous typed configuration
        /// <summary>
        /// Static, so the lists outlive each form and are shared by every instance; they are
        /// written only in Dispose and read only in the constructor.
        /// </summary>
        private static ArrayList vendorStrs = new ArrayList();
        private static ArrayList locationStrs = new ArrayList();
        private static ArrayList deviceStrs = new ArrayList();

        #endregion
    }


}
