namespace App.Actions
{
    internal class PluginBinding : PanelBase
    {
        private object state;

        internal PluginBinding(PluginBase task) : base(task)
        {
        }
    }
}
