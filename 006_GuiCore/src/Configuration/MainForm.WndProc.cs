/*
 * Sends minimize, maximize and restore system commands, and double-clicks on the caption, to the
 * form's own handlers before default processing. A caption double-click restores the window when
 * it is maximized and maximizes it otherwise. Exceptions from the handlers are traced and
 * swallowed. base.WndProc sits outside the try, so it runs afterwards for every message, handled
 * or not.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using interfaces;
using core.data;
using core;
using System.Diagnostics;
using Crownwood.DotNetMagic.Controls;
using utils.settings;
using utils;
using guicore.controls;
using guicore.controls.element;
using guicore.controls.panels;
using App.Forms;
using controls.element;

namespace Configuration
{
	partial class MainForm : StyledForm, IMessageFilter, ILocalizable, IWorkSpace, ISettable, ICommandKeyProcessor
	{
		protected override void WndProc(ref Message m)
		{
			try
			{
				switch (m.Msg)
				{
					case SysCommand:
						switch ((int)m.WParam)
						{
							case MinimizeCommand:
								this.HandleMinimize();
								break;
							case MaximizeCommand:
								this.HandleMaximize();
								break;
							case RestoreCommand:
								this.HandleRestore();
								break;
						}
						break;
					case NcLeftButtonDoubleClick:
						if ((int)m.WParam == CaptionHitTest)
						{
							if (this.WindowState == FormWindowState.Maximized)
							{
								this.HandleRestore();
							}
							else
							{
								this.HandleMaximize();
							}
						}
						break;
				}
			}
			catch (Exception exc)
			{
				Trace.WriteLine(StringTable.LoadText004(), exc.Message);
			}
			base.WndProc(ref m);
		}
	}
}
