/*
 * Static hub through which library code asks the host application for strings, resources, enabled
 * states, actions, plugins and setting types. Each method raises its event when a handler is
 * subscribed; otherwise it returns a fallback: null, the unchanged id, ActionResult.Unprocessed or
 * BoolState.Undefied.
 */
using System;

namespace utils.resources
{
	public class ResourceConverter
	{
		/// <summary>
		/// Appended to a string id to form its hint key, so "Save" becomes "SaveTIP_SUFFIXE".
		/// </summary>
		public const string TIP_SUFFIXE = "TIP_SUFFIXE";

		public static event RequestHelpDelegate OnRequestHelp;
		/// <summary>
		/// With several handlers on an event that returns a value, the caller gets the last
		/// handler's result.
		/// </summary>
		public static event GetStringDelegate OnGetString;
		public static event GetLocalesDelegate OnGetLocales;
		public static event GetResourceDelegate OnGetResource;
		public static event GetEnabledDelegate OnGetEnabled;
		public static event DoActionDelegate OnDoAction;
		public static event LoadPluginDelegate OnLoadPlugin;
		public static event GetTypesDelegate OnGetSettingsTypes;

		public static string[] GetLocales()
		{
			return OnGetLocales != null ? OnGetLocales() : null;
		}

		public static void RequestHelp(Object sender)
		{
			if (OnRequestHelp != null)
				OnRequestHelp(sender);
		}

		public static string CreateHintKey(string localeKey)
		{
			return localeKey + ResourceConverter.TIP_SUFFIXE;
		}

		public static Type[] GetSettingTypes()
		{
			return OnGetSettingsTypes != null ? OnGetSettingsTypes() : null;
		}

		public static ActionResult LoadPlugin(Object pluginObject)
		{
			return OnLoadPlugin != null ? OnLoadPlugin(pluginObject) : ActionResult.Unprocessed;
		}

		public static string GetHintString(String stringId, params Object[] args)
		{
			return GetString(stringId + ResourceConverter.TIP_SUFFIXE, args);
		}

		public static string GetString(string stringId, params Object[] args)
		{
			// Without a handler the id itself comes back, so untranslated text shows its key.
			return OnGetString != null ? OnGetString(stringId, args) : stringId;
		}

		public static Object GetResource(string stringId)
		{
			return OnGetResource != null ? OnGetResource(stringId) : null;
		}

		public static BoolState GetEnabled(string stringId)
		{
			return OnGetEnabled != null ? OnGetEnabled(stringId) : BoolState.Undefied;
		}

		public static ActionResult DoAction(object sender, string stringId, EventArgs args)
		{
			return OnDoAction != null ? OnDoAction(sender, stringId, args) : ActionResult.Unprocessed;
		}
	}
}
