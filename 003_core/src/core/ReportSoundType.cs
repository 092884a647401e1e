/*
 * Maps numeric trading-event keys to sound file names and plays them through the utils sound
 * helpers, behind one on/off switch. The constructor fills the reports dictionary with default
 * file names, and the indexer reads from it, returning null for any key that has no entry. The
 * Settings property copies the dictionary entries, the switch and five of the six named sound
 * files into a new UserSettings and back again, so a saved UserSettings can be reapplied by
 * assigning it. Each Play method checks soundOn before it hands a file name to a helper, so
 * turning the switch off silences every path.
 */
using System;
using System.Collections.Generic;
using App.Settings;
using utils.settings;

namespace core
{
    /// <summary>
    /// Summary description for ReportSoundType.
    /// </summary>
    public class ReportSoundType: ISettable
    {
        /// <summary>
        /// Buy-side keys are grouped by tens: 0 to 16 for position events, 21 to 24 for creating
        /// orders, 31 to 34 for modifying orders and 41 to 44 for removing them. Each value is a
        /// key into reports, not a sound, so a new event needs a new unused number plus entries in
        /// the constructor and in both halves of Settings.
        /// </summary>
        public const int POS_OPEN_MARKET_BUY = 0;
        public const int POS_OPEN_STOP_BUY = 1;
        public const int POS_OPEN_LIMIT_BUY = 2;
        public const int POS_CLOSE_MARKET_BUY = 10;
        public const int POS_CLOSE_STOP_BUY = 11;
        public const int POS_CLOSE_LIMIT_BUY = 12;
        public const int POS_MUTUAL_OPEN_BUY = 13;
        public const int POS_MUTUAL_CLOSE_BUY = 14;
        public const int POS_ROLLBACK_BUY = 15;
        public const int POS_MODIFY_BUY = 16;

        public const int CREATE_CLOSE_ORDER_STOP_BUY = 21;
        public const int CREATE_CLOSE_ORDER_LIMIT_BUY = 22;
        public const int CREATE_OPEN_ORDER_STOP_BUY = 23;
        public const int CREATE_OPEN_ORDER_LIMIT_BUY = 24;

        public const int MODIFY_OPEN_ORDER_STOP_BUY = 31;
        public const int MODIFY_OPEN_ORDER_LIMIT_BUY = 32;
        public const int MODIFY_CLOSE_ORDER_LIMIT_BUY = 33;
        public const int MODIFY_CLOSE_ORDER_STOP_BUY = 34;

        public const int REMOVE_CLOSE_ORDER_STOP_BUY = 41;
        public const int REMOVE_CLOSE_ORDER_LIMIT_BUY = 42;
        public const int REMOVE_OPEN_ORDER_STOP_BUY = 43;
        public const int REMOVE_OPEN_ORDER_LIMIT_BUY = 44;

        /// <summary>
        /// The three margin keys have no sell counterpart, so they sit only in the buy range.
        /// </summary>
        public const int MARGIN = 50;
        public const int MARGIN_NOT_ENOUGHT = 51;
        public const int MARGIN_WARNING = 52;

        // SELL ORDERS
        public const int POS_OPEN_MARKET_SELL = 1000;
        /// <summary>
        /// Each sell key is its buy key plus 1000, e.g. POS_OPEN_STOP_BUY 1 becomes 1001 and
        /// REMOVE_OPEN_ORDER_LIMIT_BUY 44 becomes 1044. The two ranges therefore never collide in
        /// reports, as long as buy keys stay below 1000.
        /// </summary>
        public const int POS_OPEN_STOP_SELL = 1001;
        public const int POS_OPEN_LIMIT_SELL = 1002;
        public const int POS_CLOSE_MARKET_SELL = 1010;
        public const int POS_CLOSE_STOP_SELL = 1011;
        public const int POS_CLOSE_LIMIT_SELL = 1012;
        public const int POS_MUTUAL_OPEN_SELL = 1013;
        public const int POS_MUTUAL_CLOSE_SELL = 1014;
        public const int POS_ROLLBACK_SELL = 1015;
        public const int POS_MODIFY_SELL = 1016;

        public const int CREATE_CLOSE_ORDER_STOP_SELL = 1021;
        public const int CREATE_CLOSE_ORDER_LIMIT_SELL = 1022;
        public const int CREATE_OPEN_ORDER_STOP_SELL = 1023;
        public const int CREATE_OPEN_ORDER_LIMIT_SELL = 1024;

        public const int MODIFY_OPEN_ORDER_STOP_SELL = 1031;
        public const int MODIFY_OPEN_ORDER_LIMIT_SELL = 1032;
        public const int MODIFY_CLOSE_ORDER_LIMIT_SELL = 1033;
        public const int MODIFY_CLOSE_ORDER_STOP_SELL = 1034;

        public const int REMOVE_CLOSE_ORDER_STOP_SELL = 1041;
        public const int REMOVE_CLOSE_ORDER_LIMIT_SELL = 1042;
        public const int REMOVE_OPEN_ORDER_STOP_SELL = 1043;
        public const int REMOVE_OPEN_ORDER_LIMIT_SELL = 1044;

        #region ISettable Members

        /// <summary>
        /// Only the runtime type is checked: any UserSettings passes, whatever its field values
        /// are, and null gives false because `is` is false for null.
        /// </summary>
        public bool CheckSettings(ICloneable settings)
        {
            return settings is UserSettings;
        }

        /// <summary>
        /// Converts between the live state and a UserSettings snapshot, field by field, with one
        /// line per key on each side, so the getter and the setter must be edited together.
        /// </summary>
        public ICloneable Settings
        {
            get
            {
                // A fresh UserSettings is built on every read, so changes made to the returned
                // object do not reach this instance until it is assigned back through the setter.
                UserSettings settings = new UserSettings();

                // Values are read through the indexer, so a key with no entry in reports comes out
                // as null in the snapshot rather than throwing.
                settings.settings_POS_OPEN_MARKET_BUY = this[POS_OPEN_MARKET_BUY];
                settings.settings_POS_OPEN_STOP_BUY = this[POS_OPEN_STOP_BUY];
                settings.settings_POS_OPEN_LIMIT_BUY = this[POS_OPEN_LIMIT_BUY];

                settings.settings_POS_MUTUAL_OPEN_BUY = this[POS_MUTUAL_OPEN_BUY];
                settings.settings_POS_MUTUAL_CLOSE_BUY = this[POS_MUTUAL_CLOSE_BUY];
                settings.settings_POS_CLOSE_LIMIT_BUY = this[POS_CLOSE_LIMIT_BUY];
                settings.settings_POS_CLOSE_MARKET_BUY = this[POS_CLOSE_MARKET_BUY];
                settings.settings_POS_CLOSE_STOP_BUY = this[POS_CLOSE_STOP_BUY];

                settings.settings_CREATE_CLOSE_ORDER_STOP_BUY = this[CREATE_CLOSE_ORDER_STOP_BUY];
                settings.settings_CREATE_CLOSE_ORDER_LIMIT_BUY = this[CREATE_CLOSE_ORDER_LIMIT_BUY];
                settings.settings_CREATE_OPEN_ORDER_STOP_BUY = this[CREATE_OPEN_ORDER_STOP_BUY];
                settings.settings_CREATE_OPEN_ORDER_LIMIT_BUY = this[CREATE_OPEN_ORDER_LIMIT_BUY];

                settings.settings_MODIFY_OPEN_ORDER_STOP_BUY = this[MODIFY_OPEN_ORDER_STOP_BUY];
                settings.settings_MODIFY_OPEN_ORDER_LIMIT_BUY = this[MODIFY_OPEN_ORDER_LIMIT_BUY];
                settings.settings_MODIFY_CLOSE_ORDER_LIMIT_BUY = this[MODIFY_CLOSE_ORDER_LIMIT_BUY];
                settings.settings_MODIFY_CLOSE_ORDER_STOP_BUY = this[MODIFY_CLOSE_ORDER_STOP_BUY];

                settings.settings_REMOVE_CLOSE_ORDER_STOP_BUY = this[REMOVE_CLOSE_ORDER_STOP_BUY];
                settings.settings_REMOVE_CLOSE_ORDER_LIMIT_BUY = this[REMOVE_CLOSE_ORDER_LIMIT_BUY];
                settings.settings_REMOVE_OPEN_ORDER_STOP_BUY = this[REMOVE_OPEN_ORDER_STOP_BUY];
                settings.settings_REMOVE_OPEN_ORDER_LIMIT_BUY = this[REMOVE_OPEN_ORDER_LIMIT_BUY];

                settings.settings_MARGIN = this[MARGIN];
                settings.settings_MARGIN_WARNING = this[MARGIN_WARNING];
                settings.settings_MARGIN_NOT_ENOUGHT = this[MARGIN_NOT_ENOUGHT];

                // SELL　ORDERS
                settings.settings_POS_OPEN_LIMIT_SELL = this[POS_OPEN_LIMIT_SELL];
                settings.settings_POS_OPEN_MARKET_SELL = this[POS_OPEN_MARKET_SELL];
                settings.settings_POS_OPEN_STOP_SELL = this[POS_OPEN_STOP_SELL];

                settings.settings_POS_MUTUAL_OPEN_SELL = this[POS_MUTUAL_OPEN_SELL];
                settings.settings_POS_MUTUAL_CLOSE_SELL = this[POS_MUTUAL_CLOSE_SELL];
                settings.settings_POS_CLOSE_LIMIT_SELL = this[POS_CLOSE_LIMIT_SELL];
                settings.settings_POS_CLOSE_MARKET_SELL = this[POS_CLOSE_MARKET_SELL];
                settings.settings_POS_CLOSE_STOP_SELL = this[POS_CLOSE_STOP_SELL];

                settings.settings_CREATE_CLOSE_ORDER_STOP_SELL = this[CREATE_CLOSE_ORDER_STOP_SELL];
                settings.settings_CREATE_CLOSE_ORDER_LIMIT_SELL = this[CREATE_CLOSE_ORDER_LIMIT_SELL];
                settings.settings_CREATE_OPEN_ORDER_STOP_SELL = this[CREATE_OPEN_ORDER_STOP_SELL];
                settings.settings_CREATE_OPEN_ORDER_LIMIT_SELL = this[CREATE_OPEN_ORDER_LIMIT_SELL];

                settings.settings_MODIFY_OPEN_ORDER_STOP_SELL = this[MODIFY_OPEN_ORDER_STOP_SELL];
                settings.settings_MODIFY_OPEN_ORDER_LIMIT_SELL = this[MODIFY_OPEN_ORDER_LIMIT_SELL];
                settings.settings_MODIFY_CLOSE_ORDER_LIMIT_SELL = this[MODIFY_CLOSE_ORDER_LIMIT_SELL];
                settings.settings_MODIFY_CLOSE_ORDER_STOP_SELL = this[MODIFY_CLOSE_ORDER_STOP_SELL];

                settings.settings_REMOVE_CLOSE_ORDER_STOP_SELL = this[REMOVE_CLOSE_ORDER_STOP_SELL];
                settings.settings_REMOVE_CLOSE_ORDER_LIMIT_SELL = this[REMOVE_CLOSE_ORDER_LIMIT_SELL];
                settings.settings_REMOVE_OPEN_ORDER_STOP_SELL = this[REMOVE_OPEN_ORDER_STOP_SELL];
                settings.settings_REMOVE_OPEN_ORDER_LIMIT_SELL = this[REMOVE_OPEN_ORDER_LIMIT_SELL];

                // Along with the switch, five file names are copied. The connection-lost file and
                // the POS_ROLLBACK and POS_MODIFY keys of both sides are not in the snapshot, so
                // they keep whatever values they hold when a UserSettings is applied.
                settings.settings_soundOn = SoundOn;
                settings.settings_newOrderSoundFile = PlayNewOrderSoundFileName;
                settings.settings_startSoundFile = PlayStartSoundFileName;
                settings.settings_newMsgSoundFile = PlayNewMessageSoundFileName;
                settings.settings_disconnectSoundFile = PlayDisconnectSoundFileName;
                settings.settings_connectSoundFile = PlayConnectSoundFileName;

                return settings;
            }
            set
            {
                // `as` yields null both for a null value and for a value of another type, and in
                // either case the whole assignment is skipped without an error, leaving the
                // current state untouched.
                UserSettings settings = value as UserSettings;
                if (settings != null)
                {
                    // Each line writes the dictionary directly, adding or overwriting the entry,
                    // so a null field in the incoming settings is stored as null and later read
                    // back as null by the indexer and PlayReportSound.
                    reports[POS_OPEN_MARKET_BUY] = settings.settings_POS_OPEN_MARKET_BUY;
                    reports[POS_OPEN_STOP_BUY] = settings.settings_POS_OPEN_STOP_BUY;
                    reports[POS_OPEN_LIMIT_BUY] = settings.settings_POS_OPEN_LIMIT_BUY;

                    reports[POS_MUTUAL_OPEN_BUY] = settings.settings_POS_MUTUAL_OPEN_BUY;
                    reports[POS_MUTUAL_CLOSE_BUY] = settings.settings_POS_MUTUAL_CLOSE_BUY;
                    reports[POS_CLOSE_LIMIT_BUY] = settings.settings_POS_CLOSE_LIMIT_BUY;
                    reports[POS_CLOSE_MARKET_BUY] = settings.settings_POS_CLOSE_MARKET_BUY;
                    reports[POS_CLOSE_STOP_BUY] = settings.settings_POS_CLOSE_STOP_BUY;

                    reports[CREATE_CLOSE_ORDER_STOP_BUY] = settings.settings_CREATE_CLOSE_ORDER_STOP_BUY;
                    reports[CREATE_CLOSE_ORDER_LIMIT_BUY] = settings.settings_CREATE_CLOSE_ORDER_LIMIT_BUY;
                    reports[CREATE_OPEN_ORDER_STOP_BUY] = settings.settings_CREATE_OPEN_ORDER_STOP_BUY;
                    reports[CREATE_OPEN_ORDER_LIMIT_BUY] = settings.settings_CREATE_OPEN_ORDER_LIMIT_BUY;

                    reports[MODIFY_OPEN_ORDER_STOP_BUY] = settings.settings_MODIFY_OPEN_ORDER_STOP_BUY;
                    reports[MODIFY_OPEN_ORDER_LIMIT_BUY] = settings.settings_MODIFY_OPEN_ORDER_LIMIT_BUY;
                    reports[MODIFY_CLOSE_ORDER_LIMIT_BUY] = settings.settings_MODIFY_CLOSE_ORDER_LIMIT_BUY;
                    reports[MODIFY_CLOSE_ORDER_STOP_BUY] = settings.settings_MODIFY_CLOSE_ORDER_STOP_BUY;

                    reports[REMOVE_CLOSE_ORDER_STOP_BUY] = settings.settings_REMOVE_CLOSE_ORDER_STOP_BUY;
                    reports[REMOVE_CLOSE_ORDER_LIMIT_BUY] = settings.settings_REMOVE_CLOSE_ORDER_LIMIT_BUY;
                    reports[REMOVE_OPEN_ORDER_STOP_BUY] = settings.settings_REMOVE_OPEN_ORDER_STOP_BUY;
                    reports[REMOVE_OPEN_ORDER_LIMIT_BUY] = settings.settings_REMOVE_OPEN_ORDER_LIMIT_BUY;

                    reports[MARGIN] = settings.settings_MARGIN;
                    reports[MARGIN_WARNING] = settings.settings_MARGIN_WARNING;
                    reports[MARGIN_NOT_ENOUGHT] = settings.settings_MARGIN_NOT_ENOUGHT;

                    // SELL ORDERS
                    reports[POS_OPEN_LIMIT_SELL] = settings.settings_POS_OPEN_LIMIT_SELL;
                    reports[POS_OPEN_MARKET_SELL] = settings.settings_POS_OPEN_MARKET_SELL;
                    reports[POS_OPEN_STOP_SELL] = settings.settings_POS_OPEN_STOP_SELL;

                    reports[POS_MUTUAL_OPEN_SELL] = settings.settings_POS_MUTUAL_OPEN_SELL;
                    reports[POS_MUTUAL_CLOSE_SELL] = settings.settings_POS_MUTUAL_CLOSE_SELL;
                    reports[POS_CLOSE_LIMIT_SELL] = settings.settings_POS_CLOSE_LIMIT_SELL;
                    reports[POS_CLOSE_MARKET_SELL] = settings.settings_POS_CLOSE_MARKET_SELL;
                    reports[POS_CLOSE_STOP_SELL] = settings.settings_POS_CLOSE_STOP_SELL;

                    reports[CREATE_CLOSE_ORDER_STOP_SELL] = settings.settings_CREATE_CLOSE_ORDER_STOP_SELL;
                    reports[CREATE_CLOSE_ORDER_LIMIT_SELL] = settings.settings_CREATE_CLOSE_ORDER_LIMIT_SELL;
                    reports[CREATE_OPEN_ORDER_STOP_SELL] = settings.settings_CREATE_OPEN_ORDER_STOP_SELL;
                    reports[CREATE_OPEN_ORDER_LIMIT_SELL] = settings.settings_CREATE_OPEN_ORDER_LIMIT_SELL;

                    reports[MODIFY_OPEN_ORDER_STOP_SELL] = settings.settings_MODIFY_OPEN_ORDER_STOP_SELL;
                    reports[MODIFY_OPEN_ORDER_LIMIT_SELL] = settings.settings_MODIFY_OPEN_ORDER_LIMIT_SELL;
                    reports[MODIFY_CLOSE_ORDER_LIMIT_SELL] = settings.settings_MODIFY_CLOSE_ORDER_LIMIT_SELL;
                    reports[MODIFY_CLOSE_ORDER_STOP_SELL] = settings.settings_MODIFY_CLOSE_ORDER_STOP_SELL;

                    reports[REMOVE_CLOSE_ORDER_STOP_SELL] = settings.settings_REMOVE_CLOSE_ORDER_STOP_SELL;
                    reports[REMOVE_CLOSE_ORDER_LIMIT_SELL] = settings.settings_REMOVE_CLOSE_ORDER_LIMIT_SELL;
                    reports[REMOVE_OPEN_ORDER_STOP_SELL] = settings.settings_REMOVE_OPEN_ORDER_STOP_SELL;
                    reports[REMOVE_OPEN_ORDER_LIMIT_SELL] = settings.settings_REMOVE_OPEN_ORDER_LIMIT_SELL;

                    // The switch takes effect at once for every later Play call, because each one
                    // reads soundOn when it runs.
                    SoundOn = settings.settings_soundOn;
                    PlayNewOrderSoundFileName = settings.settings_newOrderSoundFile;
                    PlayStartSoundFileName = settings.settings_startSoundFile;
                    PlayNewMessageSoundFileName = settings.settings_newMsgSoundFile;
                    PlayDisconnectSoundFileName = settings.settings_disconnectSoundFile;
                    PlayConnectSoundFileName = settings.settings_connectSoundFile;
                }
            }
        }
        #endregion

        /// <summary>
        /// This flag gates every Play method. It starts true, so sounds play until SoundOn is set
        /// to false directly or through Settings.
        /// </summary>
        private bool soundOn = true;

        /// <summary>
        /// The default file names come from StringTable. Field initializers run before the
        /// constructor body, so these defaults are in place before reports is filled.
        /// </summary>
        private string soundFilePlaceOrder = StringTable.DecodeString235();
        public bool SoundOn
        {
            get { return soundOn; }
            set { soundOn = value; }
        }

        public string PlayNewOrderSoundFileName
        {
            get { return soundFilePlaceOrder; }
            set { soundFilePlaceOrder = value; }
        }

        /// <summary>
        /// Plays the order-placed file through BeginPlaySound when soundOn is true; otherwise it
        /// does nothing.
        /// </summary>
        public void PlayNewOrderSound()
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(soundFilePlaceOrder);
        }

        private string soundFileStart = StringTable.DecodeString236();

        public string PlayStartSoundFileName
        {
            get { return soundFileStart; }
            set { soundFileStart = value; }
        }
        /// <summary>
        /// The async flag selects the helper: true calls BeginPlaySound and false calls PlaySound,
        /// both with the start file. Neither is called when soundOn is false.
        /// </summary>
        public void PlayStart(bool async)
        {
            if (soundOn)
            {
                if (async)
                    global::utils.Utils.BeginPlaySound(soundFileStart);
                else
                    global::utils.Utils.PlaySound(soundFileStart);
            }
        }


        /// <summary>
        /// The connect, disconnect and connection-lost fields all start from the same
        /// DecodeString237 value, so until one of them is reassigned, all three events play the
        /// same file.
        /// </summary>
        private string soundFileConnect = StringTable.DecodeString237();
        public string PlayConnectSoundFileName
        {
            get { return soundFileConnect; }
            set { soundFileConnect = value; }
        }

        public void PlayConnect()
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(soundFileConnect);
        }

        /// <summary>
        /// This file is copied in Settings, so a saved UserSettings can give it a different value
        /// from the connect file.
        /// </summary>
        private string soundFileDisConnect = StringTable.DecodeString237();
        public string PlayDisconnectSoundFileName
        {
            get { return soundFileDisConnect; }
            set { soundFileDisConnect = value; }
        }

        public void PlayDisconnect()
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(soundFileDisConnect);
        }

        /// <summary>
        /// The Settings getter and setter do not copy this file name; only this property changes it
        /// after construction.
        /// </summary>
        private string soundFileConnLost = StringTable.DecodeString237();
        public string PlayConnectionLostSoundFileName
        {
            get { return soundFileConnLost; }
            set { soundFileConnLost = value; }
        }

        public void PlayConnectionLost()
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(soundFileConnLost);
        }

        /// <summary>
        /// The default comes from DecodeString238 and is copied in Settings as
        /// settings_newMsgSoundFile.
        /// </summary>
        private string soundFileNewMsg = StringTable.DecodeString238();
        public string PlayNewMessageSoundFileName
        {
            get { return soundFileNewMsg; }
            set { soundFileNewMsg = value; }
        }

        public void PlayNewMessage()
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(soundFileNewMsg);
        }

        /// <summary>
        /// The file name comes from the indexer, so reportKey must be one of the constants above.
        /// For a key with no entry, such as 17 or 53, the indexer yields null, and that null is
        /// what gets passed to BeginPlaySound.
        /// </summary>
        public void PlayReportSound(int reportKey)
        {
            if (soundOn)
                global::utils.Utils.BeginPlaySound(this[reportKey]);
        }

        /// <summary>
        /// Holds one file name per event key. Only the constructor and the Settings setter write
        /// it; the indexer is its only reader, and PlayReportSound and the Settings getter both go
        /// through the indexer.
        /// </summary>
        private Dictionary<int, string> reports = new Dictionary<int, string>();
        /// <summary>
        /// Seeds the default file for each key, and many keys share one default. Open, create and
        /// remove keys take the DecodeString240 value, close keys take DecodeString241, modify keys
        /// take DecodeString239, and each margin key has its own value. Changing one group's sound
        /// therefore means changing every line of that group on both sides.
        /// </summary>
        public ReportSoundType()
        {
            // These two keys get their values only here, because Settings never reads or writes
            // them, so they stay at their defaults unless reports is changed by other code.
            reports[POS_ROLLBACK_BUY] = StringTable.DecodeString239();
            reports[POS_MODIFY_BUY] = StringTable.DecodeString239();

            // open
            reports[POS_OPEN_MARKET_BUY] = StringTable.DecodeString240();
            reports[POS_OPEN_STOP_BUY] = StringTable.DecodeString240();
            reports[POS_OPEN_LIMIT_BUY] = StringTable.DecodeString240();
            reports[POS_MUTUAL_OPEN_BUY] = StringTable.DecodeString240();

            // close
            reports[POS_MUTUAL_CLOSE_BUY] = StringTable.DecodeString241();
            reports[POS_CLOSE_LIMIT_BUY] = StringTable.DecodeString241();
            reports[POS_CLOSE_MARKET_BUY] = StringTable.DecodeString241();
            reports[POS_CLOSE_STOP_BUY] = StringTable.DecodeString241();

            // Creating an order uses the same default as opening a position, whether the order
            // opens or closes a position.
            reports[CREATE_CLOSE_ORDER_STOP_BUY] = StringTable.DecodeString240();
            reports[CREATE_CLOSE_ORDER_LIMIT_BUY] = StringTable.DecodeString240();
            reports[CREATE_OPEN_ORDER_STOP_BUY] = StringTable.DecodeString240();
            reports[CREATE_OPEN_ORDER_LIMIT_BUY] = StringTable.DecodeString240();

            // Modifying an order shares its default with the rollback and position-modify keys set
            // above.
            reports[MODIFY_OPEN_ORDER_STOP_BUY] = StringTable.DecodeString239();
            reports[MODIFY_OPEN_ORDER_LIMIT_BUY] = StringTable.DecodeString239();
            reports[MODIFY_CLOSE_ORDER_LIMIT_BUY] = StringTable.DecodeString239();
            reports[MODIFY_CLOSE_ORDER_STOP_BUY] = StringTable.DecodeString239();

            // Removing an order uses the open-position default, the same value as creating one.
            reports[REMOVE_CLOSE_ORDER_STOP_BUY] = StringTable.DecodeString240();
            reports[REMOVE_CLOSE_ORDER_LIMIT_BUY] = StringTable.DecodeString240();
            reports[REMOVE_OPEN_ORDER_STOP_BUY] = StringTable.DecodeString240();
            reports[REMOVE_OPEN_ORDER_LIMIT_BUY] = StringTable.DecodeString240();

            // Each margin key gets its own decode call, so margin, margin warning and insufficient
            // margin can sound different by default without any settings.
            reports[MARGIN] = StringTable.DecodeString242();
            reports[MARGIN_WARNING] = StringTable.DecodeString243();
            reports[MARGIN_NOT_ENOUGHT] = StringTable.DecodeString244();

            // SELL ORDERS
            // open
            reports[POS_OPEN_LIMIT_SELL] = StringTable.DecodeString240();
            // The sell side mirrors the buy defaults for the same event groups: open keys here,
            // then close, create, modify and remove, each with the same StringTable call as its
            // buy key.
            reports[POS_OPEN_MARKET_SELL] = StringTable.DecodeString240();
            reports[POS_OPEN_STOP_SELL] = StringTable.DecodeString240();
            reports[POS_MUTUAL_OPEN_SELL] = StringTable.DecodeString240();

            // close
            reports[POS_MUTUAL_CLOSE_SELL] = StringTable.DecodeString241();
            reports[POS_CLOSE_LIMIT_SELL] = StringTable.DecodeString241();
            reports[POS_CLOSE_MARKET_SELL] = StringTable.DecodeString241();
            reports[POS_CLOSE_STOP_SELL] = StringTable.DecodeString241();

            reports[CREATE_CLOSE_ORDER_STOP_SELL] = StringTable.DecodeString240();
            reports[CREATE_CLOSE_ORDER_LIMIT_SELL] = StringTable.DecodeString240();
            reports[CREATE_OPEN_ORDER_STOP_SELL] = StringTable.DecodeString240();
            reports[CREATE_OPEN_ORDER_LIMIT_SELL] = StringTable.DecodeString240();

            reports[MODIFY_OPEN_ORDER_STOP_SELL] = StringTable.DecodeString239();
            reports[MODIFY_OPEN_ORDER_LIMIT_SELL] = StringTable.DecodeString239();
            reports[MODIFY_CLOSE_ORDER_LIMIT_SELL] = StringTable.DecodeString239();
            reports[MODIFY_CLOSE_ORDER_STOP_SELL] = StringTable.DecodeString239();

            reports[REMOVE_CLOSE_ORDER_STOP_SELL] = StringTable.DecodeString240();
            reports[REMOVE_CLOSE_ORDER_LIMIT_SELL] = StringTable.DecodeString240();
            reports[REMOVE_OPEN_ORDER_STOP_SELL] = StringTable.DecodeString240();
            reports[REMOVE_OPEN_ORDER_LIMIT_SELL] = StringTable.DecodeString240();
        }

        /// <summary>
        /// The indexer is read-only and uses ContainsKey, so an unknown key yields null instead of
        /// a KeyNotFoundException. For example, this[1000] returns the POS_OPEN_MARKET_SELL file,
        /// while this[999] returns null.
        /// </summary>
        public string this[int key]
        {
            get
            {
                if (!reports.ContainsKey(key))
                    return null;
                return reports[key];
            }
        }
    }
}
