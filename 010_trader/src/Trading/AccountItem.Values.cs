using System;

using guicore.controls.element;
using guicore.dataview;
using core.data;

namespace Trading
{
    partial class AccountItem
    {
        public static object DescriptorObj { get { return info; } }

        /// <summary>
        /// Binds the row to an account (null unbinds it)
        /// </summary>
        public void SetAccount(Account value)
        {
            if (account != null)
            {
                account.UpdateEvent -= new EventHandler(this.UpdateWholeItem);
                account.ChangeEvent -= new EventHandler(this.UpdateWholeItem);
            }
            account = value;
            DataCache = account != null ? account.DataCache : null;
            if (account != null)
            {
                account.UpdateEvent += new EventHandler(this.UpdateWholeItem);
                account.ChangeEvent += new EventHandler(this.UpdateWholeItem);
            }
            UpdateWholeItem(this, EventArgs.Empty);
        }

        private double Equity
        {
            get { return account.Balance + account.Profit; }
        }

        private string Money(double value)
        {
            return Account.FormatValue(value, account);
        }

        // 0: account
        private void get_account(object[] values, string[] fValues)
        {
            values[0] = account != null ? account.ToString() : "";
            fValues[0] = (string)values[0];
        }
        // 1: balance
        private void get_balance(object[] values, string[] fValues)
        {
            values[1] = account != null ? account.Balance : 0.0;
            fValues[1] = account != null ? Money(account.Balance) : "";
        }
        // 2: used margin
        private void get_usedMargin(object[] values, string[] fValues)
        {
            values[2] = account != null ? account.LockedSum : 0.0;
            fValues[2] = account != null ? Money(account.LockedSum) : "";
        }
        // 3: free margin
        private void get_freeMargin(object[] values, string[] fValues)
        {
            double free = account != null ? Equity - account.LockedSum : 0.0;
            values[3] = free;
            fValues[3] = account != null ? Money(free) : "";
        }
        // 4: margin call level, %
        private void get_margin(object[] values, string[] fValues)
        {
            int level = account != null ? (int)account.MinMargin : 0;
            values[4] = level;
            fValues[4] = account != null ? level.ToString() : "";
        }
        // 5: leverage
        private void get_leverage2(object[] values, string[] fValues)
        {
            int leverage = account != null ? (int)account.Leverage : 0;
            values[5] = leverage;
            fValues[5] = account != null ? leverage.ToString() : "";
        }
        // 6: profit of the open positions
        private void get_plTotal(object[] values, string[] fValues)
        {
            values[6] = account != null ? account.Profit : 0.0;
            fValues[6] = account != null ? Money(account.Profit) : "";
        }
        // 7: free margin as a share of the equity, %
        private void get_odds(object[] values, string[] fValues)
        {
            double odds = 0.0;
            if (account != null && Equity > 0)
            {
                odds = Math.Max(0.0, Math.Min(100.0, (Equity - account.LockedSum) * 100.0 / Equity));
            }
            values[7] = odds;
            fValues[7] = account != null ? odds.ToString("F1") : "";
        }
    }
}
