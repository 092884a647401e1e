namespace Indicators {
    using System;
    using System.Collections.Generic;
    using core.components;
    using core.interfaces;
    using interfaces;
    using interfaces.settings;
    using utils.resources;

    /// <summary>
    /// The plug-in core of the indicators: lists them (names, groups, sort order, descriptions),
    /// creates the named one, answers the labels of their settings and gives the settings types.
    /// </summary>
    internal partial class IndicatorHost {
        /// <summary>Action: fill GetAvailableObjectArgs.ObjectList with the indicator names (every indicator plug-in adds its own).</summary>
        internal const string GetAvailableObjectsAction = "get_available_objects";
        /// <summary>Action: GetObjectDescriptionArgs of an indicator name gets its description, group and sort order.</summary>
        internal const string GetObjectDescriptionAction = "get_object_description";
        /// <summary>Action: GetObjectArgs of an indicator name gets a new indicator.</summary>
        internal const string GetObjectAction = "get_object";

        private const string Locale = "en";

        private Dictionary<string, Func<IDataCacheAccessControl, AbstractIndicator>> factories;
        private List<string> names;

        /// <summary>
        /// The indicators of the plug-in; the group and sort order are used when the registry has none for the name.
        /// </summary>
        private void AddIndicators() {
            if (this.factories != null)
                return;
            this.factories = new Dictionary<string, Func<IDataCacheAccessControl, AbstractIndicator>>();
            this.names = new List<string>();
            string averages = TextStore.ReadText3930x48();
            string volumes = TextStore.ReadText3180x34();
            string trend = TextStore.ReadText2784x30();
            string oscillators = TextStore.ReadText2892x42();
            string williams = TextStore.ReadText2346x40();
            string custom = TextStore.ReadText1474x34();

            Add(c => new SeriesIndicator4(c, 0), averages, 0);
            Add(c => new SeriesIndicator4(c, 1), averages, 10);
            Add(c => new SeriesIndicator4(c, 2), averages, 20);
            Add(c => new SeriesIndicator4(c, 3), averages, 30);
            Add(c => new SeriesIndicator4(c, 4), averages, 50);
            Add(c => new SeriesIndicator4(c, 8), averages, 80);
            Add(c => new WeightedAverageIndicator(c), averages, 40);
            Add(c => new SmoothingIndicator2(c), averages, 60);
            Add(c => new AdaptiveAverage(c), averages, 70);
            Add(c => new HullAverageIndicator(c), averages, 90);
            Add(c => new AdaptiveSmoother(c), averages, 100);
            Add(c => new AdaptiveSmoother2(c), averages, 110);
            Add(c => new DoubleExponentialIndicator(c), averages, 120);
            Add(c => new TripleEmaIndicator(c), averages, 120);

            Add(c => new SeriesIndicator3(c), volumes, 20);
            Add(c => new BarRangeIndicator(c), volumes, 40);
            Add(c => new DifferenceIndicator(c), volumes, 50);

            Add(c => new ScaledPairIndicator(c), trend, 20);
            Add(c => new EnvelopeIndicator(c), trend, 30);
            Add(c => new IchimokuIndicator(c), trend, 40);
            Add(c => new BandIndicator2(c), trend, 50);
            Add(c => new BandIndicator3(c), trend, 60);
            Add(c => new AdaptiveSmoothingIndicator(c), trend, 70);
            Add(c => new PeriodSmoother(c), trend, 80);
            Add(c => new ChannelIndicator(c), trend, 90);
            Add(c => new BandIndicator(c), trend, 100);

            Add(c => new DirectionalIndicator(c), oscillators, 20);
            Add(c => new LevelBandsIndicator(c), oscillators, 30);
            Add(c => new PeriodIndicator(c), oscillators, 40);
            Add(c => new RollingBufferIndicator(c), oscillators, 50);
            Add(c => new SeriesIndicator2(WatermarkKind.bCloseLine, c), oscillators, 60);
            Add(c => new MovingAverageIndicator(c), oscillators, 70);
            Add(c => new SeriesIndicator2(WatermarkKind.Hidden, c), oscillators, 80);
            Add(c => new CciIndicator(c), oscillators, 90);
            Add(c => new DifferenceIndicator2(c), oscillators, 100);
            Add(c => new PercentChange(c), oscillators, 110);
            Add(c => new RelativeStrengthIndex(c), oscillators, 120);
            Add(c => new WeightedOscillator(c), oscillators, 130);
            Add(c => new DifferenceIndicator3(c), oscillators, 140);
            Add(c => new DualSeriesIndicator(c), oscillators, 150);
            Add(c => new SeriesIndicator(c), oscillators, 160);
            Add(c => new PriceRatioIndicator(c), oscillators, 170);
            Add(c => new DelayedSeriesIndicator(c), oscillators, 180);
            Add(c => new OscillatorIndicator(c), oscillators, 190);
            Add(c => new MacdIndicator3(c), oscillators, 200);
            Add(c => new MacdIndicator2(c), oscillators, 210);
            Add(c => new PercentChangeIndicator(c), oscillators, 250);
            Add(c => new RelativeStrengthIndicator(c), oscillators, 260);
            Add(c => new MovingIndicator(c), oscillators, 270);
            Add(c => new PriceRangeIndicator(c), oscillators, 280);
            Add(c => new StochasticIndicator(c), oscillators, 290);
            Add(c => new MacdIndicator(c), oscillators, 300);
            Add(c => new ChangeIndicator(c), oscillators, 310);
            Add(c => new WindowedIndicator(c), oscillators, 320);
            Add(c => new WilliamsRIndicator(c), oscillators, 330);
            Add(c => new NormalizedRangeIndicator(c), oscillators, 340);
            Add(c => new ValueSeriesIndicator(c), oscillators, 350);
            Add(c => new SpreadIndicator(c), oscillators, 360);
            Add(c => new SmoothingIndicator(c), oscillators, 370);

            Add(c => new ColorNodeIndicator(c), williams, 10);
            Add(c => new ColorIndicator(c), williams, 20);
            Add(c => new PairedSeriesIndicator(c), williams, 30);
            Add(c => new ColoredNodeIndicator(c), williams, 40);
            Add(c => new TripleSeriesIndicator(c), williams, 50);
            Add(c => new TrendColorIndicator(c), williams, 60);

            Add(c => new CorrelationIndicator(c), custom, 10);
        }

        /// <summary>
        /// Registers an indicator under its name (read from an instance).
        /// </summary>
        private void Add(Func<IDataCacheAccessControl, AbstractIndicator> factory, string group, int sortId) {
            AbstractIndicator indicator = factory(this.accessControl);
            string name = indicator.Name;
            this.factories[name] = factory;
            this.names.Add(name);
            if (!this.descriptions.ContainsKey(name))
                this.descriptions[name] = indicator.Description;
            if (!this.groups.ContainsKey(name))
                this.groups[name] = group;
            if (!this.sortIds.ContainsKey(name))
                this.sortIds[name] = sortId;
        }

        internal string[] Locales {
            get { return new string[] { Locale }; }
        }

        internal string[] GetAvailableStrings(string locale) {
            return new List<string>(Labels.Keys).ToArray();
        }

        internal string GetString(string stringId, string locale, object[] args) {
            string text;
            if (stringId == null || !Labels.TryGetValue(stringId, out text))
                return stringId;
            return (args != null && args.Length > 0) ? string.Format(text, args) : text;
        }

        internal string[] AvailableResources {
            get { return new string[0]; }
        }

        internal object GetResource(string stringId) {
            return null;
        }

        internal string[] AvailableEnabled {
            get { return new string[0]; }
        }

        internal BoolState GetEnabled(string stringId) {
            return BoolState.Undefined;
        }

        internal string[] AvailableActions {
            get {
                if (this.symbolNames == null)
                    this.symbolNames = new string[] { GetAvailableObjectsAction, GetObjectDescriptionAction, GetObjectAction };
                return this.symbolNames;
            }
        }

        internal ActionResult DoAction(string actionId, EventArgs args) {
            AddIndicators();
            if (actionId == GetAvailableObjectsAction && args is GetAvailableObjectArgs) {
                ((GetAvailableObjectArgs) args).ObjectList.AddRange(this.names);
                return ActionResult.Unprocessed;
            }
            if (actionId == GetObjectDescriptionAction && args is GetObjectDescriptionArgs) {
                GetObjectDescriptionArgs description = (GetObjectDescriptionArgs) args;
                if (description.ObjectId == null || !this.factories.ContainsKey(description.ObjectId))
                    return ActionResult.Unprocessed;
                description.Description = this.descriptions[description.ObjectId];
                description.Group = this.groups[description.ObjectId];
                description.SortId = this.sortIds[description.ObjectId];
                return new ActionResult(true);
            }
            if (actionId == GetObjectAction && args is GetObjectArgs) {
                GetObjectArgs request = (GetObjectArgs) args;
                Func<IDataCacheAccessControl, AbstractIndicator> factory;
                if (request.ObjectId == null || !this.factories.TryGetValue(request.ObjectId, out factory))
                    return ActionResult.Unprocessed;
                request.Object = factory(this.accessControl);
                return new ActionResult(true);
            }
            return ActionResult.Unprocessed;
        }

        internal int Priority {
            get { return 0; }
        }

        internal string PluginDescription {
            get { return "Indicators"; }
        }

        internal IWorkSpace WorkSpace {
            get { return this.workSpace; }
        }

        internal core.SessionSettings Settings {
            get { return this.sessionSettings; }
        }

        internal IDataCacheAccessControl ControlPoint {
            get { return this.accessControl; }
        }

        internal bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace) {
            this.accessControl = controlPoint;
            this.workSpace = workSpace;
            this.sessionSettings = (controlPoint != null) ? controlPoint.Settings : null;
            AddIndicators();
            return true;
        }

        /// <summary>
        /// The settings classes of the indicators.
        /// </summary>
        internal Type[] SettingTypes {
            get {
                if (this.resultTypes == null) {
                    List<Type> types = new List<Type>();
                    foreach (Type type in typeof(IndicatorHost).Assembly.GetTypes())
                        if (!type.IsAbstract && typeof(SingleSettings).IsAssignableFrom(type))
                            types.Add(type);
                    this.resultTypes = types.ToArray();
                }
                return this.resultTypes;
            }
        }

        internal void Dispose() {
            this.workSpace = null;
            this.accessControl = null;
            this.sessionSettings = null;
        }

        private static Dictionary<string, string> labels;

        /// <summary>
        /// Labels of the settings pages, categories and members.
        /// </summary>
        private static Dictionary<string, string> Labels {
            get {
                if (labels == null) {
                    Dictionary<string, string> l = new Dictionary<string, string>();
                    l["lta001"] = "Parameters";
                    l["dravevan001"] = "Parameters";
                    l["lta002"] = "Data";
                    l["lta003"] = "Data source";
                    l["lta004"] = "Series";
                    l["lta003_1"] = "Second data source";
                    l["lta004_1"] = "Second series";
                    l["lta07503"] = "Signature";
                    l["ind.period"] = "Period";
                    l["ind.period2"] = "Second period";
                    l["ind.period3"] = "Third period";
                    l["ind.fastPeriod"] = "Fast period";
                    l["ind.slowPeriod"] = "Slow period";
                    l["ind.signalPeriod"] = "Signal period";
                    l["ind.smoothPeriod"] = "Smoothing period";
                    l["ind.firstPeriod"] = "First smoothing period";
                    l["ind.secondPeriod"] = "Second smoothing period";
                    l["ind.sumPeriod"] = "Sum period";
                    l["ind.emaPeriod"] = "Average period";
                    l["ind.effPeriod"] = "Efficiency period";
                    l["ind.cmoPeriod"] = "CMO period";
                    l["ind.rocPeriod"] = "Change period";
                    l["ind.diPeriod"] = "DI period";
                    l["ind.adxPeriod"] = "ADX smoothing";
                    l["ind.kPeriod"] = "%K period";
                    l["ind.slowing"] = "Slowing";
                    l["ind.dPeriod"] = "%D period";
                    l["ind.dMethod"] = "%D method";
                    l["ind.tenkanPeriod"] = "Tenkan-sen period";
                    l["ind.kijunPeriod"] = "Kijun-sen period";
                    l["ind.senkouPeriod"] = "Senkou span B period";
                    l["ind.jawPeriod"] = "Jaw period";
                    l["ind.jawShift"] = "Jaw shift";
                    l["ind.jawMethod"] = "Jaw method";
                    l["ind.teethPeriod"] = "Teeth period";
                    l["ind.teethShift"] = "Teeth shift";
                    l["ind.teethMethod"] = "Teeth method";
                    l["ind.lipsPeriod"] = "Lips period";
                    l["ind.lipsShift"] = "Lips shift";
                    l["ind.lipsMethod"] = "Lips method";
                    l["ind.maMethod"] = "MA method (0 SMA, 1 EMA, 2 SMMA, 3 LWMA)";
                    l["ind.fastMethod"] = "Fast MA method";
                    l["ind.slowMethod"] = "Slow MA method";
                    l["ind.signalMethod"] = "Signal MA method";
                    l["ind.firstMethod"] = "First smoothing method";
                    l["ind.secondMethod"] = "Second smoothing method";
                    l["ind.upperLevel"] = "Upper level";
                    l["ind.middleLevel"] = "Middle level";
                    l["ind.lowerLevel"] = "Lower level";
                    l["ind.upperMultiplier"] = "Upper deviations";
                    l["ind.lowerMultiplier"] = "Lower deviations";
                    l["ind.upperFactor"] = "Upper factor";
                    l["ind.lowerFactor"] = "Lower factor";
                    l["ind.stopPercent"] = "Stop level, %";
                    l["ind.highSeries"] = "High series";
                    l["ind.lowSeries"] = "Low series";
                    l["ind.fastLimit"] = "Fast limit";
                    l["ind.slowLimit"] = "Slow limit";
                    l["ind.step"] = "Step";
                    l["ind.maximum"] = "Maximum";
                    l["ind.scale"] = "Scale";
                    l["ind.mode"] = "Mode";
                    l["ind.valueMode"] = "Value (0 difference, 1 ratio)";
                    l["ind.lag"] = "Lag";
                    l["ind.sourceMode"] = "Open (0 previous close, 1 bar open)";
                    l["ind.firstShift"] = "First series shift";
                    l["ind.secondShift"] = "Second series shift";
                    l["ind.upColor"] = "Rising colour";
                    l["ind.downColor"] = "Falling colour";
                    l["ind.upColor2"] = "Second rising colour";
                    l["ind.downColor2"] = "Second falling colour";
                    l["ind.greenColor"] = "Index and volume up";
                    l["ind.fadeColor"] = "Index and volume down";
                    l["ind.fakeColor"] = "Index up, volume down";
                    l["ind.squatColor"] = "Index down, volume up";
                    labels = l;
                }
                return labels;
            }
        }
    }
}
