/*
 * Plugin that hands its list of actions and the running of each action to a ProviderWrapper built
 * around this host. The wrapper is started in Init, after the base initialization.
 */
using System;
using System.Windows.Forms;

using guicore.controls.element;

using interfaces;

using utils;

namespace App.Actions
{
	/// <summary>
	/// Класс, хранящий и управляющий сервисными компонентами управления
	/// </summary>
	internal class ToolbarActionHost : PluginBase
	{
		private ProviderWrapper FThread;
		
		internal ToolbarActionHost()
		{
			FThread = new ProviderWrapper(this);
		}
		
		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool result = base.Init(controlPoint, workSpace);
			// Start runs whatever base.Init returned, so the wrapper is started even when base
			// initialization reports false.
			FThread.Start();
			return result;
		}
		
		public override string[] AvailableActions
		{
			get { return (string[])FThread.ServiceControlActions; }
		}

		public override utils.resources.ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return (utils.resources.ActionResult) FThread.DoAction(actionId, args);
		}
	}
}
