/*
 * XML message wrapping one Report, fixed at construction and read-only afterwards, with Code
 * returning CODE_XML_REPORT.
 */
using core.data;
namespace core.messages
{
    public class ReportMessage : XMLMessage
    {
        public ReportMessage(Report report)
        {
            _report = report;
        }
        private Report _report;
        public Report Report
        {
            get { return _report;}
        }

        public override int Code
        {
            get
            {
                return CODE_XML_REPORT;
            }
        }
    }
}
