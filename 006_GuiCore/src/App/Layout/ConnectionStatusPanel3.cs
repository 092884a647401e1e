/*
 * Turns the state of the current data cache into status-bar text, refreshed each time Tick is
 * called. The code reaches the cache by casting the control point to MultiDataCache, so any other
 * implementation makes Tick throw. Once the cache is loaded, the text joins a flag-driven base
 * string and a server-supplied suffix, and a server colour may override the foreground. A change
 * in that text starts a blink countdown, and the countdown is held in fields between ticks. Before
 * the cache loads, the panel shows the cache's connection state. With no cache at all, the panel
 * is blank.
 */
using System;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using interfaces;
using core;
using utils.resources;
using App.Forms;

namespace App.Layout
{
	internal class ConnectionStatusPanel3 : Crownwood.DotNetMagic.Controls.StatusPanel, ITickable,  interfaces.ILocalizable
	{
		private IDataCacheAccessControl controlPoint;
		private string oldStatusString = "";
		/// <summary>
		/// Remaining ticks of blinking; zero means the text is shown steadily.
		/// </summary>
		private int blink = 0;

		public ConnectionStatusPanel3(IDataCacheAccessControl controlPoint)
		{
			this.controlPoint = controlPoint;
		}

		public void Tick()
		{
			string l = controlPoint.Settings.Locale;
			MultiDataCache cp = (MultiDataCache)controlPoint;
			core.data.BaseDataCache dCache = cp.DCache;
			// A missing cache clears the text and resets the blink state, so the next loaded
			// status does not blink.
			if (dCache != null)
			{
				string serConnStatus = "";
				string eServConnStatus = "";
				if (dCache.Loaded)
				{
					object ses = dCache.GetServerProperty(StringTable.LoadText220());
					// A null property counts as false and leaves the base string empty.
					bool cses = ses != null ? (bool)ses : false;
					if (cses)
					{
						serConnStatus = StringTable.LoadText221();
					}

					string wws = (string)dCache.GetServerProperty(StringTable.LoadText222());
					if (wws != null)
					{
						eServConnStatus = wws;
					}
					else
					{
						eServConnStatus = "";
					}

					object os = dCache.GetServerProperty(StringTable.LoadText223());
					if (os != null && os is System.Drawing.Color)
					{
						this.ForeColor = (System.Drawing.Color)os;
					}

					// The localized string has the LoadText224 marker removed before the suffix is
					// appended, so comparisons below use the final display text.
					serConnStatus = ResourceConverter.GetString(serConnStatus);
					serConnStatus = serConnStatus.Replace(StringTable.LoadText224(), "") + eServConnStatus;

					// An empty previous string means this is the first status since a reset, so
					// the first status shown after loading does not blink.
					if (oldStatusString != "" && oldStatusString != serConnStatus)
					{
						blink = 200;
					}
					oldStatusString = serConnStatus;

					if (blink > 0)
					{
						// Starting from 200, Text toggles at 200, 190, …, 10, which is 20 toggles,
						// and then falls through to steady display.
						if (blink % 10 == 0)
						{
							if (Text == "")
							{
								Text = serConnStatus;
							}
							else
							{
								Text = "";
							}
						}
						blink--;
					}
					else
					{
						this.Text = serConnStatus;
					}
				}
				else
				{
					// The blink state is cleared here so that, once loading finishes, the first
					// loaded status is treated as new.
					oldStatusString = "";
					blink = 0;
					serConnStatus = dCache.ConnectionState;
					serConnStatus = ResourceConverter.GetString(serConnStatus);
					serConnStatus = serConnStatus.Replace(StringTable.LoadText224(), "");
					this.Text = serConnStatus;
				}
			}
			else
			{
				oldStatusString = "";
				blink = 0;
				this.Text = "";
			}
		}

		public void Localize(string locale)
		{
		}
	}
}
