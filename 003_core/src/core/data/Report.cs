/*
 * Holds one tabular report: an id, a time, a name, column headers and types, raw row values and
 * their formatted string rows. The server time zone is fixed at construction. Data and
 * FormattedData return the live lists, so callers fill rows in place rather than assigning new
 * lists.
 */
using System;
using System.Collections.Generic;

namespace core.data {
    public class Report {
        #region Private members

        private int reportId;
        private DateTime dateTime;
        private TimeZone serverTimeZone;
        private string name = "";
        private string[] headers;
        private Type[] columnTypes;
        private List<object[]> data = new List<object[]>();
        private List<string[]> formattedData = new List<string[]>();

        #endregion

        /// <summary>
        /// ServerTimeZone has no setter, so the zone given here stays for the report's life.
        /// </summary>
        public Report(TimeZone serverTimeZone) {
            this.serverTimeZone = serverTimeZone;
        }

        /// <summary>
        /// True when headers were never set or were set to an empty array; rows already in Data do
        /// not change the answer.
        /// </summary>
        public bool IsNoDataReport {
            get { return headers == null || headers.Length == 0; }
        }

        public int ReportId {
            get { return reportId; }
            set { reportId = value; }
        }

        public DateTime DateTime {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public TimeZone ServerTimeZone {
            get { return serverTimeZone; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string[] Headers {
            get { return headers; }
            set { headers = value; }
        }

        public Type[] ColumnTypes {
            get { return columnTypes; }
            set { columnTypes = value; }
        }

        public List<object[]> Data {
            get { return data; }
        }

        public List<string[]> FormattedData {
            get { return formattedData; }
        }
    }
}
