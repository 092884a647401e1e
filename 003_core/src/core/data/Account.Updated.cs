using System;
using Caching;

namespace core.data
{
    public partial class Account
    {
        private bool changedSinceUpdate;

        /// <summary>
        /// Marks the account changed: the data cache raises its Update event on its next pass.
        /// </summary>
        public override void OnChange(EventArgs e)
        {
            changedSinceUpdate = true;
            base.OnChange(e);
        }

        /// <summary>
        /// Whether the account must be shown anew: it changed since the last pass, or it has open positions,
        /// whose profit follows the quotes (Profit is summed anew). Clears the change mark.
        /// </summary>
        internal bool IsUpdated()
        {
            bool changed = changedSinceUpdate;
            changedSinceUpdate = false;
            lock (_positions)
            {
                double profit = 0.0;
                foreach (PositionTracker tracker in _positions.Values)
                    profit += tracker.ProfitAccumulated;
                _profit = profit;
                return changed || _positions.Count > 0;
            }
        }
    }
}
