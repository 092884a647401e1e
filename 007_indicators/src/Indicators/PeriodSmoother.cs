/*
 * Produces a series whose value at each index is GetSum over the first source series, with NaN for
 * every index below RetroInterval. The series is rebuilt in full after loading and updated one
 * index at a time as new data arrives, both under a lock shared with the settings setter.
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
  internal partial class PeriodSmoother : core.components.AbstractIndicator
  {
    public override bool CheckSettings (System.ICloneable settings)
    {
      // Only SeriesSettings is accepted; any other type, and null, returns false.
      return settings is SeriesSettings;
    }

    public override System.ICloneable Settings
    {
      get
      {
        SeriesSettings s = new SeriesSettings ();
        s.setDataProviderName ((SeriesObject)this.SourceSeries [0].Clone ());
        s.setSignature (this.Signature);
        s.SetRetroInterval (RetroInterval);
        return s;
      }
      set
      {
        // Settings of any other type are ignored without error. The fields are swapped under the
        // lock, and Recalculate runs after the lock is released.
        SeriesSettings s = value as SeriesSettings;
        if (s != null)
        {
          lock (this)
          {
            SetDataProvider (0, s.getDataProviderName ());
            Signature = s.getSignature ();
            RetroInterval = s.GetRetroInterval ();
          }
          Recalculate ();
        }
      }
    }

    public override string ToString ()
    {
      return TextStore.ReadText18x6 () + RetroInterval + GetSignature ();
    }

    public override string Description { get { return TextStore.ReadText0x48 (); } }

    public override string Name { get { return TextStore.ReadNameText (); } }
    
    internal PeriodSmoother (IDataCacheAccessControl dca)
      : base (1, dca)
    {
    
    }
/// <summary>
/// The default is 14, so indices 0 to 13 are NaN and index 14 holds the first value.
/// </summary>
private int RetroInterval = 14;
    #region IIndicator Members

    public override void OnNewSeriesData (IDataCacheAccessProvider sender, long timePoint)
    {
      lock (this)
      {
        CheckDataProvider (sender, TextStore.ReadText2814x30 ());
        // Only the latest index is recomputed. It is taken from this indicator's own SeriesLength
        // rather than from the provider's.
        int nIdx = SeriesLength - 1;
        if (nIdx >= RetroInterval)
        {
          double dEnergy = GetSum (SourceSeries [0], nIdx);
          SetData (nIdx, dEnergy);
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
        int count = dp.SeriesLength;
        List<long> ot = new List<long> (count);
        List<long> ct = new List<long> (count);
        List<double> v = new List<double> (count);
        IDataVector v1 = SourceSeries [0];
        for (int i = 0; i < count; i++)
        {
          ot.Add (dp.GetBarOpenTime (i));
          ct.Add (dp.GetBarCloseTime (i));
          // This is the same threshold as the per-bar path, so a full reload and the incremental
          // updates give the same NaN prefix.
          if (i >= RetroInterval)
            v.Add (GetSum (v1, i));
          else
            v.Add (double.NaN);
        }
        // The whole series, along with its bar open and close times, is replaced in a single call.
        SetSeries (v, ot, ct);
      }
      base.OnLoadingAccomplished (sender);
    }
    #endregion
  }
}
