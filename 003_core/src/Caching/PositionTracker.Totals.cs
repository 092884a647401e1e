using core.data;
using System.Collections.Generic;
namespace Caching
{
    /// <summary>
    /// The positions an account opened on one instrument and their totals: bought and sold amounts,
    /// average prices, accumulated profit and exposition.
    /// </summary>
    internal partial class PositionTracker
    {
        internal void Add(Position pos)
        {
            positions.Add(pos);
            if (pos.BuySell == (int)OrderSide.Buy)
            {
                longUnits += pos.UnitVolume;
                longValue += pos.Amount * pos.Price;
            }
            else
            {
                shortUnits += pos.UnitVolume;
                shortValue += pos.Amount * pos.Price;
            }
        }

        internal bool Remove(Position pos)
        {
            if (!positions.Remove(pos))
                return false;
            if (pos.BuySell == (int)OrderSide.Buy)
            {
                longUnits -= pos.UnitVolume;
                longValue -= pos.Amount * pos.Price;
            }
            else
            {
                shortUnits -= pos.UnitVolume;
                shortValue -= pos.Amount * pos.Price;
            }
            return true;
        }

        internal bool IsEmpty
        {
            get { return positions.Count == 0; }
        }

        internal void CopyPositionsInto(List<Position> buffer)
        {
            buffer.AddRange(positions);
        }

        internal long BuyUnitAmount
        {
            get { return longUnits; }
        }

        internal double BuyAmount
        {
            get { return SumAmount((int)OrderSide.Buy); }
        }

        internal double SellAmount
        {
            get { return SumAmount((int)OrderSide.Sell); }
        }

        internal double BuyAveragePrice
        {
            get
            {
                double amount = BuyAmount;
                return amount != 0 ? longValue / amount : 0.0;
            }
        }

        internal double SellAveragePrice
        {
            get
            {
                double amount = SellAmount;
                return amount != 0 ? shortValue / amount : 0.0;
            }
        }

        internal double ProfitAccumulated
        {
            get
            {
                double profit = 0.0;
                foreach (Position pos in positions)
                    profit += pos.ProfitAccount;
                return profit;
            }
        }

        internal double ExpositionAccumulated
        {
            get
            {
                double exposition = 0.0;
                foreach (Position pos in positions)
                    exposition += pos.ExpositionAccount;
                return exposition;
            }
        }

        private double SumAmount(int side)
        {
            double amount = 0.0;
            foreach (Position pos in positions)
                if (pos.BuySell == side)
                    amount += pos.Amount;
            return amount;
        }
    }
}
