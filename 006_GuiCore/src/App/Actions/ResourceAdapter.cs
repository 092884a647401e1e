/*
 * Plugin whose resource and action members all forward to an IconResourceProvider built with this
 * plugin as its argument. Init runs the base initialisation, then calls the provider's wj and
 * returns the base result unchanged, so wj always runs after the base setup. The resource and
 * action lists are the provider's ehw and ehx, cast to string arrays, and both lookups go to its
 * bpo overloads.
 */
#region using

using System;
using interfaces;
using utils.resources;

#endregion

namespace App.Actions
{
	internal class ResourceAdapter : PluginBase
	{
        private IconResourceProvider provider;

        internal ResourceAdapter ()
        {
            provider = new IconResourceProvider (this);
        }

        public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            bool result = base.Init(controlPoint, workSpace);
            provider.wj();
            return result;
        }

        public override string[] AvailableResources
        {
            get
            {
                return (string[])provider.ehw;
            }
        }

        public override object GetResource(string stringId)
        {
            return provider.bpo(stringId);
        }

        public override string[] AvailableActions
        {
            get
            {
                return (string[])provider.ehx;
            }
        }

        public override ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            return (ActionResult)provider.bpo(sender, actionId, args);
        }
    }
}
