using System;
using System.Windows.Forms;
using App.Forms;
using Dialogs;

namespace guicore.hotkeys
{
	/// <summary>
	/// Class encapsulates core logic of the program hotkeys management
	/// </summary>
	public class HotKeysManager : global::interfaces.ILocalizable, utils.settings.ISettable
	{
		private HotKey rootHotKey = new HotKey(Shortcut.None, StringTable.LoadText190());
		
		private static HotKeysManager instance;
		/// <summary>
		/// Property encapsaltes the behaviour of singleton instance returning
		/// (implementation of the singleton pattern)
		/// </summary>
		public static HotKeysManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new HotKeysManager();
				}

				return instance;
			}
		}

		/// <summary>
		/// Constructor of the class
		/// </summary>
		public HotKeysManager()
		{ }

		/// <summary>
		/// Adds new root category to the root categories list
		/// </summary>
		/// <param name="category"></param>
		public void AddCategory(HotKey category)
		{
			this.rootHotKey.Items.Add(category);
		}

		/// <summary>
		/// Method shows the screen with settings and edit abilities - the screen
		/// that represents this HotKey Manager settings and let user change it
		/// </summary>
		public void ShowSettingsScreen(string locale)
		{			
			ShortcutEditorForm screen = new ShortcutEditorForm(this.rootHotKey, locale);
			screen.Show();
		}

		public int GetKeyCodeFor(string actionCode)
		{			
			foreach(HotKey rootKey in rootHotKey.Items)
			{
				if(actionCode == rootKey.Action)
				{
					return rootKey.IntShortcut;
				}
				foreach (HotKey fstLvlKey in rootKey.Items)
				{
					if (actionCode == fstLvlKey.Action)
					{
						return fstLvlKey.IntShortcut;
					}
					foreach (HotKey sndLvlKey in fstLvlKey.Items)
					{
						if (actionCode == sndLvlKey.Action)
						{
							return sndLvlKey.IntShortcut;
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// gets shortcut for a specified action 
		/// </summary>
		/// <param name="actionCode"></param>
		/// <returns></returns>
		public Shortcut GetShortcutForAction(string actionCode)
		{
			int keyCode = GetKeyCodeFor(actionCode);
			return (Shortcut)keyCode;
		}

		#region Settings
		public bool CheckSettings(ICloneable settings)
		{
			return settings is HotKeySettings;
		}

		/// <summary>
		/// This class provides ability to save all the settings to XmlDocument
		/// and get them back to set them to the class while internall application work
		/// </summary>
		public ICloneable Settings
		{
			get
			{
				HotKeySettings settings = new HotKeySettings();
				settings.StoreShortcuts(this.rootHotKey);
				return settings;
			}
			set
			{
				HotKeySettings settings = value as HotKeySettings;
				if (settings != null)
				{
					settings.ApplyShortcuts(this.rootHotKey);
				}
			}
		}
		#endregion
		#region ILocalizible Members

		public void Localize(string locale)
		{
			rootHotKey.Localize(locale);
		}
		#endregion


		/// <summary>
		/// gets the "human readable" string from the shortcut KEY code
		/// </summary>
		/// <param name="shortcut"></param>
		/// <returns></returns>
		public static string GetShortcutText(Shortcut shortcut)
		{
			char chCode = (char)((int)shortcut & ushort.MaxValue);

			if (shortcut == (Shortcut)Keys.Add)
				return StringTable.LoadText191();

			if (shortcut == (Shortcut)Keys.Subtract)
				return StringTable.LoadText003();

			// shortcut is a number key
			if (chCode >= (char)Keys.D0 && chCode <= (char)Keys.D9)
			{
				string text = "";
				int modifiers = ((int)shortcut) & unchecked((int)0xFFFF0000);
				if ((modifiers & (int)Keys.Shift) != 0)
					text += StringTable.LoadText192();
				if ((modifiers & (int)Keys.Control) != 0)
					text += StringTable.LoadText193();
				if ((modifiers & (int)Keys.Alt) != 0)
					text += StringTable.LoadText194();
				text += chCode;
				return text;
			}

			// there is a human readable method for all the shortcut codes on the
			// Keys enumeration, use the surrogate method
			KeysConverter interpretor = new KeysConverter();
			string shortcutResult = interpretor.ConvertToString((Keys)shortcut);
			return shortcutResult;
		}
	}
}
