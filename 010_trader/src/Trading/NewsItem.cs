using System;

namespace Trading {

  internal partial class NewsItem {
    public static guicore.controls.element.ITableItemDescriptor Descriptor {
      get {
        return descriptor;
      }
    }

    private DateTime LocalTime {
      get {
        return core.utils.Helper.GetLocalTime(news.DateTimeUTC, core.utils.Helper.GetTimeZone(news.DataCache));
      }
    }

    // 0: date
    private void GetColumn0Value(object[] values, string[] fValues) {
      values[0] = news != null ? LocalTime.Date : DateTime.MinValue;
      fValues[0] = news != null ? LocalTime.ToShortDateString() : "";
    }

    private string GetColumn0Value() {
      return GetFormattedValue(0);
    }

    // 1: time
    private void GetColumn1Value(object[] values, string[] fValues) {
      values[1] = news != null ? LocalTime : DateTime.MinValue;
      fValues[1] = news != null ? LocalTime.ToLongTimeString() : "";
    }

    // 2: headline
    private void GetColumn2Value(object[] values, string[] fValues) {
      values[2] = news != null ? news.Caption : "";
      fValues[2] = (string)values[2];
    }

    // 3: beginning of the text
    private void GetColumn3Value(object[] values, string[] fValues) {
      values[3] = news != null ? news.WrappedContent : "";
      fValues[3] = (string)values[3];
    }

    // 4: source
    private void GetColumn4Value(object[] values, string[] fValues) {
      values[4] = news != null ? news.Source : "";
      fValues[4] = (string)values[4];
    }

    // 5: link, for a descriptor with a link column
    private void GetColumn5Value(object[] values, string[] fValues) {
      if (values.Length > 5) {
        values[5] = news != null ? news.Link : "";
        fValues[5] = (string)values[5];
      }
    }

    private string GetSecondGroupKey() {
      return GetFormattedValue(4);
    }
  }
}
