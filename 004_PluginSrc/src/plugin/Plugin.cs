/*
 * Implements the host's IPlugin contract by forwarding every member to a PluginEngine created in
 * the constructor. Each call takes a two-step route through the nested Accessors. First a CoreFor
 * method casts the owner to Plugin and fetches its engine field. Then the matching Read or Run
 * method casts that to PluginEngine and calls the engine member with the same role. Values whose
 * types are narrower than object travel as object and are cast back in the public member.
 */
using System;
using Engine;

namespace plugin
{
	public class Plugin : core.interfaces.IPlugin, IDisposable
	{

		#region Nested type: Accessors

		internal class Accessors
		{
			#region Methods

			/// <summary>
			/// Every CoreFor method is identical. It casts the owner to Plugin and returns its
			/// engine, so a null owner throws NullReferenceException and any other type throws
			/// InvalidCastException.
			/// </summary>
			internal static object CoreForLocales(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string[] ReadLocales(object engine)
			{
				return ((PluginEngine) engine).Locales;
			}

			internal static object CoreForAvailableStrings(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string[] ReadAvailableStrings(object engine, string locale)
			{
				return ((PluginEngine) engine).GetAvailableStrings(locale);
			}

			internal static object CoreForString(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string ReadString(object engine, string stringId, string locale)
			{
				return ((PluginEngine) engine).GetString(stringId, locale);
			}

			internal static object CoreForResources(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string[] ReadResources(object engine)
			{
				return ((PluginEngine) engine).AvailableResources;
			}

			internal static object CoreForResource(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static object ReadResource(object engine, string stringId)
			{
				return ((PluginEngine) engine).GetResource(stringId);
			}

			internal static object CoreForAvailableEnabled(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string[] ReadAvailableEnabled(object engine)
			{
				return ((PluginEngine) engine).AvailableEnabled;
			}

			internal static object CoreForEnabled(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static utils.resources.BoolState ReadEnabled(object engine, string stringId)
			{
				return ((PluginEngine) engine).GetEnabled(stringId);
			}

			internal static object CoreForActions(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string[] ReadActions(object engine)
			{
				return ((PluginEngine) engine).AvailableActions;
			}

			internal static object CoreForAction(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static object RunAction(object engine, string actionId, object args)
			{
				return ((PluginEngine) engine).DoAction(actionId, (System.EventArgs) args);
			}

			internal static object CoreForPriority(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static int ReadPriority(object engine)
			{
				return ((PluginEngine) engine).Priority;
			}

			internal static object CoreForDescription(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static string ReadDescription(object engine)
			{
				return ((PluginEngine) engine).PluginDescription;
			}

			internal static object CoreForWorkSpace(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static object ReadWorkSpace(object engine)
			{
				return ((PluginEngine) engine).WorkSpace;
			}

			internal static object CoreForSettings(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static object ReadSettings(object engine)
			{
				return ((PluginEngine) engine).Settings;
			}

			internal static object CoreForControlPoint(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static object ReadControlPoint(object engine)
			{
				return ((PluginEngine) engine).ControlPoint;
			}

			internal static object CoreForInit(object owner)
			{
				return ((Plugin) owner).engine;
			}

			/// <summary>
			/// Casts the untyped arguments back to the interface types. A null for either passes
			/// the cast and reaches the engine's Init unchanged.
			/// </summary>
			internal static bool RunInit(object engine, object controlPoint, object workSpace)
			{
				return ((PluginEngine) engine).Init((interfaces.IDataCacheAccessControl) controlPoint, (interfaces.IWorkSpace) workSpace);
			}

			internal static object CoreForSettingTypes(object owner)
			{
				return ((Plugin) owner).engine;
			}

			internal static Type[] ReadSettingTypes(object engine)
			{
				return ((PluginEngine) engine).SettingTypes;
			}

			internal static object CoreForDispose(object owner)
			{
				return ((Plugin) owner).engine;
			}

			/// <summary>
			/// Each Plugin.Dispose call reaches the engine's Dispose, so the engine decides how a
			/// repeated call behaves.
			/// </summary>
			internal static void RunDispose(object engine)
			{
				((PluginEngine) engine).Dispose();
			}

			/// <summary>
			/// Each method from here on composes a CoreFor step with its Read or Run step, so every
			/// public member reaches the engine through two casts.
			/// </summary>
			internal static string[] GetLocales(object owner)
			{
				return ReadLocales(CoreForLocales(owner));
			}

			internal static string[] GetAvailableStrings(object owner, string locale)
			{
				return ReadAvailableStrings(CoreForAvailableStrings(owner), locale);
			}

			internal static string GetString(object owner, string stringId, string locale, object[] args)
			{
				return ReadString(CoreForString(owner), stringId, locale);
			}

			internal static string[] GetAvailableResources(object owner)
			{
				return ReadResources(CoreForResources(owner));
			}

			internal static object GetResource(object owner, string stringId)
			{
				return ReadResource(CoreForResource(owner), stringId);
			}

			internal static string[] GetAvailableEnabled(object owner)
			{
				return ReadAvailableEnabled(CoreForAvailableEnabled(owner));
			}

			internal static utils.resources.BoolState GetEnabled(object owner, string stringId)
			{
				return ReadEnabled(CoreForEnabled(owner), stringId);
			}

			internal static string[] GetAvailableActions(object owner)
			{
				return ReadActions(CoreForActions(owner));
			}

			internal static object DoAction(object owner, object sender, string actionId, object args)
			{
				return RunAction(CoreForAction(owner), actionId, args);
			}

			internal static int GetPriority(object owner)
			{
				return ReadPriority(CoreForPriority(owner));
			}

			internal static string GetPluginDescription(object owner)
			{
				return ReadDescription(CoreForDescription(owner));
			}

			internal static object GetWorkSpace(object owner)
			{
				return ReadWorkSpace(CoreForWorkSpace(owner));
			}

			internal static object GetSettings(object owner)
			{
				return ReadSettings(CoreForSettings(owner));
			}

			internal static object GetControlPoint(object owner)
			{
				return ReadControlPoint(CoreForControlPoint(owner));
			}

			internal static bool Init(object owner, object controlPoint, object workSpace)
			{
				return RunInit(CoreForInit(owner), controlPoint, workSpace);
			}

			internal static Type[] GetSettingTypes(object owner)
			{
				return ReadSettingTypes(CoreForSettingTypes(owner));
			}

			internal static void Dispose(object owner)
			{
				RunDispose(CoreForDispose(owner));
			}
			#endregion
		}

		#endregion

		/// <summary>
		/// Passes the locale unchanged; what an unknown or null locale yields depends on the
		/// engine.
		/// </summary>
		public string[] GetAvailableStrings(string locale)
		{
			return Accessors.GetAvailableStrings(this, locale);
		}

		public string GetString(string stringId, string locale, params object[] args)
		{
			return Accessors.GetString(this, stringId, locale, args);
		}

		public object GetResource(string stringId)
		{
			return Accessors.GetResource(this, stringId);
		}

		public utils.resources.BoolState GetEnabled(string stringId)
		{
			return Accessors.GetEnabled(this, stringId);
		}

		public utils.resources.ActionResult DoAction(object sender, string actionId, System.EventArgs args)
		{

			// The object result is unboxed or cast to ActionResult here, which throws
			// InvalidCastException if the engine's DoAction returns another type.
			return (utils.resources.ActionResult) Accessors.DoAction(this, sender, actionId, args);

		}

		/// <summary>
		/// Creates the engine eagerly and passes it this Plugin, which the engine stores as its
		/// owner, so each plugin and its engine reference each other from construction on.
		/// </summary>
		public Plugin() { engine = new PluginEngine(this); }
		public string[] Locales { get { return Accessors.GetLocales(this); } }
		public string[] AvailableActions { get { return Accessors.GetAvailableActions(this); } }
		public string PluginDescription { get { return Accessors.GetPluginDescription(this); } }
		/// <summary>
		/// Cast from object back to SessionSettings, so the engine's Settings value must be that
		/// type or null. WorkSpace and ControlPoint below follow the same rule for their
		/// interfaces.
		/// </summary>
		public core.SessionSettings Settings { get { return (core.SessionSettings) Accessors.GetSettings(this); } }
		public Type[] SettingTypes { get { return Accessors.GetSettingTypes(this); } }
		public string[] AvailableResources { get { return Accessors.GetAvailableResources(this); } }

		public int Priority { get { return Accessors.GetPriority(this); } }

		public interfaces.IWorkSpace WorkSpace { get { return (interfaces.IWorkSpace) Accessors.GetWorkSpace(this); } }

		public interfaces.IDataCacheAccessControl ControlPoint { get { return (interfaces.IDataCacheAccessControl) Accessors.GetControlPoint(this); } }

		public string[] AvailableEnabled { get { return Accessors.GetAvailableEnabled(this); } }

		/// <summary>
		/// Forwards both host objects to the engine's Init and returns its bool unchanged. The
		/// WorkSpace and ControlPoint properties later read the engine's values rather than these
		/// arguments.
		/// </summary>
		public bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
		{

			return Accessors.Init(this, controlPoint, workSpace);
		}

		/// <summary>
		/// Disposes only the engine; the Plugin keeps its engine reference afterwards.
		/// </summary>
		public void Dispose() { Accessors.Dispose(this); }

		/// <summary>
		/// Assigned only in the constructor and read by every accessor, so it is set from
		/// construction on.
		/// </summary>
		private PluginEngine engine;
	}
}
