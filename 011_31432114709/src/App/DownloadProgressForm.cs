/*
 * Progress window for an update download, placed by the workspace as a tip form in its bottom-left
 * corner. When it closes, it first calls any handler held in closedHandler and then leaves the
 * workspace.
 */
using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class DownloadProgressForm: controls.element.StyledForm, interfaces.ILocalizable
	{
		private UpdateInfo updateInfo;
		private interfaces.IWorkSpace workSpace;
		/// <summary>
		/// Invoked from OnClosed before the form is removed from the workspace.
		/// </summary>
		private EventHandler closedHandler;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar;
		private controls.element.MyButton cancelButton;
		private System.Windows.Forms.Label statusLabel;
		public DownloadProgressForm(interfaces.IWorkSpace workSpace, UpdateInfo updateVersion)
		{
			InitializeComponent();
			this.Icon = (System.Drawing.Icon)ResourceConverter.GetResource(StringTable.ReadText48());
			// With a manual start position, the workspace's AddTipForm decides the location
			// instead of Windows centering the form.
			this.StartPosition = FormStartPosition.Manual;
			this.workSpace = workSpace;
			updateInfo = updateVersion;
			if (this.workSpace != null)
			{
				// The texts are localized before the form is handed to the workspace.
				Localize(this.workSpace.Settings.Locale);
				this.workSpace.AddTipForm(this, interfaces.WorkSpaceCorner.BottomLeft);
			}
		}
		internal delegate void ProgressChangedHandler(int bytesLoaded, int bytesToLoad);
		protected override void OnClosed(EventArgs e)
		{
			// The handler gets this form as sender; a null handler is skipped.
			if (closedHandler != null)
			{
				closedHandler(this, e);
			}
			if (workSpace != null)
			{
				workSpace.RemoveForm(this);
			}
			base.OnClosed(e);
		}
		public void Localize(string locale)
		{
			cancelButton.Text = ResourceConverter.GetString(StringTable.ReadText1144());
			this.Text = ResourceConverter.GetString(StringTable.ReadText680());
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
