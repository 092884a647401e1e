namespace App.Actions
{
    internal class ItemView : PanelBase
    {
        private object initialTemplate;

        internal ItemView(PluginBase list)
            : base(list)
        {
        }
    }
}
