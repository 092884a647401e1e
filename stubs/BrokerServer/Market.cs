// Stand-in for the JALMENEX broker's trading server (the real one can't be had): its instruments, moving
// prices and the ticks the history bars are built from.
using System;
using System.Collections.Generic;

namespace BrokerServer
{
	internal class InstrumentType
	{
		internal int Id, SuperId, SortId;
		internal string Name;
	}

	internal struct Tick
	{
		internal DateTime Time;
		internal double Bid, Ask;
	}

	internal class Bar
	{
		internal DateTime Open, Close;
		internal double O, H, L, C;
		internal int Volume;
	}

	internal class Instrument
	{
		internal string Name, Description, Exp1, Exp2;
		internal int TypeId, LotSize, Precision;
		internal double PointSize, Spread;
		internal double Bid, Ask, DayOpen, High, Low, PrevClose;
		internal int Volume;
		internal readonly List<Tick> Ticks = new List<Tick>();

		/// <summary>Random step of the bid of up to 3 points; the ask follows at the spread.</summary>
		internal void Move(Random random, DateTime time)
		{
			double bid = Math.Round(Bid + (random.Next(7) - 3) * PointSize, Precision);
			if (bid <= PointSize) bid = PointSize;
			Set(bid, time);
		}

		internal void Set(double bid, DateTime time)
		{
			Bid = bid;
			Ask = Math.Round(bid + Spread * PointSize, Precision);
			if (DayOpen == 0) { DayOpen = bid; High = bid; Low = bid; PrevClose = bid; }
			High = Math.Max(High, bid);
			Low = Math.Min(Low, bid);
			Volume++;
			Ticks.Add(new Tick { Time = time, Bid = Bid, Ask = Ask });
		}

		/// <summary>
		/// Bars of period seconds (0: the ticks themselves) opened before end, the last count of them
		/// (count > 0) or those within span.
		/// </summary>
		internal List<Bar> Bars(int period, DateTime end, TimeSpan span, int count)
		{
			List<Bar> bars = new List<Bar>();
			long size = TimeSpan.FromSeconds(Math.Max(period, 1)).Ticks;
			foreach (Tick tick in Ticks)
			{
				if (tick.Time > end) break;
				if (period > 0 && bars.Count > 0 && bars[bars.Count - 1].Open.Ticks == tick.Time.Ticks - tick.Time.Ticks % size)
				{
					Bar bar = bars[bars.Count - 1];
					bar.H = Math.Max(bar.H, tick.Bid);
					bar.L = Math.Min(bar.L, tick.Bid);
					bar.C = tick.Bid;
					bar.Volume++;
				}
				else if (period > 0)
				{
					DateTime open = new DateTime(tick.Time.Ticks - tick.Time.Ticks % size, DateTimeKind.Utc);
					bars.Add(new Bar { Open = open, Close = open.AddTicks(size), O = tick.Bid, H = tick.Bid, L = tick.Bid, C = tick.Bid, Volume = 1 });
				}
				else
				{
					bars.Add(new Bar { Open = tick.Time, Close = tick.Time, O = tick.Bid, H = tick.Ask, Volume = 1 });
				}
			}
			int first = 0;
			if (count > 0) first = Math.Max(0, bars.Count - count);
			else
			{
				DateTime from = end - span;
				while (first < bars.Count && bars[first].Open < from) first++;
			}
			return bars.GetRange(first, bars.Count - first);
		}
	}
}
