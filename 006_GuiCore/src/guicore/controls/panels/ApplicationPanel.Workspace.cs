using System;
using System.Windows.Forms;

using guicore.controls.element;
using interfaces;

namespace guicore.controls.panels
{
	public partial class ApplicationPanel
	{
		/// <summary>
		/// The main window the panel lives in
		/// </summary>
		public IWorkSpace WorkSpace
		{
			get { return Configuration.MainForm.Instance; }
		}

		/// <summary>
		/// The panel may take the size its table asks for
		/// </summary>
		protected virtual bool ClientSizable
		{
			get { return !fixedSize && WindowState == FormWindowState.Normal && PanelState != core.PanelState.Maximized; }
		}

		/// <summary>
		/// The table asks for a new width of the panel
		/// </summary>
		protected virtual void LayoutPanel_ChangeParentSizeEvent(object sender, LayoutChangeParentArgs e)
		{
			if (!ClientSizable || layoutControl == null)
			{
				e.Cancel = true;
				return;
			}
			Form form = FloatingForm;
			if (form == null)
			{
				form = this;
			}
			int frame = form.Width - layoutControl.Width;
			form.Width = e.NewWidth + frame;
		}

		/// <summary>
		/// The caption of the panel's docking window
		/// </summary>
		private void SetVisNameDockableCaption(string caption)
		{
			if (dockableContent != null)
			{
				dockableContent.Title = caption;
				dockableContent.FullTitle = caption;
			}
		}

		/// <summary>
		/// A click on any control of the panel makes the panel the active one
		/// </summary>
		private void c_MouseDown(object sender, MouseEventArgs e)
		{
			OnActivated(EventArgs.Empty);
		}

		/// <summary>
		/// The workspace of the panel is closing
		/// </summary>
		private void panelManager_UnloadWorkSpaceEvent(object sender, EventArgs e)
		{
			LinkingManagerHost = null;
		}
	}
}
