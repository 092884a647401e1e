/*
 * A link for a report: a text plus a string-keyed map of extra parameters, created with the
 * instance and filled by callers through the read-only property.
 */
using System.Collections.Generic;
using core;
using core.data;
using core.interfaces;
using core.messages;

namespace core.data
{
    public class ReportLink
    {
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public Dictionary<string, string> AdditionalParameters
        {
            get { return additionalParameters;}
        }
        private string text;

        private Dictionary<string, string> additionalParameters = new Dictionary<string, string>();
    }
}
