/*
 * Event arguments carrying one MenuGroup, read-only, with null passed to the base.
 */
using interfaces;

namespace guicore.interfaces
{
  public class MenuGroupArgs: ParamEventArgs
  {
    private MenuGroup FMenuGroup;

    public MenuGroup MenuGroup
    {
      get{return FMenuGroup;}
    }

    public MenuGroupArgs(MenuGroup menuGroup):
      base(null)
    {
      FMenuGroup = menuGroup;
    }
  }
}
