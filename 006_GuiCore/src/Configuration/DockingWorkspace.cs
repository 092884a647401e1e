using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using core;
using guicore.controls.panels;
using interfaces;

namespace Configuration
{
  /// <summary>
  /// Окно (обертка панели)
  /// </summary>
  partial class DockingWorkspace : IDisposable, utils.settings.ISettable, ILocalizable
  {
    internal static readonly string ConfigKey = "Layout.xml";
    internal static readonly string LayoutKey = "default";
    internal static readonly int DefaultVersion = 7;

    /// <summary>
    /// Объект,отвечающий за хранение формы
    /// </summary>
    private LayoutSettings FBaseFormHolder;

    /// <summary>
    /// Является ли преузеленным(используется метод Dispose)
    /// </summary>
    private bool FIsDisposed;

    /// <summary>
    /// Изменились ли настройки
    /// </summary>
    private bool FSettingsChanged;

    /// <summary>
    /// Объект,отвечающий за док-ние форм
    /// </summary>
    private DockingManager FDockingManager;

    /// <summary>
    /// Settings
    /// </summary>
    private SessionSettings FSessionSettings;

    /// <summary>
    /// VisualStyle
    /// </summary>
    private VisualStyle FVisualStyle;

    /// <summary>
    /// Текущие настройки
    /// </summary>
    private ICloneable FSettings;

    /// <summary>
    /// Список активных форм
    /// </summary>
    private List<ApplicationPanel> FForms;

    /// <summary>
    /// Current Form
    /// </summary>
    private ApplicationPanel FCurrentForm;

    /// <summary>
    /// Ссобытие,вызываемое при сохранении текущей лаоутки в отсоединенные формы
    /// </summary>
    private EventHandler FStoreCurrentLayoutEvent;

    /// <summary>
    /// Отображаемое в окне выборкиимя
    /// </summary>
    private string FTextName;

    private string FToolTipText;
    #region Public members

    public bool CheckSettings(ICloneable settings)
    {
      return settings is SettingNode;
    }

    public ICloneable Settings
    {
      get { return CreateSettings(); }
      set { LoadSettings(value as SettingNode); }
    }

    ///<summary>Переопределение ToString</summary>
    public override string ToString()
    {
      string value = FToolTipText;
      if (value.Length > 20)
      {
        value = "... " + value.Substring(value.Length - 20);
      }
      if (value.Length > 0)
      {
        value = " : " + value;
      }
      return FTextName + value;
    }

    #endregion

    #region IDisposable members
    ///<summary>Разрушитель объекта. Освобождает ресурсы. </summary>
    public void Dispose()
    {
      FDockingManager.Contents.Clear();
      ApplicationPanel[] forms = FForms.ToArray();
      FForms.Clear();
      foreach (ApplicationPanel item in forms)
      {
        item.Close();
      }

      FDockingManager.Dispose();

    }
    #endregion

    /// <summary>
    /// Локализация
    /// </summary>
    public void Localize(string locale)
    {
      foreach (ApplicationPanel form in FForms)
      {
        form.Localize(locale);
      }
    }
  }//end class DockingWorkspace
}
