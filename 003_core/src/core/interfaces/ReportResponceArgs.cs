/*
 * Wraps one or more reports in a response: the single-report constructor uses code 0 with an empty
 * response and puts the report into Reports as well. The array constructor keeps the request, code
 * and response but leaves TransactionReport null.
 */
using System;
using core.data;
using interfaces;

namespace core.interfaces
{
    // Тут описываем параметры события - приход данных с сервера (ответ на запрос на данные...)
    public class ReportResponceArgs : ResponseEventArgs
    {
        private Report transactionReport;

        public ReportResponceArgs(Report transactReport)
            : base(0, "")
        {
            transactionReport = transactReport;
            Reports = new[] { transactReport };
        }

        public ReportResponceArgs(Report[] reports, GetReportArgs request, int code, string response)
            : base(code, response)
        {
            Reports = reports;
            Request = request;
        }

        public Report TransactionReport
        {
            get => transactionReport;
            set => transactionReport = value;
        }

        public GetReportArgs Request { get; }

        /// <summary>
        /// No constructor sets this, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Created { get; set; }

        public Report[] Reports { get; }
    }
}
