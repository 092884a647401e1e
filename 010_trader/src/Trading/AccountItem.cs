/*
 * Adapts one account into a table row item whose column indexes 0–7 are bound to getters in
 * InitHandlers, and Difference picks a highlight style for a column from the sign or range of that
 * getter's value. The account is attached through SetAccount, both in the constructor and with
 * null on Dispose. Every instance reports the same static BalanceColumns object as its table
 * descriptor.
 */
using guicore.controls.element;
using guicore.dataview;
using core.data;

namespace Trading
{
    partial class AccountItem : BaseItem
    {
        /// <summary>
        /// Null until an account is attached, and again after Dispose; ToString then returns an
        /// empty string.
        /// </summary>
        private core.data.Account account;        

        public override ITableItemDescriptor TableItemDescriptor { get { return info; } }
        public override Account Account { get { return account; } }
        public override object DataObject { get { return account; } }

        //
        public AccountItem(core.data.Account account, interfaces.IDataCacheAccessControl controlPoint)
            : base(controlPoint, account != null ? account.DataCache : null)
        {
            SetAccount(account);
        }
        public override void Dispose()
        {
            // отцепляем все обработчики
            SetAccount(null);
            base.Dispose();
        }
        //
        public override string ToString()
        {
            if (account == null) return "";
            //
            return account.ToString();
        }
        #region некоторые служебные методы
        public override guicore.controls.element.ViewFormatOptions Difference(int column)
        {
            // Since && binds tighter than ||, this matches columns 1–3 or column 6. These are
            // doubles: positive gives Bid, negative gives Ask, and zero falls through to None.
            if (column > 0 && column <= 3 || column == 6)
            {
                double val = (double)GetValue(column);
                if (val > 0)
                {
                    return ViewFormatOptions.Bid;
                }
                else if (val < 0)
                {
                    return ViewFormatOptions.Ask;
                }
            }
            else if (column == 4 || column == 5)      // colors for risk and r/r
            {
                // Columns 4 and 5 hold ints and are highlighted only when positive; zero or
                // negative gives None.
                int val = (int)GetValue(column);
                if (val > 0)
                {
                    return ViewFormatOptions.Bid;
                }
            }
            else if (column == 7)
            {
                // Column 7 is banded. For example, 40 gives Bid and 10 gives Ask, while exactly
                // 15, 0 or below, and 100 or above all give None.
                double val = (double)GetValue(column);
                if (val > 15 && val < 100)
                {
                    return ViewFormatOptions.Bid;
                }
                else if (val > 0 && val < 15)
                {
                    return ViewFormatOptions.Ask;
                }
            }
            return ViewFormatOptions.None;
        }

        protected override void InitHandlers()
        {
            SetGetValueMethod(0, get_account);
            SetGetValueMethod(1, get_balance);
            SetGetValueMethod(2, get_usedMargin);
            SetGetValueMethod(3, get_freeMargin);
            SetGetValueMethod(4, get_margin);
            SetGetValueMethod(5, get_leverage2);
            SetGetValueMethod(6, get_plTotal);
            SetGetValueMethod(7, get_odds);
        }
        #endregion

        /// <summary>
        /// Static, so one descriptor is shared by every AccountItem and returned by
        /// TableItemDescriptor.
        /// </summary>
        private static BalanceColumns info = new BalanceColumns();
    }
}
