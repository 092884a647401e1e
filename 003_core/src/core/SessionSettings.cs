/*
 * Holds the terminal's session-wide preferences (trading, general display and confirmation flags,
 * workspace loading, SMTP mail and proxy) as mutable fields with defaults, and exchanges them as a
 * TerminalSettings snapshot through ISettable. Extra ISettable handlers live in a shared list,
 * which the constructor seeds with a ReportSoundType. SetAdditional routes a settings object to
 * the first handler that accepts it, and Dispose releases each handler that is disposable.
 * WhatToDoTypeConverter supplies the key/value pairs for a WhatToDo choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Settings;
using controls.settings;
using core.data;
using utils.settings;

namespace core
{
    /// <summary>
    /// Maps three display keys to WhatToDo values; Keys and Values are parallel, so the key at
    /// index i pairs with the value at the same index, e.g. the second key selects
    /// (int)WhatToDo.DoTakeProfit. Adding an entry means extending both arrays at the same
    /// position.
    /// </summary>
    public class WhatToDoTypeConverter : VariantTypeConverter
    {
        public WhatToDoTypeConverter()
            : base()
        {
        }

        public override string[] Keys
        {
            // Each get builds a fresh array, so changes a caller makes to a returned array are not
            // kept and two reads never return the same instance.
            get { return new string[] { StringTable.DecodeString001(), StringTable.DecodeString002(), StringTable.DecodeString003() }; }
        }

        public override object[] Values
        {
            // Values are stored as int rather than as the enum, so what comes back is a boxed
            // integer that must be cast to WhatToDo again.
            get { return new object[] { (int)(WhatToDo.DoStopLoss), (int)(WhatToDo.DoTakeProfit), (int)(WhatToDo.DoBreakEven) }; }
        }
    }
    
    /// <summary>
    /// Mutable preferences object; most setters store whatever they are given with no range checks,
    /// the exceptions being DefaultTrailStep and SpecificWorkspace.
    /// </summary>
    public class SessionSettings : IDisposable, ISettable
    {
        bool _tradingEnabled = true;
        /// <summary>
        /// автоматическое слияние позиций 1-го инструмента при совершении сделки (например сразу закрывать противоположные позиции по 1-му инструменту без создания новых) / не слать запрос должнику (у кого меньше баланса) ...
        /// </summary>
        bool _autoNetting;

        /// <summary>
        /// The setter enforces a floor of 10, and the initial value sits exactly at that floor.
        /// </summary>
        int _defaultTrailStep = 10;
        public int DefaultTrailStep
        {
            get { return _defaultTrailStep; }
            set
            {
                // Values under 10 are dropped without error and the previous step stays: assigning
                // 5 after 25 keeps 25, while assigning 10 is accepted.
                if (value >= 10)
                    _defaultTrailStep = value;
            }
        }

        public bool TradingEnabled
        {
            get { return _tradingEnabled; }
            set { _tradingEnabled = value; }
        }
        public bool AutoNetting
        {
            get { return _autoNetting; }
            set { _autoNetting = value; }
        }

        /// <summary>
        /// No validation here, so zero or negative intervals are stored as given.
        /// </summary>
        int _emptyInterval = 12;
        public int EmptyInterval
        {
            get { return _emptyInterval; }
            set { _emptyInterval = value; }
        }

        #region General

        int _defaultPeriodsCount = 333;
        public int DefaultPeriodsCount
        {
            get { return _defaultPeriodsCount; }
            set { _defaultPeriodsCount = value; }
        }
        bool _checkUpdates = true;
        public bool CheckForUpdates
        {
            get { return _checkUpdates; }
            set { _checkUpdates = value; }
        }
        bool _useExternalBrowser = false;
        public bool UseExternalBrowser
        {
            get { return _useExternalBrowser; }
            set { _useExternalBrowser = value; }
        }

        bool _lots = false;
        public bool ShowLots
        {
            get { return _lots; }
            set { _lots = value; }
        }

        bool _localTime = false;
        public bool ShowLocalTime
        {
            get { return _localTime; }
            set { _localTime = value; }
        }

        bool _excelColoring = false;
        public bool ShowExcelColoring
        {
            get { return _excelColoring; }
            set { _excelColoring = value; }
        }

        bool _linking = false;
        public bool UseLinking
        {
            get { return _linking; }
            set { _linking = value; }
        }

        bool _reconnection = true;
        public bool AskReconnection
        {
            get { return _reconnection; }
            set { _reconnection = value; }
        }

        double _defaultLots = 1;
        public double DefaultLots
        {
            get { return _defaultLots; }
            set { _defaultLots = value; }
        }

        string _locale = "";
        public string Locale
        {
            get { return _locale; }
            set { _locale = value; }
        }

        /// <summary>
        /// The default symbol text is taken from StringTable once, when the object is created, not
        /// on each read.
        /// </summary>
        string _defaultSymbol = StringTable.DecodeString082();
        public string DefaultSymbol
        {
            get { return _defaultSymbol; }
            set { _defaultSymbol = value; }
        }

        Period _defaultPeriod = Period.Min;
        public Period DefaultPeriod
        {
            get { return _defaultPeriod; }
            set { _defaultPeriod = value; }
        }

        bool _printAlignColumnWidth = true;
        public bool PrintAlignColumnWidth
        {
            get { return _printAlignColumnWidth; }
            set { _printAlignColumnWidth = value; }
        }

        bool _printPreviewBefore = true;
        public bool PrintPreviewBefore
        {
            get { return _printPreviewBefore; }
            set { _printPreviewBefore = value; }
        }

        bool _showToolTips = false;
        public bool ShowToolTips
        {
            get { return _showToolTips; }
            set { _showToolTips = value; }
        }

        bool _confirmClosePosition = true;
        public bool ConfirmClosePosition
        {
            get { return _confirmClosePosition; }
            set { _confirmClosePosition = value; }
        }

        bool _confirmOrderCreate = true;
        public bool ConfirmOrderCreate
        {
            get { return _confirmOrderCreate; }
            set { _confirmOrderCreate = value; }
        }

        bool _confirmOpenPosition = true;
        public bool ConfirmOpenPosition
        {
            get { return _confirmOpenPosition; }
            set { _confirmOpenPosition = value; }
        }

        bool _confirmCreateBasket = true;
        public bool ConfirmCreateBasket
        {
            get { return _confirmCreateBasket; }
            set { _confirmCreateBasket = value; }
        }

        bool _confirmRemoveTrailingStop = true;
        public bool ConfirmRemoveTrailingStop
        {
            get { return _confirmRemoveTrailingStop; }
            set { _confirmRemoveTrailingStop = value; }
        }

        bool _confirmOrderCancel = true;
        public bool ConfirmOrderCancel
        {
            get { return _confirmOrderCancel; }
            set { _confirmOrderCancel = value; }
        }

        bool _confirmOrderChange = true;
        public bool ConfirmOrderChange
        {
            get { return _confirmOrderChange; }
            set { _confirmOrderChange = value; }
        }

        bool _confirmNewsSearch = true;
        public bool ConfirmNewsSearch
        {
            get { return _confirmNewsSearch; }
            set { _confirmNewsSearch = value; }
        }

        bool _confirmEventsSearch = true;
        public bool ConfirmEventsSearch
        {
            get { return _confirmEventsSearch; }
            set { _confirmEventsSearch = value; }
        }

        bool _warnsOnExit = false;
        public bool WarnsOnExit
        {
            get { return _warnsOnExit; }
            set { _warnsOnExit = value; }
        }

        bool _showReports = true;
        public bool ShowReports
        {
            get { return _showReports; }
            set { _showReports = value; }
        }

        bool _warnsAutonetting = true;
        public bool WarnsAutonetting
        {
            get { return _warnsAutonetting; }
            set { _warnsAutonetting = value; }
        }
        private PanelState _newPanelState = PanelState.Dockable;
        public PanelState NewPanelState
        {
            get { return _newPanelState; }
            set { _newPanelState = value; }
        }

        string _workspaceSaveDir = "";
        public string WorkSpaceSaveDirectory
        {
            get { return _workspaceSaveDir; }
            set { _workspaceSaveDir = value; }
        }
        private LoadWorkspaceMode _loadWorkspaceMode = LoadWorkspaceMode.Previous;
        public LoadWorkspaceMode LoadWorkSpaceMode
        {
            get { return _loadWorkspaceMode; }
            set { _loadWorkspaceMode = value; }
        }

        bool _autoSave = false;
        public bool AutoSaveWorkspace
        {
            get { return _autoSave; }
            set { _autoSave = value; }
        }

        /// <summary>
        /// The initial value and the setter's fallback come from the same StringTable entry, so a
        /// reset restores the same default a new instance starts with.
        /// </summary>
        private string _specificWorkspace = StringTable.DecodeString066();
        public string SpecificWorkspace
        {
            get { return _specificWorkspace; }
            set
            {
                // Null or an empty string resets the field to the default instead of being stored,
                // so clearing it never leaves it null; assigning "" yields the same value a fresh
                // instance holds.
                if (value == null || value == "")
                    _specificWorkspace = StringTable.DecodeString066();
                else
                    _specificWorkspace = value;
            }
        }

        bool _fillInformer = true;
        public bool FillInformer
        {
            get { return _fillInformer; }
            set { _fillInformer = value; }
        }
        #endregion General
        #region Mail
        //email settings
        private string _mailFrom = "";
        public string SmtpMailFrom
        {
            get { return _mailFrom; }
            set { _mailFrom = value; }
        }
        private string _smtpServer = "";
        public string SmtpServer
        {
            get { return _smtpServer; }
            set { _smtpServer = value; }
        }
        private string _smtpLogin = "";
        public string SmtpLogin
        {
            get { return _smtpLogin; }
            set { _smtpLogin = value; }
        }
        private string _smtpPassword = "";
        public string SmtpPassword
        {
            get { return _smtpPassword; }
            set { _smtpPassword = value; }
        }
        bool _smtpSSL = false;
        public bool SmtpSSL
        {
            get { return _smtpSSL; }
            set { _smtpSSL = value; }
        }
        bool _smtpAutenticate = false;
        public bool SmtpAutenticate
        {
            get { return _smtpAutenticate; }
            set { _smtpAutenticate = value; }
        }
        /// <summary>
        /// Port and send timeout are stored unchecked, so zero or negative values are kept as
        /// given.
        /// </summary>
        int _smtpPort = 25;
        public int SmtpPort
        {
            get { return _smtpPort; }
            set { _smtpPort = value; }
        }
        int _smtpSendTimeOut = 100000;
        public int SmtpSendTimeOut
        {
            get { return _smtpSendTimeOut; }
            set { _smtpSendTimeOut = value; }
        }
        string _smtpPictureFormat = StringTable.DecodeString072();
        public string SmtpPictureFormat
        {
            get { return _smtpPictureFormat; }
            set { _smtpPictureFormat = value; }
        }
        #endregion Mail
        #region Proxy
        private bool _useProxy = false;
        public bool ProxyEnabled
        {
            get { return _useProxy; }
            set { _useProxy = value; }
        }
        private string _proxyAddress = "";
        public string ProxyAddress
        {
            get { return _proxyAddress; }
            set { _proxyAddress = value; }
        }
        private bool _proxyAuthorization = false;
        public bool ProxyAuthorization
        {
            get { return _proxyAuthorization; }
            set { _proxyAuthorization = value; }
        }
        private string _proxyUser = "";
        public string ProxyUser
        {
            get { return _proxyUser; }
            set { _proxyUser = value; }
        }
        private string _proxyPassword = "";
        public string ProxyPassword
        {
            get { return _proxyPassword; }
            set { _proxyPassword = value; }
        }
        #endregion Proxy

        /// <summary>
        /// Shared registry of extra settings handlers; the constructor puts ReportSoundType first,
        /// and both SetAdditional and Dispose walk it in insertion order.
        /// </summary>
        List<ISettable> _setList = new List<ISettable>();
        /// <summary>
        /// Returns the live list rather than a copy, so handlers that callers add here take part in
        /// SetAdditional and are disposed with this object.
        /// </summary>
        public List<ISettable> SettingsList
        {
            get { return _setList; }
        }

        /// <summary>
        /// Hands a settings object to at most one handler, the first whose CheckSettings accepts
        /// it. A null argument, or one that no handler accepts, is ignored without error.
        /// </summary>
        public void SetAdditional(ICloneable settings)
        {
            if (settings != null)
            {
                foreach (ISettable hs in _setList)
                {
                    if (hs.CheckSettings(settings))
                    {
                        hs.Settings = settings;
                        // Stops after the first match, so if two handlers accept the same type,
                        // the earlier one in the list wins and the later one never sees it.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so this always returns the instance
        /// registered in the settings list.
        /// </summary>
        ReportSoundType _soundType;
        public ReportSoundType ReportSoundType
        {
            get { return _soundType; }
        }

        #region Settable

        /// <summary>
        /// The getter builds a new TerminalSettings from the current state on every read; the
        /// setter copies values back only when given a TerminalSettings and silently ignores null
        /// or any other ICloneable.
        /// </summary>
        public ICloneable Settings
        {
            get { return new TerminalSettings(this); }
            set
            {
                TerminalSettings bss = value as TerminalSettings;
                if (bss != null)
                    bss.FillSettings(this);
            }
        }

        /// <summary>
        /// A pure type test that matches the condition the Settings setter uses, so anything that
        /// passes here will be applied.
        /// </summary>
        public bool CheckSettings(ICloneable settings)
        {
            return (settings is TerminalSettings);
        }

        #endregion Settable

        public SessionSettings()
        {
            // Registering the sound settings here puts them first in the list, so SetAdditional
            // offers incoming settings to them before any handler added later.
            _soundType = new ReportSoundType();
            _setList.Add(_soundType);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes each list entry that implements IDisposable and skips the rest; the list itself
        /// is not cleared, and an override that does not call this leaves the handlers undisposed.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (object set in _setList)
            {
                IDisposable disp = set as IDisposable;
                if (disp != null)
                    disp.Dispose();
            }
        }

        #endregion
    }
}
