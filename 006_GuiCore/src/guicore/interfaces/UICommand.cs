/*
 * Describes a UI command: its id, arguments, owning plugin, locale id, optional resource, sort id
 * and whether it is unclosable, plus a list of sub-items. The shorter constructors all funnel into
 * the first one, which sets resource to null and unclosable to false when they are omitted.
 */
namespace guicore.interfaces
{
    using core.interfaces;
    using global::interfaces;
    using System.Collections.Generic;

    public class UICommand : UICommandBase
    {
        private string commandId;
        private ParamEventArgs args;
        private string localeId;
        private object resource;
        private IPlugin plugin;
        private bool unclosable;
        private List<UICommandBase> subItems;

        /// <summary>
        /// Creates a fresh sub-item list for each command. SubItems hands out that same list, so
        /// callers add children to it directly.
        /// </summary>
        public UICommand(string commandId, ParamEventArgs args, IPlugin plugin, string localeId, object resource, int sortId, bool unclosable) : base(sortId)
        {
            this.subItems = new List<UICommandBase>();
            this.commandId = commandId;
            this.args = args;
            this.plugin = plugin;
            this.resource = resource;
            this.localeId = localeId;
            this.unclosable = unclosable;
        }

        public UICommand(string commandId, ParamEventArgs args, IPlugin plugin, string localeId, int sortId, bool unclosable) : this(commandId, args, plugin, localeId, null, sortId, unclosable)
        {
        }

        public UICommand(string commandId, ParamEventArgs args, IPlugin plugin, string localeId, object resource, int sortId) : this(commandId, args, plugin, localeId, resource, sortId, false)
        {
        }

        /// <summary>
        /// Goes through the resource overload and then the full one, ending with resource null and
        /// unclosable false.
        /// </summary>
        public UICommand(string commandId, ParamEventArgs args, IPlugin plugin, string localeId, int sortId) : this(commandId, args, plugin, localeId, null, sortId)
        {
        }

        /// <summary>
        /// Returns the command id, which is null if the command was built with a null id.
        /// </summary>
        public override string ToString() => 
            this.commandId;

        public string CommandId =>
            this.commandId;

        public ParamEventArgs Args =>
            this.args;

        public string LocaleId =>
            this.localeId;

        public object Resource =>
            this.resource;

        public IPlugin Plugin =>
            this.plugin;

        public bool Unclosable =>
            this.unclosable;

        public List<UICommandBase> SubItems =>
            this.subItems;
    }
}
