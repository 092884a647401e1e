using System;
using System.Collections.Generic;
using core.components;
using core.interfaces;
using interfaces;
using interfaces.settings;
using utils.resources;

namespace Indicators
{
    /// <summary>
    /// The plug-in core of the three indicators: lists them, describes them and creates the named one.
    /// </summary>
    internal partial class PluginCore
    {
        /// <summary>Action: fill GetAvailableObjectArgs.ObjectList with the indicator names (every indicator plug-in adds its own).</summary>
        internal const string GetAvailableObjectsAction = "get_available_objects";
        /// <summary>Action: GetObjectDescriptionArgs of an indicator name gets its description, group and sort order.</summary>
        internal const string GetObjectDescriptionAction = "get_object_description";
        /// <summary>Action: GetObjectArgs of an indicator name gets a new indicator.</summary>
        internal const string GetObjectAction = "get_object";

        private Dictionary<string, Func<IDataCacheAccessControl, AbstractIndicator>> factories;
        private Dictionary<string, string> labels;

        private void AddIndicators()
        {
            if (this.factories != null)
                return;
            this.factories = new Dictionary<string, Func<IDataCacheAccessControl, AbstractIndicator>>();
            this.factories[StringResources.DifferenceName()] = c => new DifferenceIndicator(c);
            this.factories[StringResources.ChainedName()] = c => new ChainedIndicator(c);
            this.factories[StringResources.PriceName()] = c => new ProviderIndicator(c);
            this.labels = new Dictionary<string, string>();
            this.labels["diff.digits"] = "Decimals";
            this.labels["diff.firstOffset"] = "First series shift";
            this.labels["diff.secondOffset"] = "Second series shift";
        }

        internal string[] Locales
        {
            get
            {
                if (this.locales == null)
                    this.locales = new string[] { "en" };
                return this.locales;
            }
        }

        internal string[] GetAvailableStrings(string locale)
        {
            AddIndicators();
            return new List<string>(this.labels.Keys).ToArray();
        }

        internal string GetString(string stringId, string locale)
        {
            AddIndicators();
            string text;
            if (stringId != null && this.labels.TryGetValue(stringId, out text))
                return text;
            return stringId;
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
            get { return new string[0]; }
        }

        internal BoolState GetEnabled(string stringId)
        {
            return BoolState.Undefined;
        }

        internal string[] AvailableActions
        {
            get { return new string[] { GetAvailableObjectsAction, GetObjectDescriptionAction, GetObjectAction }; }
        }

        internal ActionResult DoAction(string actionId, EventArgs args)
        {
            AddIndicators();
            if (actionId == GetAvailableObjectsAction && args is GetAvailableObjectArgs)
            {
                ((GetAvailableObjectArgs)args).ObjectList.AddRange(this.factories.Keys);
                return ActionResult.Unprocessed;
            }
            if (actionId == GetObjectDescriptionAction && args is GetObjectDescriptionArgs)
            {
                GetObjectDescriptionArgs description = (GetObjectDescriptionArgs)args;
                if (description.ObjectId == null || !this.factories.ContainsKey(description.ObjectId))
                    return ActionResult.Unprocessed;
                description.Description = this.descriptions[description.ObjectId];
                description.Group = this.categories[description.ObjectId];
                description.SortId = this.priorities[description.ObjectId];
                return new ActionResult(true);
            }
            if (actionId == GetObjectAction && args is GetObjectArgs)
            {
                GetObjectArgs request = (GetObjectArgs)args;
                Func<IDataCacheAccessControl, AbstractIndicator> factory;
                if (request.ObjectId == null || !this.factories.TryGetValue(request.ObjectId, out factory))
                    return ActionResult.Unprocessed;
                request.Object = factory(this.controlPoint);
                return new ActionResult(true);
            }
            return ActionResult.Unprocessed;
        }

        internal int Priority
        {
            get { return 0; }
        }

        internal string PluginDescription
        {
            get { return StringResources.WatermarkText(); }
        }

        internal IWorkSpace WorkSpace
        {
            get { return this.workSpace; }
        }

        internal core.SessionSettings Settings
        {
            get { return this.sessionSettings; }
        }

        internal IDataCacheAccessControl ControlPoint
        {
            get { return this.controlPoint; }
        }

        internal bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            this.controlPoint = controlPoint;
            this.workSpace = workSpace;
            this.sessionSettings = (controlPoint != null) ? controlPoint.Settings : null;
            AddIndicators();
            return true;
        }

        /// <summary>
        /// The settings classes of the three indicators.
        /// </summary>
        internal Type[] SettingTypes
        {
            get
            {
                if (this.settingTypes == null)
                    this.settingTypes = new Type[] { typeof(DifferenceSettings), typeof(ChainedSettings), typeof(ProviderSettings) };
                return this.settingTypes;
            }
        }

        internal void Dispose()
        {
            this.workSpace = null;
            this.controlPoint = null;
            this.sessionSettings = null;
        }
    }
}
