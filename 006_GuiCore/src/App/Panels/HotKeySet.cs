using core.data;
using guicore.hotkeys;

namespace App.Panels
{
  partial class HotKeySet
  {
    ///<summary>Сингелтон объекта</summary>
    private static HotKeySet FInstance;

    private HotKey FTimeHK;

    private HotKey FSymbolHK;

    internal HotKey hotKeyThree;

    internal HotKey hotKeyFour;

    internal HotKey hotKeyFive;

    internal HotKey hotKeySix;

    internal HotKey hotKeySeven;

    internal HotKey hotKeyEight;

    internal HotKey hotKeyNine;

    internal HotKey hotKeyTen;

    internal HotKey hotKeyEleven;

    internal HotKey hotKeyTwelve;

    internal HotKey hotKeyThirteen;

    internal HotKey hotKeyFourteen;

    internal HotKey hotKeyFifteen;

    internal HotKeySet()
    {
      Out();
    }
  }
}
