/*
 * Implements an alert indicator over two source series that plots nothing: every value query
 * returns NaN, and it only keeps a bar count and time lines in step with its data provider.
 * Assigning a SeriesSettings through Settings copies both providers and the comparison parameters,
 * re-arms the indicator and recalculates. While armed, the first new data from the checked
 * provider disarms it and queues the stored actions to FireAlerts on a worker thread. All of this
 * shared state is changed under lock(this). IndicatorSettings describes one such action, a market
 * order placed by Execute at the current quote with the configured amount, stops and account.
 */
namespace App.Converters{
	using System;
	using System.ComponentModel;
	using System.Threading;
	using controls.settings;
	using core;
	using core.components;
	using core.data;
	using core.interfaces;
	using core.utils;
	using interfaces;
	using interfaces.settings;
	using utils;
	using utils.resources;
	using utils.settings;

	internal partial class CustomIndicator : BaseAbstractIndicator{
		/// <summary>
		/// Armed flag: set true by the Settings setter and cleared when alerts are queued, so
		/// alerts fire only once until settings are assigned again.
		/// </summary>
		private bool enabled;
		private double percent;
		private int compareMode;
		private int periodsLookBack;
		private int skipPeriods;
		/// <summary>
		/// Passed as the state object to FireAlerts and handed back through the Settings getter as
		/// the same array reference.
		/// </summary>
		private ICloneable[] actions;
		/// <summary>
		/// Bar count: reset from the provider when loading finishes and increased for each new bar,
		/// always under lock(this).
		/// </summary>
		private int seriesLength;

		public override string Name{
			get{
				return StringTable.Φ();
			}
		}

		public override string Description{
			get{
				return StringTable.Υ();
			}
		}

        public override string FormatValue(double price)
        {
        	// The indicator has no plotted values, so there is nothing to format.
        	return ""; //$NON-NLS-1$
        }

		/// <summary>
		/// Reads SourceSeries[0] and [1], which exist because the constructor asks the base for two
		/// sources; the compare mode appears in the text only while armed.
		/// </summary>
		public override string ToString(){
			IDataCacheAccessProvider dp1 = SourceSeries[0].DataProvider;
			IDataCacheAccessProvider dp2 = SourceSeries[1].DataProvider;
			if(dp1 != null && dp2 != null){
			    if(enabled){
					return dp1 + StringTable.Μ() + Const.CompareModeToString(compareMode) + StringTable.Μ() + 
						   dp2 + GetSignature();
				} else{
					return dp1 + StringTable.Σ() + dp2 + GetSignature();
			    }
			}
			return StringTable.Τ() + GetSignature();
		}

		public override bool CheckSettings(ICloneable settings){
			return settings is SeriesSettings;
		}

		public override DataType DataType{
			get{
				return DataType.Other;
			}
		}

		public override bool Enabled{
			get{
				return enabled;
			}
			set{
				enabled = value;
			}
		}

		/// <summary>
		/// Builds a new SeriesSettings on each read, with clones of both source series, so changing
		/// the returned series objects leaves this indicator's sources untouched.
		/// </summary>
		public override ICloneable Settings{
			get{
				SeriesSettings s = new SeriesSettings();
				s.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				s.setDataProviderNameSecond((SeriesObject)SourceSeries[1].Clone());
				s.setSignature(Signature);
				s.LookBack(periodsLookBack);
				s.SkipBars(skipPeriods);
				s.CompareMode(compareMode);
				s.Difference(percent);
				s.SetActions(actions);
				return s;
			}
			// A value that is not a SeriesSettings is ignored. Recalculate runs last, after every
			// field is set, and enabled is forced true, so assigning settings always re-arms the
			// alerts.
			set{
				SeriesSettings s = value as SeriesSettings;
				if(s != null){
					SetDataProvider(0, s.getDataProviderName());
					SetDataProvider(1, s.getDataProviderNameSecond());
					Signature = s.getSignature();
					periodsLookBack = s.LookBack();
					skipPeriods = s.SkipBars();
					compareMode = s.CompareMode();
					percent = s.Difference();
					actions = s.GetActions();
					enabled = true;
					Recalculate();
				}
			}
		}

		/// <summary>
		/// The 2 gives the two source series addressed as indexes 0 and 1 throughout.
		/// </summary>
		internal CustomIndicator(IDataCacheAccessControl control) : base(2, control){
		}

        protected override void OnAfterNextBar(IDataCacheAccessProvider sender, int thisIndex)
        {
            lock (this)
            {
                // An index of -1 is not counted as a bar, so only bars that were actually added
                // raise seriesLength.
                if (thisIndex != -1)
                {
                    seriesLength = this.seriesLength + 1;
                }
            }
            // The base handler is called after the lock is released.
            base.OnAfterNextBar(sender, thisIndex);
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                // Fires only while armed and only when the checked provider is the sender itself.
                // Clearing enabled before queuing stops later data from queuing the actions again,
                // and the work is queued rather than run while the lock is held.
                if (enabled && CheckDataProvider(sender, StringTable.Κ()) == sender)
                {
                    enabled = false;
                    SeparateThread.QueueUserWorkItem(new WaitCallback(FireAlerts), actions);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender){
            lock (this)
            {
                IDataCacheAccessProvider dp = CheckDataProvider(sender, StringTable.Ι());
                int count = dp.SeriesLength;
                // Existing time lines are cleared first so the rebuilt list matches the provider
                // exactly; for example, 250 loaded bars give 250 time points and a SeriesLength of
                // 250.
                ClearTimeLines(true, true);
                for (int i = 0; i < count; i++)
                {
                    AddTimePoint(dp.GetBarOpenTime(i), dp.GetBarCloseTime(i));
                }
                seriesLength = count;
            }
            base.OnLoadingAccomplished(sender);
		}

		/// <summary>
		/// Every value query answers NaN, by time or by index.
		/// </summary>
		public override double GetSeriesValue(DateTime dateTime, int indexSeries){
			return Double.NaN;
		}

		public override double GetSeriesValue(int indexDateTime, int indexSeries){
			return Double.NaN;
		}

		public override void GetMinMax(out double min, out double max, int from, int count){
			min = Double.NaN;
			max = Double.NaN;
		}

		public override void GetMinMax(out double min, out double max, out double maxVolume, int from, int count){
			min = Double.NaN;
			max = Double.NaN;
			// Volume reports 0 rather than NaN, unlike the price bounds.
			maxVolume = 0;
		}

		public override void GetMinMax(out double min, out double max, int from, int count, int indexSeries){
			min = Double.NaN;
			max = Double.NaN;
		}

		public override int SeriesLength{
			get{
				return seriesLength;
			}
		}

		public override int RealSeriesLength{
			get{
				return seriesLength;
			}
		}

		/// <summary>
		/// Reports a single output series even though the indicator reads two sources.
		/// </summary>
		public override int SeriesCount{
			get{
				return 1;
			}
		}

		/// <summary>
		/// Only series index 0 is valid. Its index is the bar count, so 10 bars give 10, while the
		/// value itself stays NaN.
		/// </summary>
		public override double GetLastSeriesValue(int indexSeries, out int indexDateTime){
			if(indexSeries >= 0 && indexSeries < 1){
				indexDateTime = this.seriesLength;
			} else{
				indexDateTime = -1;
			}
			return Double.NaN;
		}

	}

	[SettingsAttribute("aapmo", typeof(IndicatorSettings))] //$NON-NLS-1$
	[ClassConverter("aapmo", typeof(IndicatorSettings))] //$NON-NLS-1$
	internal class IndicatorSettings : SettingsBase{
	    /// <summary>
	    /// Orders default to the buy side until setSide changes it.
	    /// </summary>
	    private int side = Const.VALUE_BUY;
		private string instrumentName;
		private double amount;
		private string account;
		private double stopLoss;
		private bool trailingStop;
		private double takeProfit;

		public IndicatorSettings() : base(null){
		}

		/// <summary>
		/// Copies ActionOwner by reference along with every order field.
		/// </summary>
		public override object Clone(){
			IndicatorSettings s = new IndicatorSettings();
			s.ActionOwner = ActionOwner;
			s.instrumentName = instrumentName;
			s.amount = amount;
			s.account = account;
			s.side = side;
			s.stopLoss = stopLoss;
			s.takeProfit = takeProfit;
			s.trailingStop = trailingStop;
			return s;
		}

		public override string ToString(){
			return ResourceConverter.GetString(StringTable.Ρ(), new object[0]);
		}

		/// <summary>
		/// Each setting is a getter and setter pair that share one key, with 1 on the getter and 2
		/// on the setter.
		/// </summary>
		[LocalizedDisplayName(1, "aapmo_1")]
		[TypeConverterWrapper(typeof(VariantKeyConverter))]
		[XmlValueCoverter("aapmo_1", typeof(int), 1)]
		public int getSide(){
			return side;
		}
		[XmlValueCoverter("aapmo_1", typeof(int), 2)]
		public void setSide(int value){
			side = value;
		}

		[LocalizedDisplayName(2, "aapmo_2")]
		[XmlValueCoverter("aapmo_2", typeof(double), 1)]
		public double getAmount(){
			return amount;
		}
		[XmlValueCoverter("aapmo_2", typeof(double), 2)]
		public void setAmount(double value){
			amount = value;
		}

		[LocalizedDisplayName(3, "aapmo_3")]
		[TypeConverterWrapper(typeof(ProviderListConverter))]
		[XmlValueCoverter("aapmo_3", typeof(string), 1)]
		public string getInstrument(){
			return instrumentName;
		}
		[XmlValueCoverter("aapmo_3", typeof(string), 2)]
		public void setInstrument(string value){
			instrumentName = value;
		}

		[LocalizedDisplayName(4, "aapmo_4")]
		[TypeConverterWrapper(typeof(ProviderNameConverter))]
		[XmlValueCoverter("aapmo_4", typeof(string), 1)]
		public string getAccount(){
			return account;
		}
		[XmlValueCoverter("aapmo_4", typeof(string), 2)]
		public void setAccount(string value){
			account = value;
		}

		[LocalizedDisplayName(5, "aapmo_5")]
		[TypeConverterWrapper(typeof(PriceOffsetConverter))]
		[XmlValueCoverter("aapmo_5", typeof(double), 1)]
		public double getStopLoss(){
			return stopLoss;
		}
		[XmlValueCoverter("aapmo_5", typeof(double), 2)]
		public void setStopLoss(double value){
			stopLoss = value;
		}

		[LocalizedDisplayName(6, "aapmo_6")]
		[TypeConverterWrapper(typeof(PriceOffsetConverter))]
		[XmlValueCoverter("aapmo_6", typeof(double), 1)]
		public double getTakeProfit(){
			return takeProfit;
		}
		[XmlValueCoverter("aapmo_6", typeof(double), 2)]
		public void setTakeProfit(double value){
			takeProfit = value;
		}

		[LocalizedDisplayName(7, "aapmo_7")]
		[XmlValueCoverter("aapmo_7", typeof(bool), 1)]
		public bool getTrailingStop(){
			return trailingStop;
		}
		[XmlValueCoverter("aapmo_7", typeof(bool), 2)]
		public void setTrailingStop(bool value){
			trailingStop = value;
		}

		/// <summary>
		/// Places the market order (on the alert's instrument unless another is set) at the current quote.
		/// </summary>
		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message){
			Instrument instr = GetOrderInstrument(controlPoint, instrument, instrumentName);
			// The buy side is priced at the instrument's Ask and any other side value at its Bid.
			// The stop and take-profit values and the resolved account go to the order unchanged.
			MarketOrderArgs args = new MarketOrderArgs(instr, side, side == Const.VALUE_BUY ? instr.Ask : instr.Bid, amount, stopLoss, takeProfit, GetOrderAccount(instr, account), null);
			args.TrailingStop = trailingStop;
			args.QuiteMode = true;
			// The order is routed by the vendor name of the instrument's data cache, and the
			// result of PlaceOrder goes to CheckResponse.
			CheckResponse(controlPoint.PlaceOrder(instr.DataCache.VendorName, this, args));
		}
	}
}
