/*
 * Keeps, for each hot-key action, its shortcut as an int, filled by a depth-first walk of a
 * hot-key tree and later written back onto a tree by the same walk. The getter and setter marked
 * with the "hk1" ArrayConverter attributes turn that table into "action=shortcut" strings and
 * back. Clone gives the copy its own table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

using utils.settings;

namespace Dialogs
{
	#region Settings
	[ClassConverter( "HotKeysManagerSettings", typeof( HotKeySettings ) )]
	internal class HotKeySettings : ICloneable
	{
		/// <summary>
		/// Keyed by action, one entry per distinct action; when two hot keys share an action, the
		/// one visited later wins.
		/// </summary>
		private Hashtable FHKsC = new Hashtable();

		public HotKeySettings()
		{
		}

		/// <summary>
		/// Keeps the shortcut of every hot key of the tree
		/// </summary>
		internal void StoreShortcuts(guicore.hotkeys.HotKey root)
		{
			// Cleared first so that actions missing from the new tree keep no old shortcut.
			FHKsC.Clear();
			Collect(root);
		}

		private void Collect(guicore.hotkeys.HotKey hotKey)
		{
			if (hotKey.Action != null)
			{
				// The parent is stored before its children are visited.
				FHKsC[hotKey.Action] = hotKey.IntShortcut;
			}
			foreach (guicore.hotkeys.HotKey item in hotKey.Items)
			{
				Collect(item);
			}
		}

		/// <summary>
		/// Gives the kept shortcuts to the hot keys of the tree
		/// </summary>
		internal void ApplyShortcuts(guicore.hotkeys.HotKey root)
		{
			// A hot key whose action has no kept entry keeps its current shortcut.
			if (root.Action != null && FHKsC.ContainsKey(root.Action))
			{
				// The value is held as a boxed int, so it is unboxed to int before the cast to the
				// shortcut enum.
				root.Shortcut = (System.Windows.Forms.Shortcut)(int)FHKsC[root.Action];
			}
			foreach (guicore.hotkeys.HotKey item in root.Items)
			{
				ApplyShortcuts(item);
			}
		}

		/// <summary>
		/// The kept hot keys as "action=shortcut" records
		/// </summary>
		[ArrayConverter("hk1", typeof(string), 1)]
		public string[] GetEntries()
		{
			List<string> entries = new List<string>();
			// Records come out in Hashtable order, not tree order.
			foreach (DictionaryEntry entry in FHKsC)
			{
				entries.Add(entry.Key + "=" + entry.Value);
			}
			return entries.ToArray();
		}

		[ArrayConverter("hk1", typeof(string), 2)]
		public void SetEntries(string[] value)
		{
			FHKsC.Clear();
			if (value != null)
			{
				foreach (string entry in value)
				{
					// Splitting at the last '=' lets an action hold '=': "a=b=131072" gives key
					// "a=b" and shortcut 131072; an empty action or a non-numeric shortcut skips
					// the record.
					int separator = entry.LastIndexOf('=');
					int shortcut;
					if (separator > 0 && int.TryParse(entry.Substring(separator + 1), out shortcut))
					{
						FHKsC[entry.Substring(0, separator)] = shortcut;
					}
				}
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			HotKeySettings clone = (HotKeySettings)MemberwiseClone();
			// MemberwiseClone would leave both objects sharing one table, so the table is copied.
			clone.FHKsC = (Hashtable)FHKsC.Clone();
			return clone;
		}

		#endregion ICloneable Members
	}

	#endregion Settings
}
