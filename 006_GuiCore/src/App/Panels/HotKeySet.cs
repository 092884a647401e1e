/*
 * Builds the panels' hot-key category once and registers it with HotKeysManager. ShortcutTable
 * creates the single instance on first access, and the constructor calls Out, which creates twelve
 * shortcut items, stores them in fields for later lookup and adds the finished category to the
 * manager.
 */
using System.Windows.Forms;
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

    /// <summary>
    /// Each construction registers another category with HotKeysManager, so creating a HotKeySet
    /// anywhere other than in ShortcutTable adds a second copy.
    /// </summary>
    internal HotKeySet()
    {
      Out();
    }

    ///<summary>Сочетания клавиш панелей</summary>
    internal static HotKeySet ShortcutTable
    {
      get
      {
        // The check has no lock, so the first access is expected to come from a single thread.
        if (FInstance == null)
        {
          FInstance = new HotKeySet();
        }
        return FInstance;
      }
    }

    ///<summary>Создает сочетания клавиш панелей и отдает их менеджеру</summary>
    private void Out()
    {
      HotKey category = new HotKey("HotKeys.Panels");
      hotKeyThree = Add(category, Shortcut.CtrlShiftT, "hotkey.panel.thinHeader");
      hotKeyFour = Add(category, Shortcut.CtrlShiftF, "hotkey.panel.float");
      hotKeyFive = Add(category, Shortcut.CtrlShiftD, "hotkey.panel.dock");
      hotKeySix = Add(category, Shortcut.CtrlShiftN, "hotkey.panel.normal");
      hotKeyThirteen = Add(category, Shortcut.CtrlShiftM, "hotkey.panel.maximize");
      hotKeyFifteen = Add(category, Shortcut.CtrlShiftS, "hotkey.panel.sizeByContent");
      hotKeySeven = Add(category, Shortcut.CtrlF, "hotkey.panel.find");
      hotKeyEight = Add(category, Shortcut.CtrlShiftL, "hotkey.panel.filter");
      hotKeyNine = Add(category, Shortcut.CtrlG, "hotkey.panel.group");
      hotKeyTen = Add(category, Shortcut.CtrlShiftR, "hotkey.panel.totals");
      hotKeyTwelve = Add(category, Shortcut.CtrlShiftP, "hotkey.panel.settings");
      hotKeyFourteen = Add(category, Shortcut.F9, "hotkey.panel.newOrder");
      // Registration comes after every item has been added, so the manager receives the category
      // complete.
      HotKeysManager.Instance.AddCategory(category);
    }

    /// <summary>
    /// Appends the new key to the category's Items and returns it, so Out can keep a direct
    /// reference in a field.
    /// </summary>
    private static HotKey Add(HotKey category, Shortcut shortcut, string action)
    {
      HotKey hotKey = new HotKey(shortcut, action);
      category.Items.Add(hotKey);
      return hotKey;
    }
  }
}
