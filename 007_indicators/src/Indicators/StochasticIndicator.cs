/*
 * Computes a stochastic oscillator shown in its own chart window. For each bar it takes close
 * minus the lowest value and the highest-minus-lowest range over a slowK-bar window, smooths both,
 * and plots 100 times their ratio plus a signal average of that line. OnLoadingAccomplished
 * rebuilds both series over the whole history and seeds two short buffers with the latest smoothed
 * values. After that, OnNextBar appends a NaN slot for each new bar and OnNewSeriesData overwrites
 * that slot and the bar's outputs. Two constant series carry the overbought and oversold levels,
 * and the calculations and settings changes all lock on the instance.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using interfaces;
using interfaces.settings;

using core.components;
using core.utils;

namespace Indicators {

	internal partial class StochasticIndicator : AbstractIndicator  {
    
    #region Settings
    /// <summary>
    /// Level values are written into the constant level series in the constructor, on each new bar
    /// and after a full load.
    /// </summary>
    private int overBoughtLevel = 75;
    private int overSoldLevel = 25;

    /// <summary>
    /// Lookback window, in bars, for the lowest and highest values; the first output needs this
    /// many bars.
    /// </summary>
    private int slowK = 14;
    /// <summary>
    /// Smoothing length for the range buffer and for both averages in the full-history pass.
    /// </summary>
    private int slowD = 3;

    /// <summary>
    /// Length of the signal-line average; the per-bar path also uses it to average the numerator
    /// buffer.
    /// </summary>
    private int slowK2 = 3;
    private int slowK2Method;

    /// <summary>
    /// Only MultiPeriodSettings2 passes; the setter below likewise ignores any other type, because
    /// its as-cast yields null.
    /// </summary>
    public override bool CheckSettings(ICloneable settings) {
      return settings is MultiPeriodSettings2;
    }

    public override ICloneable Settings {
      get {
        // Each read builds a new object with a cloned first source series, so edits reach the
        // indicator only when assigned back through the setter.
        MultiPeriodSettings2 result = new MultiPeriodSettings2();
        result.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
        result.setSignature(this.Signature);
        result.setPeriod1(period1);
        result.setPeriod2(period2);
        result.setPeriod3(period3);
        result.setPeriod4(period4);
        result.setPeriod5(period5);
        result.setPeriod6(period6);
        return result;
      }
      set {
        MultiPeriodSettings2 periodSettings = (value as MultiPeriodSettings2);
        if (periodSettings != null) {
          // Fields change under the same lock the calculation methods take, so a running pass
          // never sees a half-applied set; Recalculate runs after the lock is released.
          lock (this) {
            SetDataProvider(0,periodSettings.getDataProviderName());
            this.Signature = periodSettings.getSignature();
            
            period1 = periodSettings.getPeriod1();
            period2 = periodSettings.getPeriod2();
            period3 = periodSettings.getPeriod3();
            period4 = periodSettings.getPeriod4();
            period5 = periodSettings.getPeriod5();
            period6 = periodSettings.getPeriod6();
          }                
          Recalculate();
        }
      }
    }
    #endregion
    
    public override string ToString() {
      return String.Concat(TextStore.ReadText4112x16(), period1, GetSignature());
    }

    public override bool PlaceInNewWindow {
			get {return true;}
		}

		public override string GetSeriesDescr (int indexSeries) {
      if (indexSeries == 0) return TextStore.ReadText2702x8();
      if (indexSeries == 1) return TextStore.ReadText2592x12();
      return "";
		}
    public override string GetSeriesName(int indexSeries) {
      if (indexSeries == 0) return TextStore.ReadText2702x8();
      if (indexSeries == 1) return TextStore.ReadText2592x12();
      return "";
    }

    public override string GetSeriesShortName(int indexSeries) {
      if (indexSeries == 0) return TextStore.ReadText2702x8();
      if (indexSeries == 1) return TextStore.ReadText2340x6();
      return "";    
    }

    public override int GetSeriesStyle(int indexSeries)
    {
      switch (indexSeries)
      {
        case 0:
          return 6;
        case 1:
          return 0;
        default:
          return 1;
      }
    }

		/// <summary>
		/// The first two series keep the base colours; index 2 is green and any index past 2 falls
		/// through to red.
		/// </summary>
		public override Color GetSeriesColor (int indexSeries) {
			if (indexSeries == 0)
				return base.GetSeriesColor(indexSeries);

			if (indexSeries == 1)
				return base.GetSeriesColor(indexSeries);

			if (indexSeries == 2)
				return Color.Green;

			return Color.Red;
		}
    
    #region Parameters
    public override string Name {
			get {return TextStore.ReadText3856x16();}
		}

		public override string Description {
			get {return TextStore.ReadText3840x56();}
		}    
    #endregion
    
    #region Constructor    
    internal StochasticIndicator(IDataCacheAccessControl control)
      : base(2, control)                
		{   			
      // These working buffers start with room for three values and are replaced with slowD-sized
      // ones after a full load.
      numeratorValues = (IDoubleArray)Helper.CreateArray(typeof(Double), 3, false);
      rangeValues = (IDoubleArray)Helper.CreateArray(typeof(Double), 3, false);

      lowerLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(Double), core.Const.MAX_SERIES_CAPACITY, true);
      lowerLevelSeries.LastValue = overSoldLevel;
      AddSeries(lowerLevelSeries);
      
      upperLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(Double), core.Const.MAX_SERIES_CAPACITY, true);
      upperLevelSeries.LastValue = overBoughtLevel;
      AddSeries(upperLevelSeries);
    }
    #endregion

    #region Indicator main functions
    public override void OnNextBar(IDataCacheAccessProvider sender)
    {
      // Keeps one buffer slot per bar; OnNewSeriesData overwrites this slot's LastValue once the
      // bar has enough history, otherwise it stays NaN.
      numeratorValues.Add(Double.NaN);
      rangeValues.Add(Double.NaN);
      base.OnNextBar(sender);

      // Reassigned after the base call so the levels are written once the base has handled the new
      // bar.
      upperLevelSeries.LastValue = overBoughtLevel;
      lowerLevelSeries.LastValue = overSoldLevel;
    }

    /// <summary>
    /// OnNewSeriesData calculations for stochastic3
    /// </summary>
    /// <param name="sender">Data Provider</param>
    public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
    {
      lock (this)
      {
        // Data is read through the checked provider; sender is used only for the series length.
        IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
        int endIdx = sender.SeriesLength - 1;

        // With slowK 14 the first value appears at endIdx 13, using bars 0 through 13.
        if (endIdx >= slowK - 1)
        {
          double low = 0d, high = 0d, close;
          if (provider.DataType == DataType.LAST_ONLY)
          {
            // Data provider supplies Last only
            provider.GetMinMax(out low, out high, endIdx - slowK + 1, slowK);
            close = provider.GetSeriesValue(endIdx, 1);
          }
          else
          {
            // The DataType value doubles as a column index for both the min/max lookup and the
            // close.
            int ColumnLows = (int)provider.DataType;
            Helper.GetMinMax(provider, ColumnLows, out low, out high, endIdx - slowK + 1, slowK);
            close = provider.GetSeriesValue(endIdx, ColumnLows);
          }
          numeratorValues.LastValue = close - low;
          rangeValues.LastValue = high - low;

          // Both averages end at the newest slot: numerator over slowK2 entries, range over slowD.
          // Example: numerators 5,5,5 and ranges 10,10,10 give 100*5/10 = 50.
          double numeratorAverage = SeriesMath.Average(numeratorValues, numeratorValues.Count - 1, slowK2);
          double rangeAverage = SeriesMath.Average(rangeValues, rangeValues.Count - 1, slowD);
          // A flat window gives a zero range, so both outputs become NaN instead of dividing by
          // zero.
          if (Math.Abs(rangeAverage) > 0)
          {
            SetData(endIdx, 0, 100 * numeratorAverage / rangeAverage);
            double maFast = SeriesMath.MovingAverage(this, 0, endIdx);
            // Signal line: a slowK2-bar average of series 0 using slowK2Method, passing the value
            // from the call above as the last argument.
            SetData(endIdx, 1, SeriesMath.MovingAverage(this, 0, endIdx, slowK2, slowK2Method, maFast));
          }
          else
          {
            SetData(endIdx, 0, Double.NaN);
            SetData(endIdx, 1, Double.NaN);
          }
        }
        else
        {
          // Not enough data for any calculation yet.
          SetData(endIdx, 0, Double.NaN);
          SetData(endIdx, 1, Double.NaN);
        }
      }
      // The base is notified only after the lock is released.
      base.OnNewSeriesData(sender, timePoint);
    }

    /// <summary>
    ///  OnLoadingAccomplished full range calculations
    /// </summary>
    /// <param name="sender">Data Provider</param>
    public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
    {
      lock (this)
      {
        IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42() );
        int nbars = sender.SeriesLength;

        List<long> timeList=new List<long>(nbars);
        // Despite its name, this list holds bar close times and is passed to SetSeries alongside
        // the open times.
        List<long> volumeList=new List<long>(nbars);
        List<double> dataList = new List<double>(nbars);
        List<double> lowsList = new List<double>(nbars);

        int i;
        for (i = 0; i < nbars; i++)
        {
          timeList.Add(provider.GetBarOpenTime(i));
          volumeList.Add(provider.GetBarCloseTime(i));
          // Same warm-up as the per-bar path: the first slowK-1 entries are NaN.
          if (i >= slowK - 1){
            double low = 0d, high = 0d, close;            
            if (provider.DataType == DataType.LAST_ONLY){
              provider.GetMinMax(out low, out high, i - slowK + 1, slowK);
              close = provider.GetSeriesValue(i, 1);
            }
            else{
              int ColumnLows = (int)provider.DataType;
              Helper.GetMinMax(provider, ColumnLows, out low, out high, i - slowK + 1, slowK);              
              close = provider.GetSeriesValue(i, ColumnLows);
            }
            dataList.Add(close - low);
            lowsList.Add(high - low);
          }
          else
          {
            dataList.Add(Double.NaN);
            lowsList.Add(Double.NaN);
          }
        }

        List<double> a = new List<double>(nbars);
        // a and b are the slowD-bar simple averages of the numerators and ranges, index-aligned
        // with the bars.
        SeriesMath.SimpleMovingAverage(dataList, 0, dataList.Count, slowD, a, null, null);
        List<double> b = new List<double>(nbars);
        SeriesMath.SimpleMovingAverage(lowsList, 0, lowsList.Count, slowD, b, null, null);

        dataList.Clear();
        for (int ii = 0; ii < a.Count; ii++){
          double hh = b[ii];
          // NaN warm-up entries fail this test too, since Math.Abs(NaN) > 0 is false, so they stay
          // NaN.
          if (Math.Abs(hh) > 0)
            dataList.Add(100 * a[ii] / hh);
          else
            dataList.Add(Double.NaN);
        }

        lowsList.Clear();
        // lowsList is reused to hold the signal line computed from the finished %K values.
        SeriesMath.MovingAverage(dataList, 0, dataList.Count, slowK2, slowK2Method, lowsList, null, null);

        List<List<double>> listAll = new List<List<double>>();
        listAll.Add(dataList);
        listAll.Add(lowsList);

        // The list order fixes the series indices: 0 is the oscillator, 1 is the signal.
        SetSeries(listAll, timeList, volumeList);

        numeratorValues = (IDoubleArray)Helper.CreateArray(typeof(Double), slowD, false);
        rangeValues = (IDoubleArray)Helper.CreateArray(typeof(Double), slowD, false);

        // Copies the last slowD+1 averaged values. Example: a.Count 100 and slowD 3 give indices
        // 96 to 99. Shorter histories clamp to 0 and copy everything.
        int lpIndex = a.Count - 1 - slowD;
        if (lpIndex < 0) lpIndex = 0;
        for (int ii = lpIndex; ii < a.Count; ii++)
        {
          numeratorValues.Add(a[ii]);
          rangeValues.Add(b[ii]);
        }
        upperLevelSeries.LastValue = overBoughtLevel;
        lowerLevelSeries.LastValue = overSoldLevel;
      }
      base.OnLoadingAccomplished(sender);
    }
    
    #endregion

    #region Variables
    private IDoubleArray upperLevelSeries;
    private IDoubleArray lowerLevelSeries;
    /// <summary>
    /// Recent close-minus-low values read by OnNewSeriesData; each slot belongs to one bar.
    /// </summary>
    private IDoubleArray numeratorValues;
    /// <summary>
    /// Recent high-minus-low values, kept aligned slot for slot with numeratorValues.
    /// </summary>
    private IDoubleArray rangeValues;
    #endregion
  }
}
