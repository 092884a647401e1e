using System;
using System.ComponentModel;
using Caching;

namespace App.Settings
{
    internal partial class TerminalSettings
    {
        #region Properties

        public bool AutoSaveWorkspace
        {
            get { return autoSaveWorkspace; }
            set { autoSaveWorkspace = value; }
        }

        [TypeConverter(typeof(LoadModeConverter))]
        public int LoadWorkspaceMode
        {
            get { return loadWorkspaceMode; }
            set { loadWorkspaceMode = value; }
        }

        [TypeConverter(typeof(WorkspaceNameConverter))]
        public string SpecificWorkspace
        {
            get { return specificWorkspace; }
            set { specificWorkspace = value; }
        }

        public string WorkSpaceSaveDirectory
        {
            get { return workSpaceSaveDirectory; }
            set { workSpaceSaveDirectory = value; }
        }

        [TypeConverter(typeof(NewPanelStateConverter))]
        public int NewPanelState
        {
            get { return newPanelState; }
            set { newPanelState = value; }
        }

        public bool FillInformer
        {
            get { return fillInformer; }
            set { fillInformer = value; }
        }

        public bool ConfirmOpenPosition
        {
            get { return confirmOpenPosition; }
            set { confirmOpenPosition = value; }
        }

        public bool ConfirmClosePosition
        {
            get { return confirmClosePosition; }
            set { confirmClosePosition = value; }
        }

        public bool ConfirmOrderCreate
        {
            get { return confirmOrderCreate; }
            set { confirmOrderCreate = value; }
        }

        public bool ConfirmOrderChange
        {
            get { return confirmOrderChange; }
            set { confirmOrderChange = value; }
        }

        public bool ConfirmOrderCancel
        {
            get { return confirmOrderCancel; }
            set { confirmOrderCancel = value; }
        }

        public bool ConfirmCreateBasket
        {
            get { return confirmCreateBasket; }
            set { confirmCreateBasket = value; }
        }

        public bool ConfirmRemoveTrailingStop
        {
            get { return confirmRemoveTrailingStop; }
            set { confirmRemoveTrailingStop = value; }
        }

        public bool ConfirmNewsSearch
        {
            get { return confirmNewsSearch; }
            set { confirmNewsSearch = value; }
        }

        public bool ConfirmEventsSearch
        {
            get { return confirmEventsSearch; }
            set { confirmEventsSearch = value; }
        }

        public bool WarnsOnExit
        {
            get { return warnsOnExit; }
            set { warnsOnExit = value; }
        }

        public bool WarnsAutonetting
        {
            get { return warnsAutonetting; }
            set { warnsAutonetting = value; }
        }

        public bool ShowReports
        {
            get { return showReports; }
            set { showReports = value; }
        }

        public bool AskReconnection
        {
            get { return askReconnection; }
            set { askReconnection = value; }
        }

        [TypeConverter(typeof(InstrumentNameConverter))]
        public string DefaultSymbol
        {
            get { return defaultSymbol; }
            set { defaultSymbol = value; }
        }

        [TypeConverter(typeof(LocaleConverter))]
        public string Locale
        {
            get { return locale; }
            set { locale = value; }
        }

        public bool UseLinking
        {
            get { return useLinking; }
            set { useLinking = value; }
        }

        [TypeConverter(typeof(RatioConverter))]
        public double DefaultLots
        {
            get { return defaultLots; }
            set { defaultLots = value; }
        }

        public bool ShowLots
        {
            get { return showLots; }
            set { showLots = value; }
        }

        public bool ShowLocalTime
        {
            get { return showLocalTime; }
            set { showLocalTime = value; }
        }

        public bool ShowExcelColoring
        {
            get { return showExcelColoring; }
            set { showExcelColoring = value; }
        }

        public bool ShowToolTips
        {
            get { return showToolTips; }
            set { showToolTips = value; }
        }

        public bool PrintAlignColumnWidth
        {
            get { return printAlignColumnWidth; }
            set { printAlignColumnWidth = value; }
        }

        public bool PrintPreviewBefore
        {
            get { return printPreviewBefore; }
            set { printPreviewBefore = value; }
        }

        [TypeConverter(typeof(interfaces.settings.PeriodTypeConverter))]
        public IntPair DefaultPeriod
        {
            get { return defaultPeriod; }
            set { defaultPeriod = value; }
        }

        public bool UseExternalBrowser
        {
            get { return useExternalBrowser; }
            set { useExternalBrowser = value; }
        }

        public bool CheckForUpdates
        {
            get { return checkForUpdates; }
            set { checkForUpdates = value; }
        }

        public bool TradingEnabled
        {
            get { return tradingEnabled; }
            set { tradingEnabled = value; }
        }

        public bool AutoNetting
        {
            get { return autoNetting; }
            set { autoNetting = value; }
        }

        public int DefaultTrailStep
        {
            get { return defaultTrailStep; }
            set { defaultTrailStep = value; }
        }

        public int EmptyInterval
        {
            get { return emptyInterval; }
            set { emptyInterval = value; }
        }

        public int DefaultPeriodsCount
        {
            get { return defaultPeriodsCount; }
            set { defaultPeriodsCount = value; }
        }

        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }

        public int SmtpPort
        {
            get { return smtpPort; }
            set { smtpPort = value; }
        }

        public bool SmtpSSL
        {
            get { return smtpSSL; }
            set { smtpSSL = value; }
        }

        public bool SmtpAutenticate
        {
            get { return smtpAutenticate; }
            set { smtpAutenticate = value; }
        }

        public string SmtpLogin
        {
            get { return smtpLogin; }
            set { smtpLogin = value; }
        }

        public string SmtpPassword
        {
            get { return smtpPassword; }
            set { smtpPassword = value; }
        }

        public string SmtpMailFrom
        {
            get { return smtpMailFrom; }
            set { smtpMailFrom = value; }
        }

        public int SmtpSendTimeOut
        {
            get { return smtpSendTimeOut; }
            set { smtpSendTimeOut = value; }
        }

        [TypeConverter(typeof(PeriodConverter))]
        public string SmtpPictureFormat
        {
            get { return smtpPictureFormat; }
            set { smtpPictureFormat = value; }
        }

        public bool ProxyEnabled
        {
            get { return proxyEnable; }
            set { proxyEnable = value; }
        }

        public string ProxyAddress
        {
            get { return proxyAddress; }
            set { proxyAddress = value; }
        }

        public int ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        public bool ProxyAuthorization
        {
            get { return proxyAuthorization; }
            set { proxyAuthorization = value; }
        }

        public string ProxyUser
        {
            get { return proxyUser; }
            set { proxyUser = value; }
        }

        public string ProxyPassword
        {
            get { return proxyPassword; }
            set { proxyPassword = value; }
        }

        #endregion

        /// <summary>
        /// Puts these settings into the session's settings (the reverse of the constructor from SessionSettings).
        /// </summary>
        internal void FillSettings(global::core.SessionSettings core)
        {
            core.AutoSaveWorkspace = autoSaveWorkspace;
            core.SpecificWorkspace = specificWorkspace;
            core.WorkSpaceSaveDirectory = workSpaceSaveDirectory;
            core.LoadWorkSpaceMode = (global::core.LoadWorkspaceMode) loadWorkspaceMode;
            core.NewPanelState = (global::core.PanelState) newPanelState;
            core.FillInformer = fillInformer;
            core.ConfirmClosePosition = confirmClosePosition;
            core.ConfirmOrderCreate = confirmOrderCreate;
            core.ConfirmOpenPosition = confirmOpenPosition;
            core.ConfirmOrderCancel = confirmOrderCancel;
            core.ConfirmOrderChange = confirmOrderChange;
            core.ConfirmNewsSearch = confirmNewsSearch;
            core.ConfirmEventsSearch = confirmEventsSearch;
            core.WarnsOnExit = warnsOnExit;
            core.ShowReports = showReports;
            core.ConfirmCreateBasket = confirmCreateBasket;
            core.ConfirmRemoveTrailingStop = confirmRemoveTrailingStop;
            core.WarnsAutonetting = warnsAutonetting;
            core.UseExternalBrowser = useExternalBrowser;
            core.CheckForUpdates = checkForUpdates;
            core.AskReconnection = askReconnection;

            core.DefaultSymbol = defaultSymbol;
            core.Locale = locale;
            core.UseLinking = useLinking;
            core.DefaultLots = defaultLots;
            core.ShowLots = showLots;
            core.ShowLocalTime = showLocalTime;
            core.ShowExcelColoring = showExcelColoring;

            core.PrintAlignColumnWidth = printAlignColumnWidth;
            core.PrintPreviewBefore = printPreviewBefore;
            core.ShowToolTips = showToolTips;
            if (defaultPeriod != null)
                core.DefaultPeriod = global::core.data.Period.CreateFrom(defaultPeriod);

            core.SmtpAutenticate = smtpAutenticate;
            core.SmtpLogin = smtpLogin;
            core.SmtpMailFrom = smtpMailFrom;
            core.SmtpPassword = smtpPassword;
            core.SmtpPort = smtpPort;
            core.SmtpSendTimeOut = smtpSendTimeOut;
            core.SmtpServer = smtpServer;
            core.SmtpSSL = smtpSSL;
            core.SmtpPictureFormat = smtpPictureFormat;

            if (!string.IsNullOrEmpty(proxyAddress))
                core.ProxyAddress = proxyPort > 0 ? proxyAddress + ":" + proxyPort : proxyAddress;
            else
                core.ProxyAddress = "";
            core.ProxyAuthorization = proxyAuthorization;
            core.ProxyUser = proxyUser;
            core.ProxyPassword = proxyPassword;
            core.ProxyEnabled = proxyEnable;

            core.EmptyInterval = emptyInterval;
            core.DefaultPeriodsCount = defaultPeriodsCount;

            core.TradingEnabled = tradingEnabled;
            core.AutoNetting = autoNetting;
            core.DefaultTrailStep = defaultTrailStep;
        }
    }
}
