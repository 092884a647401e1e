/*
 * Holds the terminal's user preferences as plain fields. One constructor fills every field from a
 * core.SessionSettings snapshot and splits the session's colon-separated proxy string into a
 * separate address and port. Clone copies an instance field by field. The nested converters feed
 * the property grid: fixed label/value lists for panel state, load mode and period, a numeric
 * ratio list with presets, and lists built at runtime for locales, workspace names and instrument
 * names.
 */
using System;
using System.Collections.Generic;
using controls.settings;
using utils.settings;
using utils;
using System.ComponentModel;
using System.Globalization;
using utils.resources;
using core.messages;
using System.Net.Mail;
using System.Security.Principal;
using Caching;

namespace App.Settings
{
    [TabPage("setss003", "setss004")]
    [SettingsAttribute("setss002", typeof(TerminalSettings))]
    [ClassConverter("setss002", typeof(TerminalSettings))]
    internal partial class TerminalSettings : ICloneable
    {
        /// <summary>
        /// Initializers here take effect only through the parameterless constructor; the
        /// SessionSettings constructor overwrites every field, and Clone overwrites every field of
        /// its new instance too.
        /// </summary>
        bool autoSaveWorkspace = true; ///Сохранять рабочее пространство при выходе из программы      
        double defaultLots = 1; //Количество лотов для новых счетов
        bool showLots = true; //Показ количества лотов в таблицах      
        bool confirmOpenPosition = true; //Подтверждать открытие позиции                
        bool confirmClosePosition = true; //Подвтерждать закртытие позиции
        bool confirmOrderChange = true; //Подтверждать исполнение заявки по цене
        bool confirmOrderCancel = true; //Подтверждать удаление заявки
        bool confirmNewsSearch = true; //Подтверждать открытие новостей
        bool confirmEventsSearch = true; //Подтверждать открытие событий
        bool warnsOnExit; //Предупреждать при закрытии программы
        bool showReports = true; //Открывать отчеты
        bool confirmOrderCreate = true; //Подтверждать создание заявки

        bool confirmCreateBasket = true; //Подтверждать создание корзины


        bool askReconnection; //Запрашивать на разрыв соединения с источников данных
        /// <summary>
        /// The default symbol comes from the string table; the SMTP picture format and last
        /// workspace name below get their defaults the same way.
        /// </summary>
        string defaultSymbol = StringTable.DecodeString082(); //Умолчательный символ
        string locale = "";
        bool useLinking; //Использовать режим привязки к источнику данных
        bool showLocalTime;
        bool showToolTips;
        /// <summary>
        /// Reference-typed and may be null: the parameterless constructor leaves it null, and Clone
        /// checks for null before cloning it.
        /// </summary>
        IntPair defaultPeriod;

        //Internet
        bool useExternalBrowser; //Использоавть внешний браузер
        bool checkForUpdates; //Проверять обновления программы при старте
        bool warnsAutonetting = true;//Выводить запрос при включении автоматического исполнения клиентом

        bool confirmRemoveTrailingStop=true;//Подтверждать удаления зарядки трала

        bool showExcelColoring;
        bool printAlignColumnWidth = true;
        bool printPreviewBefore = true;

        bool tradingEnabled = true;

        //SMTP
        bool smtpAutenticate = true;
        string smtpLogin;
        string smtpMailFrom = "";
        private string smtpPassword;
        /// <summary>
        /// 25 is the standard SMTP port; it is replaced by core.SmtpPort when the settings are
        /// built from a session.
        /// </summary>
        int smtpPort = 25;
        int smtpSendTimeOut;        
        string smtpServer = "";
        bool smtpSSL;
        string smtpPictureFormat = StringTable.DecodeString072();

        //Proxy
        bool proxyEnable;
        /// <summary>
        /// Address and port are kept apart here although the session stores them as one
        /// colon-separated string; see the proxy parsing in the SessionSettings constructor.
        /// </summary>
        string proxyAddress = "";
        int proxyPort;
        bool proxyAuthorization;
        string proxyUser = "";
        string proxyPassword = "";

        /// <summary>
        /// Stored as int; the constructor casts the session's LoadWorkSpaceMode to int, and
        /// LoadModeConverter offers the values 1, 2 and 3.
        /// </summary>
        private int loadWorkspaceMode = 1;
        private string workSpaceSaveDirectory = "";
        /// <summary>
        /// Its initializer is the same string-table entry that WorkspaceNameConverter puts first in
        /// its list.
        /// </summary>
        private string specificWorkspace = StringTable.DecodeString066(); //Название последнего рабочего пространства
        private int newPanelState = 3;
        private bool fillInformer = true;

        private int emptyInterval = 12;
        private int defaultPeriodsCount = 333;

        private bool autoNetting = false;
        private int defaultTrailStep = 10;

        /// <summary>
        /// Leaves every field at its initializer; Clone starts from this constructor.
        /// </summary>
        public TerminalSettings()
        {
        }

        /// <summary>
        /// Copies each setting from the session object; the session's load mode and panel state are
        /// cast to int, and the default period is taken as its NativePeriod.
        /// </summary>
        internal TerminalSettings(core.SessionSettings core)
        {
            autoSaveWorkspace = core.AutoSaveWorkspace;
            specificWorkspace = core.SpecificWorkspace;
            workSpaceSaveDirectory = core.WorkSpaceSaveDirectory;
            loadWorkspaceMode = (int) core.LoadWorkSpaceMode;
            newPanelState = (int) core.NewPanelState;
            fillInformer = core.FillInformer;
            confirmClosePosition = core.ConfirmClosePosition;
            confirmOrderCreate = core.ConfirmOrderCreate;
            confirmOpenPosition = core.ConfirmOpenPosition;
            confirmOrderCancel = core.ConfirmOrderCancel;
            confirmOrderChange = core.ConfirmOrderChange;
            confirmNewsSearch = core.ConfirmNewsSearch;
            confirmEventsSearch = core.ConfirmEventsSearch;
            warnsOnExit = core.WarnsOnExit;
            showReports = core.ShowReports;
            confirmCreateBasket = core.ConfirmCreateBasket;
            confirmRemoveTrailingStop = core.ConfirmRemoveTrailingStop;
            warnsAutonetting = core.WarnsAutonetting;
            useExternalBrowser = core.UseExternalBrowser;
            checkForUpdates = core.CheckForUpdates;
            askReconnection = core.AskReconnection;

            defaultSymbol = core.DefaultSymbol;
            locale = core.Locale;
            useLinking = core.UseLinking;
            defaultLots = core.DefaultLots;
            showLots = core.ShowLots;
            showLocalTime = core.ShowLocalTime;
            showExcelColoring = core.ShowExcelColoring;
            
            printAlignColumnWidth = core.PrintAlignColumnWidth;
            printPreviewBefore = core.PrintPreviewBefore;
            showToolTips = core.ShowToolTips;
            defaultPeriod = core.DefaultPeriod.NativePeriod;

            smtpAutenticate = core.SmtpAutenticate;
            smtpLogin = core.SmtpLogin;
            smtpMailFrom = core.SmtpMailFrom;
            smtpPassword = core.SmtpPassword;
            smtpPort = core.SmtpPort;
            smtpSendTimeOut = core.SmtpSendTimeOut;
            smtpServer = core.SmtpServer;
            smtpSSL = core.SmtpSSL;
            smtpPictureFormat = core.SmtpPictureFormat;

            // Splits "host:port" on colons. For example, "proxy:8080" gives address "proxy" and
            // port 8080, "proxy:abc" gives port 0 through the catch, "proxy" alone leaves
            // proxyPort at the value it already has, and any part after a second colon is ignored.
            string futureProxyAddr =  core.ProxyAddress;
            if (!string.IsNullOrEmpty(futureProxyAddr))
            {
                // RemoveEmptyEntries drops empty pieces, so ":8080" yields a single element:
                // "8080" becomes the address and the port is left unset.
                string[] futureProx = futureProxyAddr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                proxyAddress = futureProx.Length > 0 ? futureProx[0] : "";
                if (futureProx.Length > 1)
                {
                    try
                    {
                        // int.Parse throws on non-numeric or out-of-range text such as
                        // "99999999999"; the catch turns any such failure into port 0.
                        proxyPort = int.Parse(futureProx[1]);
                    }
                    catch (Exception)
                    {
                        proxyPort = 0;
                    }
                }
            }
            else
            {
                // A null or empty session address clears both the address and the port.
                proxyAddress = "";
                proxyPort = 0;
            }            

            proxyAuthorization = core.ProxyAuthorization;
            proxyUser = core.ProxyUser;
            proxyPassword = core.ProxyPassword;
            proxyEnable = core.ProxyEnabled;

            emptyInterval = core.EmptyInterval;
            defaultPeriodsCount = core.DefaultPeriodsCount;

            tradingEnabled = core.TradingEnabled;
            autoNetting = core.AutoNetting;
            defaultTrailStep = core.DefaultTrailStep;
        }

        #region ICloneable Members

        /// <summary>
        /// Builds a new instance with the parameterless constructor and copies every field.
        /// defaultPeriod is the only member that gets its own Clone call. The SMTP, proxy,
        /// EmptyInterval and DefaultPeriodsCount values are assigned through their properties, so
        /// any logic in those setters runs on the copy; the rest are written straight to fields.
        /// </summary>
        public object Clone()
        {
            TerminalSettings settings = new TerminalSettings();

            settings.autoSaveWorkspace = autoSaveWorkspace;            
            settings.specificWorkspace = specificWorkspace;
            settings.workSpaceSaveDirectory = workSpaceSaveDirectory;
            settings.loadWorkspaceMode = loadWorkspaceMode;
            settings.newPanelState = newPanelState;
            settings.fillInformer = fillInformer;
            settings.confirmClosePosition = confirmClosePosition;
            settings.confirmOrderCreate = confirmOrderCreate;
            settings.confirmOpenPosition = confirmOpenPosition;
            settings.confirmOrderCancel = confirmOrderCancel;
            settings.confirmOrderChange = confirmOrderChange;
            settings.confirmNewsSearch = confirmNewsSearch;
            settings.confirmEventsSearch = confirmEventsSearch;
            settings.warnsOnExit = warnsOnExit;
            settings.confirmCreateBasket = confirmCreateBasket;
            settings.confirmRemoveTrailingStop = confirmRemoveTrailingStop;

            settings.warnsAutonetting = warnsAutonetting;

            settings.showReports = showReports;
            settings.askReconnection = askReconnection;
            settings.defaultSymbol = defaultSymbol;
            settings.locale = locale;
            settings.useLinking = useLinking;
            settings.defaultLots = defaultLots;
            settings.showLots = showLots;
            settings.showLocalTime = showLocalTime;
            settings.showExcelColoring = showExcelColoring;
            settings.printAlignColumnWidth = printAlignColumnWidth;
            settings.printPreviewBefore = printPreviewBefore;
            settings.useExternalBrowser = useExternalBrowser;
            settings.checkForUpdates = checkForUpdates;
            // A null period stays null, since Clone cannot be called on it; otherwise the copy
            // gets the object returned by IntPair.Clone instead of the same reference.
            if (defaultPeriod != null)
                settings.defaultPeriod = (IntPair)defaultPeriod.Clone();
            else
                settings.defaultPeriod = null;

            settings.SmtpAutenticate = smtpAutenticate;
            settings.SmtpLogin = smtpLogin;
            settings.SmtpMailFrom = smtpMailFrom;
            settings.SmtpPassword = smtpPassword;
            settings.SmtpPort = smtpPort;
            settings.SmtpSendTimeOut = smtpSendTimeOut;
            settings.SmtpServer = smtpServer;
            settings.SmtpSSL = smtpSSL;
            settings.SmtpPictureFormat = smtpPictureFormat;


            settings.ProxyEnabled = proxyEnable;
            settings.ProxyAddress = proxyAddress;
            settings.ProxyPort = proxyPort;
            settings.ProxyAuthorization = proxyAuthorization;
            settings.ProxyUser = proxyUser;
            settings.ProxyPassword = proxyPassword;
            settings.EmptyInterval = emptyInterval;
            settings.DefaultPeriodsCount = defaultPeriodsCount;
            settings.tradingEnabled = tradingEnabled;
            settings.autoNetting = autoNetting;
            settings.defaultTrailStep = defaultTrailStep;
            settings.showToolTips = showToolTips;

            return settings;
        }

        #endregion

        #region Converters

        /// <summary>
        /// Drop-down for the new panel state: three string-table labels listed alongside the
        /// integers 0, 1 and 2 in the same order.
        /// </summary>
        private class NewPanelStateConverter : VariantTypeConverter
        {
            public override string[] Keys
            {
                get
                {
                    return new string[] { StringTable.DecodeString078(), 
                        StringTable.DecodeString079(), 
                        StringTable.DecodeString080() };
                }
            }

            public override object[] Values
            {
                get
                {
                    return new object[] { 0, 1, 2 };
                }
            }
        }

        /// <summary>
        /// Drop-down for the workspace load mode: three labels listed alongside 1, 2 and 3, a range
        /// that includes the loadWorkspaceMode default of 1.
        /// </summary>
        private class LoadModeConverter : VariantTypeConverter
        {
            public override string[] Keys
            {
                get
                {
                    return new string[] { 
                       StringTable.DecodeString075(), 
                       StringTable.DecodeString076(),
                       StringTable.DecodeString077()};
                }
            }

            public override object[] Values
            {
                get
                {
                    return new object[] { 1, 2, 3};
                }
            }
        }

        /// <summary>
        /// Turns typed text into a double ratio and offers a list of presets that the user may
        /// override.
        /// </summary>
        private class RatioConverter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof (String))
                    return true;
                return base.CanConvertFrom(context, sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof (String))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertFrom(
                ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // Starts from 0.25 and lets Utils.TryParseDouble fill in the parsed number, then
                // passes that number with 0.25 to Utils.Ratio. The boxed double that comes back is
                // the converted value. Non-string input goes to the base converter.
                if (value is string)
                {
                    double val = 0.25;
                    Utils.TryParseDouble((string) value, ref val);
                    val = Utils.Ratio(val, 0.25);

                    return val;
                }
                return base.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(
                ITypeDescriptorContext context, CultureInfo culture,
                object value, Type destinationType)
            {
                if (destinationType == typeof (string))
                {
                    // Uses the value's own ToString, which formats with the current culture rather
                    // than the culture argument.
                    return value.ToString();
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Fourteen presets from 0.25 to 100.0. All are doubles, the same type ConvertFrom
                // returns.
                object[] values =
                    {0.25, 0.5, 1.0, 2.0, 3.0, 5.0, 10.0, 15.0, 20.0, 25.0, 30.0, 50.0, 75.0, 100.0};
                return new StandardValuesCollection(values);
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Non-exclusive: values outside the preset list may be typed, and they then go
                // through ConvertFrom.
                return false;
            }
        }

        /// <summary>
        /// Seven period choices in which each display key is also the stored value, so the text
        /// shown and the value saved are the same string.
        /// </summary>
        private class PeriodConverter : VariantTypeConverter
        {
            public override string[] Keys
            {
                get
                {
                    return new string[] {
                        StringTable.DecodeString068(),
                        StringTable.DecodeString069(),
                        StringTable.DecodeString070(),
                        StringTable.DecodeString071(),
                        StringTable.DecodeString072(),
                        StringTable.DecodeString073(),
                        StringTable.DecodeString074() };
                }
            }

            public override object[] Values
            {
                get
                {
                    return new object[] {
                        StringTable.DecodeString068(),
                        StringTable.DecodeString069(),
                        StringTable.DecodeString070(),
                        StringTable.DecodeString071(),
                        StringTable.DecodeString072(),
                        StringTable.DecodeString073(),
                        StringTable.DecodeString074() };
                }
            }
        }

        /// <summary>
        /// Offers the locale names from ResourceConverter.GetLocales; when that returns null, it
        /// falls back to the StringConverter base list.
        /// </summary>
        private class LocaleConverter : StringConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (utils.resources.ResourceConverter.GetLocales() != null)
                    return new StandardValuesCollection(utils.resources.ResourceConverter.GetLocales());

                return base.GetStandardValues(context);
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Exclusive: only listed locales can be chosen, with no free text.
                return true;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// Lists workspace names for selection: the fixed string-table entry first, then whatever
        /// names ResourceConverter.DoAction places into a fresh SettingsArgs.
        /// </summary>
        private class WorkspaceNameConverter : StringConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<string> locales = new List<string>();

                locales.Add(StringTable.DecodeString066());

                core.interfaces.SettingsArgs args = new core.interfaces.SettingsArgs();
                // DoAction receives this converter as the sender and fills args.Names; those names
                // are appended after the fixed first entry without removing duplicates.
                utils.resources.ResourceConverter.DoAction(this, StringTable.DecodeString067(), args);
                if (args.Names.Count > 0)
                    locales.AddRange(args.Names);

                return new StandardValuesCollection(locales);
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// Lists instrument names from core.Core.ControlPoint.InstrumentList, without duplicates
        /// and sorted. When the context is null, the base TypeConverter list is returned instead.
        /// </summary>
        private class InstrumentNameConverter : TypeConverter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context != null)
                {
                    List<core.data.Instrument> list = core.Core.ControlPoint.InstrumentList;
                    List<string> names = new List<string>();
                    foreach (core.data.Instrument inst in list)
                    {
                        // Several instruments may share a name; the Contains check keeps one entry
                        // per name, at a linear cost for each instrument.
                        if (!names.Contains(inst.Name))
                            names.Add(inst.Name);
                    }
                    names.Sort();

                    return new StandardValuesCollection(names);
                }

                return base.GetStandardValues(context);
            }


            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // The list is exclusive unless the ResourceConverter flag reads BoolState.No, in
                // which case other names can be typed.
                return ResourceConverter.GetEnabled(StringTable.DecodeString065()) != BoolState.No;
            }
        }
        #endregion
    }
}
