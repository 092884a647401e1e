using System;
using System.Collections.Generic;
using System.Reflection;

using utils.settings;

namespace App.Actions
{
	/// <summary>
	/// The settings classes of GuiCore for the serialiser (SettingsProvider.SettingTypes)
	/// </summary>
	internal partial class SettingTypesStore
	{
		/// <summary>
		/// Collects the classes of this assembly that carry a ClassConverter (what program.ini and Layout.xml keep)
		/// </summary>
		internal void wj()
		{
			List<Type> types = new List<Type>();
			Type[] all;
			try
			{
				all = typeof(SettingTypesStore).Assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				all = e.Types;
			}
			foreach (Type type in all)
			{
				if (type != null && !type.IsAbstract && type.GetCustomAttributes(typeof(ClassConverterAttribute), false).Length > 0)
				{
					types.Add(type);
				}
			}
			types.Sort(delegate(Type a, Type b) { return string.CompareOrdinal(a.FullName, b.FullName); });
			cache = types.ToArray();
		}

		/// <summary>The settings classes (Type[])</summary>
		internal object eka
		{
			get
			{
				if (cache == null)
				{
					wj();
				}
				return cache;
			}
		}
	}

	/// <summary>
	/// The images of GuiCore and its English string table (ResourceProvider)
	/// </summary>
	internal partial class PanelSettings
	{
		private Dictionary<string, string> Texts
		{
			get
			{
				if (selectedValue == null)
				{
					wj();
				}
				return (Dictionary<string, string>)selectedValue;
			}
		}

		/// <summary>
		/// Loads the string table: the English texts, with the version, framework and platform filled in
		/// </summary>
		internal void wj()
		{
			Dictionary<string, string> texts = EnglishStrings.Create();
			foreach (string key in new List<string>(texts.Keys))
			{
				switch (texts[key])
				{
					case "@version":
						texts[key] = (global::utils.Utils.EntryAssembly ?? typeof(PanelSettings).Assembly).GetName().Version.ToString();
						break;
					case "@framework":
						texts[key] = ".NET " + Environment.Version;
						break;
					case "@platform":
						texts[key] = Environment.OSVersion.ToString();
						break;
				}
			}
			selectedValue = texts;
			minValue = new string[] { EnglishStrings.Locale };
			if (defaultValue == null)
			{
				defaultValue = 0;
			}
		}

		/// <summary>Ids of the images (string[])</summary>
		internal object edv
		{
			get
			{
				string[] keys = new string[converters.Count];
				converters.Keys.CopyTo(keys, 0);
				return keys;
			}
		}

		/// <summary>Priority of the resource plug-in (int, between minValue and maxValue): the common one</summary>
		internal object edu
		{
			get { return defaultValue ?? 0; }
		}

		/// <summary>The locales of the string table (string[])</summary>
		internal object edo
		{
			get
			{
				if (minValue == null)
				{
					wj();
				}
				return minValue;
			}
		}

		/// <summary>The ids of the string table (string[])</summary>
		internal object edp
		{
			get
			{
				string[] keys = new string[Texts.Count];
				Texts.Keys.CopyTo(keys, 0);
				return keys;
			}
		}

		/// <summary>The image of the id, null when GuiCore has none</summary>
		internal object wp(string stringId)
		{
			object resource;
			if (stringId != null && converters.TryGetValue(stringId, out resource))
			{
				return resource;
			}
			return null;
		}

		/// <summary>
		/// The text of the id (the English one for any locale), formatted with the arguments; null when GuiCore has none
		/// </summary>
		internal object wp(string stringId, string locale, object[] args)
		{
			string text;
			if (stringId == null || !Texts.TryGetValue(stringId, out text))
			{
				return null;
			}
			if (args != null && args.Length > 0 && text.IndexOf('{') >= 0)
			{
				try
				{
					return string.Format(text, args);
				}
				catch (FormatException)
				{
				}
			}
			return text;
		}
	}
}
