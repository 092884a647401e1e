// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// Docks contents into windows on the sides of its host control (each with a splitter, shown
	/// while it holds a content) or floats them in FloatingForms, and hides and shows them.
	/// </summary>
	public class DockingManager : IDisposable
	{
		private const int DefaultZoneSize = 200;
		private readonly ContainerControl host;
		private readonly ContentCollection contents;
		private readonly Dictionary<State, WindowContent> zones = new Dictionary<State, WindowContent>();
		private readonly Dictionary<State, Splitter> splitters = new Dictionary<State, Splitter>();
		private VisualStyle style;
		private bool disposed;

		public DockingManager(ContainerControl hostControl, VisualStyle style)
		{
			host = hostControl;
			this.style = style;
			contents = new ContentCollection(this);
		}

		public ContentCollection Contents
		{
			get { return contents; }
		}

		/// <summary>Shows content docked on a side of the host, or floating.</summary>
		public void AddContentWithState(Content content, State state)
		{
			if (!contents.Contains(content))
				contents.Add(content);
			HideContent(content);
			WindowContent window;
			if (state == State.Floating)
			{
				window = new WindowContent(state);
				FloatingForm form = new FloatingForm(this, window);
				form.BackColor = StyleColors.Back(style);
				form.Text = content.FullTitle;
				form.Location = content.DisplayLocation;
				form.Size = content.FloatingSize.IsEmpty ? content.Control.Size : content.FloatingSize;
				window.AddContent(content);
				content.Place(window);
				form.Show(host.FindForm());
			}
			else
			{
				window = Zone(state);
				window.AddContent(content);
				content.Place(window);
				window.Visible = true;
				splitters[state].Visible = true;
			}
		}

		/// <summary>Shows a hidden content where it was last (docked left if it never showed).</summary>
		public void ShowContent(Content content)
		{
			if (content.Visible)
				return;
			WindowContent last = content.ParentWindowContent;
			AddContentWithState(content, last != null ? last.State : State.DockLeft);
		}

		public void HideContent(Content content)
		{
			if (!content.Visible)
				return;
			WindowContent window = content.ParentWindowContent;
			window.RemoveContent(content);
			content.Unplace();
			if (window.ContentCount > 0)
				return;
			if (window.State == State.Floating)
			{
				FloatingForm form = window.Parent as FloatingForm;
				if (form != null)
					form.Release();
			}
			else
			{
				window.Visible = false;
				splitters[window.State].Visible = false;
			}
		}

		/// <summary>The window on a side of the host, made on first use, inside the host's edge bars and outside its filling control.</summary>
		private WindowContent Zone(State state)
		{
			WindowContent zone;
			if (zones.TryGetValue(state, out zone))
				return zone;
			DockStyle dock = state == State.DockLeft ? DockStyle.Left : state == State.DockRight ? DockStyle.Right : state == State.DockTop ? DockStyle.Top : DockStyle.Bottom;
			zone = new WindowContent(state);
			zone.Dock = dock;
			zone.Size = new Size(DefaultZoneSize, DefaultZoneSize);
			zone.BackColor = StyleColors.Back(style);
			Splitter splitter = new Splitter();
			splitter.Dock = dock;
			host.Controls.Add(splitter);
			host.Controls.Add(zone);
			host.Controls.SetChildIndex(zone, 0);
			host.Controls.SetChildIndex(splitter, 0);
			foreach (System.Windows.Forms.Control control in host.Controls)
			{
				if (control.Dock == DockStyle.Fill)
				{
					host.Controls.SetChildIndex(control, 0);
					break;
				}
			}
			zones[state] = zone;
			splitters[state] = splitter;
			return zone;
		}

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			contents.Clear();
			foreach (KeyValuePair<State, WindowContent> pair in zones)
			{
				host.Controls.Remove(pair.Value);
				host.Controls.Remove(splitters[pair.Key]);
				pair.Value.Dispose();
				splitters[pair.Key].Dispose();
			}
			zones.Clear();
			splitters.Clear();
		}
	}
}
