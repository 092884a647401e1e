/*
 * Exposes resources and actions through a PluginBinding that the constructor creates for this
 * module, so every lookup is passed to that binding. Init runs the base setup before loading the
 * binding, and the name properties cast the binding's collections to string arrays.
 */
using System;
using interfaces;

namespace App.Actions
{
    partial class ModuleWrapper : PanelBase
    {
        object state;
        internal ModuleWrapper(PluginBase control)
            : base(control)
        {
        }
    }
    class ResourceModule : PluginBase
    {
        private PluginBinding rm;

        internal ResourceModule()
        {
            rm = new PluginBinding(this);
        }

        public override bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
        {
            bool res = base.Init(controlPoint, workSpace);
            // Loading comes after base Init, and the base result is returned whatever the load
            // does.
            rm.Load();
            return res;
        }

        public override string[] AvailableResources
        {
            get
            {
                return (string[])rm.ResourceNames;
            }
        }
        public override object GetResource(string stringId)
        {
            return rm.Resolve(stringId);
        }
        public override string[] AvailableActions
        {
            get
            {
                return (string[])rm.ActionNames;
            }
        }
        public override utils.resources.ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            // A result that is not an ActionResult makes this direct cast throw.
            return (utils.resources.ActionResult)rm.Resolve(actionId, args);
        }
    }
}
