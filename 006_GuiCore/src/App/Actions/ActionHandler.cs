/*
 * Exposes an ItemView helper as a plugin: the constructor creates it for this plugin, Init builds
 * its information table after base initialisation, and AvailableActions and DoAction pass straight
 * through to it, casting its results.
 */
using System;

using guicore.controls.element;


namespace App.Actions
{

    internal class ActionHandler : PluginBase
    {
        private ItemView tbHelper;

        internal ActionHandler()
        {
            tbHelper = new ItemView(this);
        }

        public override bool Init(interfaces.IDataCacheAccessControl controlPoint,interfaces.IWorkSpace workSpace)
        {
            bool result=base.Init(controlPoint,workSpace);
            // The table is built even when base.Init returns false; that result is only passed on.
            tbHelper.BuildInformationTable();
            return result;
        }

        #region Properties AvailableActionIds
        public override string[] AvailableActions
        {
            get { return (string[])tbHelper.Actions; }
        }

        #endregion

        #region overridable controls operations
        public override utils.resources.ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            return (utils.resources.ActionResult)tbHelper.ExecuteAction(actionId,
                args);
        }
        #endregion
    }
}
