/*
 * Binds a plugin task to a panel through the PanelBase constructor.
 */
namespace App.Actions
{
    internal partial class PluginBinding : PanelBase
    {
        private object state;

        internal PluginBinding(PluginBase task) : base(task)
        {
        }
    }
}
