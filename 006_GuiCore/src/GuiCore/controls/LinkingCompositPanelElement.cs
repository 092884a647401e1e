using System.Windows.Forms;
using guicore.controls;
using guicore.dialogs;
using guicore.configurationsets;
namespace guicore.controls.panels
{
    public partial class LinkingCompositPanelElement
    {
    }
}
