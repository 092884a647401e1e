using core.messages;

namespace App.Encryption
{
    internal class ExecutionReport : OrderExecuteMessage
    {
        #region public interface

        internal ExecutionReport(int code)
            : base(code)
        {
        }
        #endregion

        #region private
        internal string ExecutionText = "";

        #endregion
    }
}
