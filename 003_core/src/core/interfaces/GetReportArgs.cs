/*
 * Holds the parameters for a report request: a key, a date range, a vendor name, a user list,
 * progress info and a string dictionary of extra parameters. Everything but the dictionary
 * reference can be set after construction. Clone gives the copy its own list and dictionary but
 * shares the users, progress info and callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;
using core.data;
using utils;
using interfaces;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class GetReportArgs : ParamEventArgs, ICloneable
    {
        private DateTime from;
        private DateTime to;
        private string reportKey;
        private string vendorName;
        private List<User> users;
        private ILoadProgressInfo loadProgressInfo;

        public DateTime From
        {
            get { return from; }
            set { from = value; }
        }

        public DateTime To
        {
            get { return to; }
            set { to = value; }
        }

        public string ReportKey
        {
            get { return reportKey; }
            set { reportKey = value; }
        }

        public override string ToString()
        {
            // Display text is b.GetString applied to the key, not the raw key itself.
            return b.GetString(reportKey);
        }

        public string VendorName
        {
            get { return vendorName; }
            set { vendorName = value; }
        }

        public List<User> Users
        {
            get { return users; }
            set { users = value; }
        }

        public ILoadProgressInfo LoadProgressInfo
        {
            get { return loadProgressInfo; }
            set { loadProgressInfo = value; }
        }

        /// <summary>
        /// Initialized at declaration, so every constructor leaves an empty, non-null dictionary
        /// that callers fill through the getter.
        /// </summary>
        private Dictionary<string, string> additionalParameters = new Dictionary<string, string>();
        public Dictionary<string, string> AdditionalParameters
        {
            get { return additionalParameters; }
        }

        /// <summary>
        /// Passes a null callback to the base. From and To keep default(DateTime) until they are
        /// set.
        /// </summary>
        public GetReportArgs(string reportKey)
            : base(null)
        {
            this.reportKey = reportKey;
        }

        public GetReportArgs(string reportKey, EventHandler callBack)
            : base(callBack)
        {
            this.reportKey = reportKey;
        }

        public GetReportArgs(string reportKey, DateTime from, DateTime to, EventHandler callBack)
            : base(callBack)
        {
            this.from = from;
            this.to = to;
            this.reportKey = reportKey;
        }

        public virtual Object Clone()
        {
            GetReportArgs args = new GetReportArgs(reportKey, from, to, CallBack);
            args.vendorName = vendorName;
            // The new list holds the same User references, so adding or removing users in the copy
            // leaves the original list unchanged. A null list stays null.
            args.users = users == null ? null : new List<User>(users);
            args.loadProgressInfo = loadProgressInfo;
            // Entries are copied one by one into the copy's own dictionary, so later edits to
            // either dictionary don't reach the other.
            foreach (string key in additionalParameters.Keys)
                args.additionalParameters[key] = additionalParameters[key];
            return args;
        }
    }
}
