/*
 * Computes two smoothed series from one source provider and shows them in a separate window. A
 * full load reads every bar's value through aiz and smooths it with firstPeriod and firstMethod
 * into series 0, then smooths series 0 with secondPeriod and secondMethod into series 1. After
 * that, each tick recomputes only the last bar, and valueSeries supplies the raw values for the
 * first smoothing. valueSeries is assigned only in OnLoadingAccomplished, so that call must come
 * before OnNextBar or OnNewSeriesData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using interfaces;
using core.components;
using core.utils;

namespace Indicators
{
  internal partial class DualSeriesIndicator : AbstractIndicator
  {

    private int firstPeriod = 14;
    private int firstMethod;
    private int secondPeriod = 9;
    private int secondMethod;
    private IDoubleArray smoothedSeries;
    /// <summary>
    /// Raw per-bar input values. It is null until the first load completes.
    /// </summary>
    private IDoubleArray valueSeries;

    public override Boolean CheckSettings(ICloneable settings)
    {
      return settings is OscillatorSettings4;
    }

    public override ICloneable Settings
    {
      get
      {
        var settings = new OscillatorSettings4();
        // Passes a clone, not the live SourceSeries[0] object.
        settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
        settings.setSignature(Signature);
        settings.Period(firstPeriod);
        settings.MaMethod(firstMethod);
        settings.SignalPeriod(secondPeriod);
        settings.SignalMethod(secondMethod);
        return settings;
      }
      set
      {
        // Any value that is not OscillatorSettings4 is ignored. Recalculate runs outside the lock,
        // once all four parameters are set.
        var settings = value as OscillatorSettings4;
        if (settings != null)
        {
          lock (this)
          {
            SetDataProvider(0, settings.getDataProviderName());
            Signature = settings.getSignature();
            firstPeriod = settings.Period();
            firstMethod = settings.MaMethod();
            secondPeriod = settings.SignalPeriod();
            secondMethod = settings.SignalMethod();
          }
          Recalculate();
        }
      }
    }

    public override String ToString()
    {
      // The label joins the text, firstPeriod and the signature, for example text + "14" +
      // signature.
      return TextStore.ј() + firstPeriod + GetSignature();
    }

    public override String Description
    {
      get { return TextStore.ї(); }
    }

    public override String Name
    {
      get { return TextStore.і(); }
    }

    public override Boolean PlaceInNewWindow
    {
      get { return true; }
    }

    public override Color GetSeriesColor(Int32 indexSeries)
    {
      // Series 0 and 1 use base colours, and every higher index is DimGray.
      if (indexSeries <= 1)
        return base.GetSeriesColor(indexSeries);

      return Color.DimGray;
    }

    public override Int32 GetSeriesStyle(Int32 indexSeries)
    {
      if (indexSeries == 0)
        return 6;
      if (indexSeries == 1)
        return 0;

      return 1;
    }

    internal DualSeriesIndicator(IDataCacheAccessControl control)
      : base(2, control)
    {
      aiy(14);
      smoothedSeries = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
      smoothedSeries.LastValue = 0;
      AddSeries(smoothedSeries);
    }

    public override void OnNextBar(IDataCacheAccessProvider sender)
    {
      // Adds a NaN slot for the new bar before the base advances, so OnNewSeriesData can overwrite
      // it through LastValue.
      valueSeries.Add(Double.NaN);
      base.OnNextBar(sender);
      smoothedSeries.LastValue = 0;
    }

    public override void OnNewSeriesData(IDataCacheAccessProvider sender, Int64 timePoint)
    {
      lock (this)
      {
        var provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
        var lastIndex = sender.SeriesLength - 1;
        valueSeries.LastValue = aiz(provider, lastIndex);
        // Both outputs stay NaN until lastIndex reaches firstPeriod. With a period of 14, the
        // first value appears at index 14.
        if (lastIndex >= firstPeriod)
        {
          // The previous bar's series-0 value is passed to the incremental smoothing along with
          // the raw window.
          double average = SeriesMath.ov(this, 0, lastIndex - 1);
          double value = SeriesMath.ov(valueSeries, valueSeries.Count - 1, firstPeriod, firstMethod, average);
          SetData(lastIndex, 0, value);
          // Series 1 reads series 0 up to lastIndex, so series 0 must be written first.
          average = SeriesMath.ov(this, 1, lastIndex - 1);
          value = SeriesMath.ov(this, 0, lastIndex, secondPeriod, secondMethod, average);
          SetData(lastIndex, 1, value);
        }
        else
        {
          SetData(lastIndex, 0, Double.NaN);
          SetData(lastIndex, 1, Double.NaN);
        }
      }
      // The base is notified only after the lock is released.
      base.OnNewSeriesData(sender, timePoint);
    }

    public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
    {
      lock (this)
      {
        var provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
        var count = sender.SeriesLength;
        var openTimes = new List<Int64>(count);
        var closeTimes = new List<Int64>(count);
        var values = new List<Double>(count);
        var firstResult = new List<Double>(count);
        var secondResult = new List<Double>(count);
        // Collects every bar's raw value. Once loading finishes, it becomes valueSeries for tick
        // updates.
        var window = (IDoubleArray)Helper.CreateArray(typeof(Double), firstPeriod, false);
        for (int index = 0; index < count; index++)
        {
          openTimes.Add(sender.GetBarOpenTime(index));
          closeTimes.Add(sender.GetBarCloseTime(index));
          var value = aiz(provider, index);
          values.Add(value);
          window.Add(value);
        }
        // The batch pass smooths all values into firstResult, then smooths firstResult into
        // secondResult.
        SeriesMath.ov(values, 0, values.Count, firstPeriod, firstMethod, firstResult, null, null);
        SeriesMath.ov(firstResult, 0, values.Count, secondPeriod, secondMethod, secondResult, null, null);
        var series = new List<List<Double>>();
        series.Add(firstResult);
        series.Add(secondResult);
        SetSeries(series, openTimes, closeTimes);
        // The reloaded values replace the previous valueSeries, so later ticks continue from this
        // load.
        valueSeries = window;
        smoothedSeries.LastValue = 0;
      }
      base.OnLoadingAccomplished(sender);
    }
  }
}
