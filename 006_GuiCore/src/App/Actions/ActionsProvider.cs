using System;
using System.Windows.Forms;
using interfaces;

namespace App.Actions
{
	/// <summary>
	/// Plugin item.
	/// </summary>
	internal partial class ProviderWrapper : PanelBase
	{
		private object state;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent node.</param>
		internal ProviderWrapper(PluginBase parent) : base(parent) { }
	}

	/// <summary>
	/// Node plugin.
	/// </summary>
	internal class ActionsProvider : PluginBase
	{
		private ModuleWrapper module;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ActionsProvider() { module = new ModuleWrapper(this); }

		/// <summary>
		/// Initialization.
		/// </summary>
		/// <param name="controlPoint">Data cache access.</param>
		/// <param name="workSpace">Workspace of the application.</param>
		/// <returns>
		/// <b>True</b>, if the initialization had been successful.
		/// Otherwise - <b>False</b>.
		/// </returns>
		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool result = base.Init(controlPoint, workSpace);
			module.wj();
			return result;
		}

		/// <summary>
		/// The array of the actions' names which are supported
		/// by the implementor
		/// </summary>
		public override string[] AvailableActions
		{
			get { return (string[])module.ehi; }
		}
		
		/// <summary>
		/// The common method that receives the request to perform
		/// an action and calls a specific action method.
		/// </summary>
		/// <remarks>
		/// The method is supposed to run the action specific method
		/// (passing some procesed event parameter when it is necessary).
		/// The action specific method can return additional infomation
		/// which will be encapsulated into the ActionResult and returned
		/// to the method caller.
		/// </remarks>
		/// <param name="sender">
		/// The reference to the object that has initialized this running.
		/// If this parameter is <b>null</b> the running was initialized
		/// by user.
		/// </param>
		/// <param name="actionId">
		/// The identifier of the action to be performed.
		/// </param>
		/// <param name="args">
		/// Additional information for the action specific method.
		/// This parameter usually represents data that is
		/// sent by the event.
		/// </param>
		/// <returns>
		/// The information that provides action specific method result.
		/// </returns>
		public override utils.resources.ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return (utils.resources.ActionResult)module.bhp(actionId, args);
		}
	}

	/// <summary>
	/// Node plugin.
	/// </summary>
	internal class ResourcesAndActionsProvider : PluginBase
	{
		ControlActionMap actionMap;

		internal ResourcesAndActionsProvider() { actionMap = new ControlActionMap(this); }

		/// <summary>
		/// Initialization
		/// </summary>
		/// <param name="workSpace"><see cref="IWorkSpace"/></param>
		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool result = base.Init(controlPoint, workSpace);
			actionMap.wj();
			return result;
		}

		/// <summary>
		/// The array of the resources' identifiers which are supported
		/// by the implementor
		/// </summary>
		/// <remarks>
		/// This method provides methods that retrieves the resources provided by
		/// the implementor class. Every resource can be retrieved by the appropriate
		/// Get specific resource method.
		/// </remarks>
		public override string[] AvailableResources
		{
			get { return (string[])actionMap.egt; }
		}

		/// <summary>
		/// Gets the resource by string identifier
		/// </summary>
		/// <param name="stringId">
		/// resource's identifier
		/// </param>
		public override object GetResource(string stringId)
		{
			return actionMap.axp(stringId);
		}

		/// <summary>
		/// The array of the actions' names which are supported
		/// by the implementor
		/// </summary>
		public override string[] AvailableActions
		{
			get { return (string[])actionMap.egu; }
		}

		/// <summary>
		/// The common method that receives the request to perform
		/// an action and calls a specific action method.
		/// </summary>
		/// <remarks>
		/// The method is supposed to run the action specific method
		/// (passing some procesed event parameter when it is necessary).
		/// The action specific method can return additional infomation
		/// which will be encapsulated into the ActionResult and returned
		/// to the method caller.
		/// </remarks>
		/// <param name="sender">
		/// The reference to the object that has initialized this running.
		/// If this parameter is <b>null</b> the running was initialized
		/// by user.
		/// </param>
		/// <param name="actionId">
		/// The identifier of the action to be performed.
		/// </param>
		/// <param name="args">
		/// Additional information for the action specific method.
		/// This parameter usually represents data that is
		/// sent by the event.
		/// </param>
		/// <returns>
		/// The information that provides action specific method result.
		/// </returns>
		public override utils.resources.ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return (utils.resources.ActionResult)actionMap.axp(actionId, args);
		}
	}
}
