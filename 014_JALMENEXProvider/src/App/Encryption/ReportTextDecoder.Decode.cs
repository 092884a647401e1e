using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ReportTextDecoder
    {
        // report: key, request id (0: an event), report id, name, time; then the column names, the column types and a record
        // per row. A requested report may come in parts (the later ones without the column records), ended by code 20.
        internal override Message[] DecodeText(string text)
        {
            string[][] records = FormatCache.Split(text);
            int requestId = FormatCache.ToInt(Field(records[0], 1));
            LoadRequest request = requestId != 0 ? Parent.FindResult(requestId) : null;
            if (request != null)
            {
                request.Add(records, request.Records != null && request.Records.Count > 0 ? 1 : 0);
                return NoMessages;
            }
            return new Message[] { new ReportMessage(CreateReport(new List<string[]>(records))) };
        }

        internal static Report CreateReport(List<string[]> records)
        {
            Report report = new Report(DaylightTimeZone.Instance);
            string[] head = records[0];
            report.ReportId = FormatCache.ToInt(Field(head, 2));
            report.Name = Field(head, 3);
            report.DateTime = FormatCache.ToTime(Field(head, 4));
            if (records.Count < 3) return report;
            report.Headers = records[1];
            Type[] types = new Type[records[2].Length];
            for (int i = 0; i < types.Length; i++) types[i] = records[2][i] == typeof(ReportLink).FullName ? typeof(ReportLink) : Type.GetType(records[2][i]) ?? typeof(string);
            report.ColumnTypes = types;
            for (int i = 3; i < records.Count; i++)
            {
                string[] row = records[i];
                object[] values = new object[row.Length];
                for (int j = 0; j < row.Length; j++)
                {
                    Type type = j < types.Length ? types[j] : typeof(string);
                    if (type == typeof(DateTime)) values[j] = FormatCache.ToTime(row[j]);
                    else if (type == typeof(double)) values[j] = FormatCache.ToDouble(row[j]);
                    else if (type == typeof(int)) values[j] = FormatCache.ToInt(row[j]);
                    else if (type == typeof(ReportLink))
                    {
                        ReportLink link = ToLink(row[j]);
                        values[j] = link;
                        row[j] = link.Text;
                    }
                    else values[j] = row[j];
                }
                report.Data.Add(values);
                report.FormattedData.Add(row);
            }
            return report;
        }

        // a link cell: its text, then the parameters of the report it opens (name=value), tab-separated inside the field
        private static ReportLink ToLink(string cell)
        {
            string[] parts = cell.Split('\t');
            ReportLink link = new ReportLink();
            link.Text = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                int equals = parts[i].IndexOf('=');
                if (equals > 0) link.AdditionalParameters[parts[i].Substring(0, equals)] = parts[i].Substring(equals + 1);
            }
            return link;
        }
    }
}
