using System.Net;
using System.Net.Security;
using System.Threading;

namespace App.Encryption
{
    internal partial class ConnectionSettings
    {
        #region private

        /// <summary>
        /// The constructor shown overwrites every one of these defaults, so a null argument
        /// replaces the empty string.
        /// </summary>
        private int firstNumber;
        private int secondNumber;
        private IPEndPoint endPoint;
        private bool secure;
        private long timeOffset;
        private long lastTicks;
        private string login = "";
        private string firstParameter = "";
        private string secondParameter = "";
        private string thirdParameter = "";
        private string fourthParameter = "";
        private string fifthParameter = "";
        private string seventhParameter = "";
        private string eighthParameter = "";
        private string sixthParameter = "";
        private string password = "";
        private string account = "";
        private string server = "";
        private string extraText = "";
        private int timeout = 3000;
        private string branch = "";
        private string market = "";
        private string currency = "";
        private bool enabled = true;

        #endregion

        private ConnectionSettings(IPEndPoint endPoint, string login, string password, string account, string server, int timeout,
            string branch, string market, string currency, bool secure, int firstNumber, int secondNumber,
            string firstParameter, string secondParameter, string thirdParameter, string fourthParameter,
            string fifthParameter, string sixthParameter, string seventhParameter, string eighthParameter)
        {
            this.endPoint = endPoint;
            this.login = login;
            this.password = password;
            this.account = account;
            // Uppercases the account using the current culture, so results can vary by locale. A
            // null account is kept as null instead of throwing.
            if (this.account != null) this.account = this.account.ToUpper();
            this.server = server;
            this.timeout = timeout;
            this.branch = branch;
            this.market = market;
            this.currency = currency;
            this.secure = secure;
            this.firstNumber = firstNumber;
            this.secondNumber = secondNumber;
            this.firstParameter = firstParameter;
            this.secondParameter = secondParameter;
            this.thirdParameter = thirdParameter;
            this.fourthParameter = fourthParameter;
            this.fifthParameter = fifthParameter;
            this.sixthParameter = sixthParameter;
            this.seventhParameter = seventhParameter;
            this.eighthParameter = eighthParameter;
        }

        /// <summary>
        /// Runs once, before the type is first used. It replaces the process-wide certificate
        /// callback, so this affects every HttpWebRequest in the AppDomain, not only this class.
        /// </summary>
        static ConnectionSettings()
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateCertificate);
        }

        private partial class AsyncWebRequest
        {
            private HttpWebRequest request;
            private HttpWebResponse response;
            /// <summary>
            /// Starts unsignaled. Run is queued as soon as the constructor runs, so the event can
            /// be set before the caller waits on it.
            /// </summary>
            private ManualResetEvent completed = new ManualResetEvent(false);

            internal AsyncWebRequest(HttpWebRequest request)
            {
                this.request = request;
                // Work starts immediately, so the request must be fully set up before this object
                // is constructed.
                utils.SeparateThread.QueueUserWorkItem(new WaitCallback(Run));
            }
        }
    }
}
