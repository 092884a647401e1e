using System;
using System.ComponentModel;
using System.Windows.Forms;
using guicore.interfaces;
using utils.resources;

namespace Engine
{
	/// <summary>
	/// The after-hour session: while it runs the terminal asks to confirm every new order, order change and
	/// position opening (three terminal settings, each switched by its settings converter, see FirstResource,
	/// SecondResource, ThirdResource); ending it gives the settings back the values the user had.
	/// Actions: start (StartSession), end (EndSession), status (ShowStatus) and the menu items (AddMenuItems).
	/// </summary>
	partial class PluginEngine
	{
		private object[] savedValues;
		private DateTime started;

		#region Plug-in members

		internal string[] Locales
		{
			get { return new string[] { "en" }; }
		}

		internal string[] GetAvailableStrings(string locale)
		{
			return new string[] { (string) EncryptedStrings.Text0(), (string) EncryptedStrings.Text152(), (string) EncryptedStrings.Text36() };
		}

		internal string GetString(string stringId, string locale)
		{
			if (stringId == (string) EncryptedStrings.Text0())
			{
				return "Start after-hour session";
			}

			if (stringId == (string) EncryptedStrings.Text152())
			{
				return "End after-hour session";
			}

			if (stringId == (string) EncryptedStrings.Text36())
			{
				return "After-hour session status";
			}

			return null;
		}

		internal string[] AvailableResources
		{
			get { return new string[0]; }
		}

		internal object GetResource(string stringId)
		{
			return null;
		}

		internal string[] AvailableEnabled
		{
			get { return new string[] { (string) EncryptedStrings.Text0(), (string) EncryptedStrings.Text152() }; }
		}

		internal BoolState GetEnabled(string stringId)
		{
			if (stringId == (string) EncryptedStrings.Text0())
			{
				return savedValues == null ? BoolState.True : BoolState.False;
			}

			if (stringId == (string) EncryptedStrings.Text152())
			{
				return savedValues != null ? BoolState.True : BoolState.False;
			}

			return BoolState.Undefined;
		}

		internal string[] AvailableActions
		{
			get { return Accessors.GetKeys1(this); }
		}

		internal object DoAction(string actionId, EventArgs args)
		{
			string[] actions = Accessors.GetKeys2(this);
			if (actionId == actions[0])
			{
				return Accessors.RaiseFirst(this, args);
			}

			if (actionId == actions[1])
			{
				return Accessors.RaiseSecond(this, args);
			}

			if (actionId == actions[2])
			{
				return Accessors.RaiseThird(this, args);
			}

			if (actionId == actions[3])
			{
				return Accessors.RaiseFourth(this, args);
			}

			return ActionResult.Unprocessed;
		}

		internal int Priority
		{
			get { return 0; }
		}

		internal string PluginDescription
		{
			get { return (string) EncryptedStrings.Text190(); }
		}

		internal object WorkSpace
		{
			get { return Accessors.GetWorkSpace1(this); }
		}

		internal object Settings
		{
			get { return Accessors.GetSettings(this); }
		}

		internal object ControlPoint
		{
			get { return Accessors.GetControlPoint1(this); }
		}

		internal Type[] SettingTypes
		{
			get { return new Type[0]; }
		}

		internal bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
		{
			this.controlPoint = controlPoint;
			this.settings = controlPoint.Settings;
			this.workSpace = workSpace;
			keys = new string[] { (string) EncryptedStrings.Text0(), (string) EncryptedStrings.Text152(), (string) EncryptedStrings.Text36(), "get_menu" };
			Form form = workSpace as Form;
			if (form != null)
			{
				// the program saves its settings once the main window has closed, before it disposes the plug-ins
				form.FormClosed += delegate { Dispose(); };
			}

			return true;
		}

		internal void Dispose()
		{
			if (savedValues != null)
			{
				EndSession(EventArgs.Empty);
			}
		}

		#endregion

		#region Actions

		/// <summary>
		/// The three terminal settings the session switches, in the order of their converters.
		/// </summary>
		private PropertyDescriptor[] SessionProperties()
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Accessors.GetSettings(this));
			return new PropertyDescriptor[] { properties[Accessors.FirstText1()], properties[Accessors.SecondText1()], properties[Accessors.ThirdText1()] };
		}

		/// <summary>
		/// Starts the session: keeps the user's values of the three settings and gives them their after-hour values.
		/// </summary>
		internal object StartSession(EventArgs args)
		{
			if (savedValues == null)
			{
				object target = Accessors.GetSettings(this);
				PropertyDescriptor[] properties = SessionProperties();
				object[] values = new object[] { Accessors.ConvertFirst1(properties[0].Converter), Accessors.ConvertSecond1(properties[1].Converter), Accessors.ConvertThird1(properties[2].Converter) };
				savedValues = new object[properties.Length];
				for (int i = 0; i < properties.Length; i++)
				{
					savedValues[i] = properties[i].GetValue(target);
					properties[i].SetValue(target, values[i]);
				}

				string[] vendors = controlPoint.ActiveVendors;
				started = (vendors != null && vendors.Length > 0) ? controlPoint.GetServerTime(vendors[0]) : DateTime.Now;
			}

			return new ActionResult(true);
		}

		/// <summary>
		/// Ends the session: the three settings get back the values the user had.
		/// </summary>
		internal object EndSession(EventArgs args)
		{
			if (savedValues != null)
			{
				object target = Accessors.GetSettings(this);
				PropertyDescriptor[] properties = SessionProperties();
				for (int i = 0; i < properties.Length; i++)
				{
					properties[i].SetValue(target, savedValues[i]);
				}

				savedValues = null;
			}

			return new ActionResult(true);
		}

		/// <summary>
		/// Tells whether the session runs, and since when (server time).
		/// </summary>
		internal object ShowStatus(EventArgs args)
		{
			string text = savedValues != null
				? String.Format(ResourceConverter.GetString((string) EncryptedStrings.Text226()), started)
				: ResourceConverter.GetString("Not running");
			workSpace.ShowMessage(text, ResourceConverter.GetString(PluginDescription), MessageBoxIcon.Information);
			return new ActionResult(true);
		}

		/// <summary>
		/// Puts the session's commands in the main menu.
		/// </summary>
		internal object AddMenuItems(EventArgs args)
		{
			AskMenuArgs menuArgs = args as AskMenuArgs;
			if (menuArgs != null && menuArgs.MenuGroup == interfaces.MenuGroup.MainMenu)
			{
				core.interfaces.IPlugin plugin = (core.interfaces.IPlugin) Accessors.GetOwner1(this);
				string[] actions = Accessors.GetKeys1(this);
				for (int i = 0; i < 3; i++)
				{
					menuArgs.Items.Add(new UICommand(actions[i], null, plugin, actions[i], 700 + i));
				}
			}

			return ActionResult.Unprocessed;
		}

		#endregion
	}
}
