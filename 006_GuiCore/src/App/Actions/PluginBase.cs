/*
 * Gives plug-ins a base that answers every query with null, BoolState.DoesntMatter,
 * ActionResult.Unprocessed, 0 or an empty string, so a subclass overrides only the members it
 * serves. Init stores the control point, its session settings and the workspace for later reads.
 * GetString is guarded against re-entry on the same thread. PluginAdapter routes strings and
 * actions to a ControlActionSet that is built around the adapter and reset on each Init.
 */
#region Using directives

using System;
using System.Windows.Forms;

using interfaces;
using utils.resources;
using core;

#endregion

namespace App.Actions
{
	abstract class PluginBase : core.interfaces.IPlugin, System.IDisposable
	{
		private IWorkSpace workSpace;
		private SessionSettings settings;
		private IDataCacheAccessControl controlPoint;

		public virtual string[] Locales
		{
			get { return null; }
		}

		public virtual string[] GetAvailableStrings(string locale)
		{
			return null;
		}

		/// <summary>
		/// Set while a plug-in of GuiCore passes a string question on to the other plug-ins: the registry asks
		/// GuiCore's plug-ins again, and they let the others answer
		/// </summary>
		[ThreadStatic]
		private static bool askingOthers;

		public virtual string GetString(string stringId, string locale, params object[] args)
		{
			// A nested call on the same thread gets null at once instead of recursing.
			// ThreadStatic gives each thread its own flag, so other threads are not held back.
			if (askingOthers)
			{
				return null;
			}
			askingOthers = true;
			// The finally block clears the flag even when the lookup throws; otherwise every later
			// call on this thread would return null.
			try
			{
				return ResourceConverter.GetString(stringId, args);
			}
			finally
			{
				askingOthers = false;
			}
		}	
	
		public virtual string[] AvailableResources
		{
			get { return null; }
		}
	
		public virtual object GetResource(string stringId)
		{
			return null;
		}
	
		public virtual string[] AvailableEnabled
		{
			get { return null; }
		}
	
		public virtual BoolState GetEnabled(string stringId)
		{
			return BoolState.DoesntMatter;
		}
		
		public virtual string[] AvailableActions
		{
			get { return null; }
		}
	
		public virtual ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return ActionResult.Unprocessed;
		}
	
		public virtual int Priority
		{
			get { return 0; }
		}

		public virtual string PluginDescription
		{
			get { return ""; }
		}

		public IWorkSpace WorkSpace
		{
			get { return this.workSpace; }
		}

		public SessionSettings Settings
		{
			get { return this.settings; }
		}

		public IDataCacheAccessControl ControlPoint
		{
			get { return this.controlPoint; }
		}
	
		public virtual bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			this.controlPoint = controlPoint;
			// Settings are read only from a non-null control point; with null, Settings keeps its
			// earlier value.
			if (controlPoint != null)
				this.settings = controlPoint.Settings;
			this.workSpace = workSpace;
			return true;
		}

		#region IDisposable

		public virtual void Dispose()
		{
		}
	
		#endregion

		public virtual Type[] SettingTypes
		{
			get { return null; }
		}
	}

	class PluginAdapter : PluginBase
	{
		/// <summary>
		/// Unrelated to the base Settings property, which returns the session settings.
		/// </summary>
		private ControlActionSet settings;

		internal PluginAdapter()
		{
			// Created once per adapter and given the adapter itself; Init resets it rather than
			// replacing it.
			this.settings = new ControlActionSet(this);
		}

		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool b = base.Init(controlPoint, workSpace);

			// Runs after base.Init, so ControlPoint, Settings and WorkSpace are already set when
			// the set resets; the base result is returned unchanged.
			this.settings.Reset();

			return b;
		}

		public override string[] Locales
		{
			get { return (string[])this.settings.locales; }
		}

		public override string[] GetAvailableStrings(string locale)
		{
			return (string[])this.settings.fields;
		}

		public override string GetString(string stringId, string locale, params object[] args)
		{
			// Skips the base re-entry guard; locale and args are ignored and only the id reaches
			// the set.
			return (string)this.settings.GetText(stringId);
		}

		public override string[] AvailableActions
		{
			get { return (string[])this.settings.actions; }
		}

		public override ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return (ActionResult)this.settings.DoAction(actionId, args);
		}
	}
}
