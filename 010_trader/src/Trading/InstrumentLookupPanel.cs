using System;

namespace Trading {

  internal partial class InstrumentLookupPanel {
    protected override void OnLoadCache(core.data.BaseDataCache dataCache) {
      if (dataCache.Loaded) {
        invoker.Invoke(new core.DataCacheDelegate(LoadCacheInternal), new object[] { dataCache });
      }
    }

    private void LoadCacheInternal(core.data.BaseDataCache dataCache) {
      instrumentLookup.UnloadCache(dataCache);
      instrumentLookup.LoadCache(dataCache);
    }

    private void RemoveCacheInternal(core.data.BaseDataCache dataCache) {
      instrumentLookup.UnloadCache(dataCache);
    }

    /// <summary>
    /// The selected instrument goes to the linked panels, and the lookup closes as its Cancel does
    /// </summary>
    private void OnLookupOk(object sender, EventArgs e) {
      core.data.Instrument instrument = instrumentLookup.SelectedObject;
      if (instrument != null) {
        changeSymbol(instrument.ToString(), true);
        Close();
      }
    }

    private void OnLookupCancel(object sender, EventArgs e) {
      Close();
    }
  }
}
