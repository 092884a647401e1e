// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// A tool window holding a floating content; closing it hides the content. It keeps the
	/// content's DisplayLocation and FloatingSize up to date.
	/// </summary>
	public class FloatingForm : Form
	{
		private readonly DockingManager manager;
		private readonly WindowContent window;
		private bool releasing;

		internal FloatingForm(DockingManager manager, WindowContent window)
		{
			this.manager = manager;
			this.window = window;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			window.Dock = DockStyle.Fill;
			Controls.Add(window);
		}

		/// <summary>Closes the form once its content has left it.</summary>
		internal void Release()
		{
			if (releasing)
				return;
			releasing = true;
			Close();
			Dispose();
		}

		protected override void OnLocationChanged(System.EventArgs e)
		{
			base.OnLocationChanged(e);
			foreach (Content content in window.Contents)
				content.DisplayLocation = Location;
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			foreach (Content content in window.Contents)
				content.FloatingSize = Size;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (!e.Cancel && !releasing)
			{
				releasing = true;
				foreach (Content content in window.Contents)
					manager.HideContent(content);
			}
		}
	}
}
