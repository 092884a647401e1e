/*
 * Declares a partial panel whose constructor only passes its list to PanelBase.
 */
namespace App.Actions
{
    internal partial class ItemView : PanelBase
    {
        private object initialTemplate;

        internal ItemView(PluginBase list)
            : base(list)
        {
        }
    }
}
