namespace App.Converters{
	using System;
	using System.ComponentModel;
	using System.Threading;
	using controls.settings;
	using core;
	using core.components;
	using core.data;
	using core.utils;
	using interfaces;
	using interfaces.settings;
	using utils;
	using utils.resources;
	using utils.settings;

	internal partial class CustomIndicator : BaseAbstractIndicator{
		private bool runOnce;
		private double percent;
		private int compareMode;
		private int periodsLookBack;
		private int skipPeriods;
		private ICloneable[] enumValues;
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
        	return ""; //$NON-NLS-1$
        }

		public override string ToString(){
			IDataCacheAccessProvider dp1 = (IDataCacheAccessProvider)SourceSeries[0].DataProvider;
			IDataCacheAccessProvider dp2 = (IDataCacheAccessProvider)SourceSeries[1].DataProvider;
			if(dp1 != null && dp2 != null){
			    if(runOnce){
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
				return runOnce;
			}
			set{
				runOnce = value;
			}
		}

		public override ICloneable Settings{
			get{
				SeriesSettings s = new SeriesSettings();
				s.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				s.setDataProviderNameSecond((SeriesObject)SourceSeries[1].Clone());
				s.setSignature(Signature);
				s.bg(periodsLookBack);
				s.bh(skipPeriods);
				s.bi(compareMode);
				s.bg(percent);
				s.setEnumValues(enumValues);
				return s;
			}
			set{
				SeriesSettings s = value as SeriesSettings;
				if(s != null){
					SetDataProvider(0, s.getDataProviderName());
					SetDataProvider(1, s.getDataProviderNameSecond());
					Signature = s.getSignature();
					periodsLookBack = s.hj();
					skipPeriods = s.bh();
					compareMode = s.bi();
					percent = s.bg();
					enumValues = s.ReadSourceSubSettings();
					Recalculate();
				}
			}
		}

		internal CustomIndicator(IDataCacheAccessControl control) : base(2, control){
		}

        protected override void OnAfterNextBar(IDataCacheAccessProvider sender, int thisIndex)
        {
            lock (this)
            {
                if (thisIndex != -1)
                {
                    seriesLength = this.seriesLength + 1;
                }
            }
            base.OnAfterNextBar(sender, thisIndex);
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                if (runOnce && equals(sender, StringTable.Κ()))
                {
                    runOnce = false;
                    SeparateThread.QueueUserWorkItem(new WaitCallback(methodDelegate), enumValues);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender){
            lock (this)
            {
                IDataCacheAccessProvider dp = (IDataCacheAccessProvider)CheckDataProvider(sender, StringTable.Ι());
                int count = dp.SeriesLength;
                ClearTimeLines(true, true);
                for (int i = 0; i < count; i++)
                {
                    AddTimePoint(dp.GetBarOpenTime(i), dp.GetBarCloseTime(i));
                }
                seriesLength = count;
            }
            base.OnLoadingAccomplished(sender);
		}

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

		public override int SeriesCount{
			get{
				return 1;
			}
		}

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
	    private int duration = 10000;
		private string timeFrame;
		private double ask;
		private string account;
		private double bid;
		private bool bidAvailable;
		private double last;

		public IndicatorSettings() : base(null){
		}

		public override object Clone(){
			IndicatorSettings s = new IndicatorSettings();
			s.gh = gh;
			s.timeFrame = timeFrame;
			s.ask = ask;
			s.account = account;
			s.duration = duration;
			s.bid = bid;
			s.last = last;
			s.bidAvailable = bidAvailable;
			return s;
		}

		public override string ToString(){
			return ResourceConverter.GetString(StringTable.Ρ(), new object[0]);
		}
	}
}
