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
					case 0x112:
						switch ((int)m.WParam)
						{
							case 0xf020:
								this.HandleMinimize();
								break;
							case 0xf030:
								this.HandleMaximize();
								break;
							case 0xf120:
								this.HandleRestore();
								break;
						}
						break;
					case 0xa3:
						if ((int)m.WParam == 2)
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
