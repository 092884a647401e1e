using System.Windows.Forms;
using guicore.controls;
namespace guicore.controls.panels
{
    public partial class LinkingCompositPanelElement
    {
    }
}
