/*
 * Produces a smoothed series from one source series, computing either the whole series after
 * loading or only the newest value as each bar arrives. Both paths leave every value NaN before a
 * warm-up index. The first valid value is seeded with SeriesMath.LogRatio. Each later value blends
 * the current source value with the previous output, weighted by GetLo. Settings changes are
 * applied under the same lock as the data handlers and are followed by Recalculate.
 */
using System;
using System.Collections.Generic;
using controls;
using core.data;
using core.components;
using interfaces;
using interfaces.settings;
using utils;
using core;
namespace Indicators
{
  internal partial class AdaptiveSmoother : core.components.AbstractIndicator
  {
    /// <summary>
    /// Only ShiftSeriesSettings is accepted; any other type, and null, returns false.
    /// </summary>
    public override bool CheckSettings (System.ICloneable settings)
    {
      return settings is ShiftSeriesSettings;
    }

    public override System.ICloneable Settings
    {
      get
      {
        // A new settings object is built on each read, holding a clone of the first source series
        // descriptor, the signature and the current retro interval.
        ShiftSeriesSettings s = new ShiftSeriesSettings ();
        s.setDataProviderName ((SeriesObject)this.SourceSeries [0].Clone ());
        s.setSignature (this.Signature);
        s.RetroInterval (RetroInterval);
        return s;
      }
      set
      {
        // A value of any other type is ignored without error. The three fields change together
        // under the lock, so a data handler never sees a mix of old and new settings; Recalculate
        // runs only after the lock is released.
        ShiftSeriesSettings s = value as ShiftSeriesSettings;
        if (s != null)
        {
          lock (this)
          {
            SetDataProvider (0, s.getDataProviderName ());
            Signature = s.getSignature ();
            RetroInterval = s.RetroInterval ();
          }
          Recalculate ();
        }
      }
    }

    public override string ToString ()
    {
      return TextStore.ReadText1558x10 () + RetroInterval;
    }

    public override string Description { get { return TextStore.ReadText1540x52 (); } }

    public override string Name { get { return TextStore.ReadNameText2 (); } }

    private static readonly double ln2 = Math.Log (2.0);
    private int RetroInterval = 50;

    internal AdaptiveSmoother (IDataCacheAccessControl dca)
      : base (1, dca)
    {

    }
    #region IIndicator Members

    public override void OnNewSeriesData (IDataCacheAccessProvider sender, long timePoint)
    {
      lock (this)
      {
        IDataCacheAccessProvider dp = CheckDataProvider (sender, TextStore.ReadText2814x30 ());
        int nSeriesIndex = SourceSeries [0].getSeriesIndex ();
        int nIdx = dp.SeriesLength - 1;
        // An odd interval rounds up to the next even number: 50 stays 50 and 51 becomes 52. Every
        // index below this gets NaN.
        int start = RetroInterval % 2 != 0 ? (RetroInterval + 1) : RetroInterval;
        if (nIdx >= start)
        {
          // A NaN previous output means no seed exists yet, so this bar gets the LogRatio seed
          // instead of a blended value.
          double PrevResult = SeriesMath.ValueAt (this, 0, nIdx - 1);
          if (double.IsNaN (PrevResult))
          { 
            double dEnergy = SeriesMath.LogRatio (dp, nSeriesIndex, nIdx, RetroInterval);
            SetData (nIdx, dEnergy);
          }
          else
          {
            double Lo = GetLo (sender, nSeriesIndex, nIdx, start);
            double Te = dp.GetSeriesValue (nIdx, nSeriesIndex);
            // Lo weights the new source value and 1 - Lo weights the previous output; for example,
            // Lo 0.2, Te 10 and Prev 5 give 2 + 4 = 6.
            double Res = Te * Lo + ((1 - Lo) * PrevResult);
            SetData (nIdx, Res);
          }
        }
        else
          SetData (nIdx, double.NaN);
      }
      base.OnNewSeriesData (sender, timePoint);
    }

    public override void OnLoadingAccomplished (IDataCacheAccessProvider sender)
    {
      lock (this)
      {
        IDataCacheAccessProvider dp = CheckDataProvider (sender, TextStore.ReadText2612x42 ());
        int nSeriesIndex = SourceSeries [0].getSeriesIndex ();
        int count = dp.SeriesLength;
        List<long> ot = new List<long> (count);
        List<long> ct = new List<long> (count);
        List<double> v = new List<double> (count);
        // In state 0 the warm-up is filled with NaN. State 1 keeps trying the LogRatio seed until
        // it is not NaN. State 2 blends every later bar.
        int state = 0;
        int start = RetroInterval % 2 != 0 ? (RetroInterval + 1) : RetroInterval;
        for (int i = 0; i < count; i++)
        {
          ot.Add (dp.GetBarOpenTime (i));
          ct.Add (dp.GetBarCloseTime (i));
          switch (state)
          {
            case 0:
              v.Add (double.NaN);
              // With start 50, indices 0 to 49 are NaN and the state switches after index 49. The
              // seed is therefore first tried at index 50, matching the nIdx >= start test in the
              // per-bar path.
              if (v.Count == start)
                state = 1;
              break;
            case 1:
              double val = SeriesMath.LogRatio (dp, nSeriesIndex, i, RetroInterval);
              v.Add (val);
              if (!double.IsNaN (val))
               state = 2;
              break;
            case 2:
              double lo = GetLo (sender, nSeriesIndex, i, start);
              // v[i - 1] always exists, because each iteration appends exactly one value.
              double prevRes = v [i - 1];
              double teVal = dp.GetSeriesValue (i, nSeriesIndex);
              double res = teVal * lo + ((1 - lo) * prevRes);
              v.Add (res);
              break;
          }
        }
        SetSeries (v, ot, ct);
      }
      base.OnLoadingAccomplished (sender);
    }
    #endregion
  }
}
