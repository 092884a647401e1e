/*
 * Shows a centered window with a logo, a text built from the update's version and two buttons.
 * When built it registers itself with the workspace and localizes its texts, and when closed it
 * removes itself again.
 */
using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class AboutForm: controls.element.StyledForm, interfaces.ILocalizable
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Label infoLabel;
		private controls.element.MyButton closeButton;
		private controls.element.MyButton actionButton;
		private interfaces.IWorkSpace workSpace;
		/// <summary>
		/// The update whose version text fills the info label; it must be non-null whenever
		/// Localize runs.
		/// </summary>
		private UpdateInfo updateInfo;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		internal AboutForm(interfaces.IWorkSpace workSpace, UpdateInfo updateInfo)
		{
			InitializeComponent();
			this.updateInfo = updateInfo;
			this.StartPosition = FormStartPosition.CenterScreen;
			// When the logo resource yields null, the window is made 50 pixels narrower instead of
			// showing a picture.
			System.Drawing.Image image = (System.Drawing.Image)ResourceConverter.GetResource(StringTable.ReadText866());
			if (image != null)
			{
				logoPictureBox.Image = image;
			}
			else
			{
				Width -= 50;
			}
			this.Icon = (System.Drawing.Icon)ResourceConverter.GetResource(StringTable.ReadText48());
			this.workSpace = workSpace;
			// Without a workspace the form is neither registered nor localized, so its texts stay
			// as the designer set them.
			if (this.workSpace != null)
			{
				this.workSpace.AddForm(this);
				// This call comes after updateInfo is assigned, because Localize reads its version
				// text.
				Localize(this.workSpace.Settings.Locale);
			}
		}
		protected override void OnClosed(EventArgs e)
		{
			if (workSpace != null)
			{
				// Balances the AddForm call made in the constructor.
				workSpace.RemoveForm(this);
			}
			base.OnClosed(e);
		}
		public void Localize(string locale)
		{
			Text = ResourceConverter.GetString(StringTable.ReadText0());
			// The label text is a format string whose two slots take a second resource string and
			// the update's version text.
			infoLabel.Text = ResourceConverter.GetString(StringTable.ReadText930(), new object[] { ResourceConverter.GetString(StringTable.ReadText720()), updateInfo.GetVersionText() });
			closeButton.Text = ResourceConverter.GetString(StringTable.ReadText564());
			actionButton.Text = ResourceConverter.GetString(StringTable.ReadText464());
		}
	}
}
