/*
 * Keeps a set of Position objects belonging to one data cache, plus filters of order numbers and
 * account numbers that decide which positions pass __CheckPostion. The public SetIds, AddPosition
 * and RemovePosition methods change this state under lock(this) and call the overridable
 * __RecalcService hook while still locked. They then raise change and update notifications after
 * the lock is released. Subclasses supply the recalculation and may override how positions are
 * added or removed.
 */
using System;
using System.Collections.Generic;

using interfaces;
using core.interfaces;


namespace core.data
{
	public class PositionService : DataCacheBusinessObject
	{
		/// <summary>
		/// Each Position is both key and value, so this works as a set whose membership follows
		/// Position's equality.
		/// </summary>
		private Dictionary<Position, Position> positions = new Dictionary<Position, Position>();
		private Dictionary<string, string>  positionIds = new Dictionary<string, string> ();
		private Dictionary<string, string> accountNumbers = new Dictionary<string, string> ();

		protected Dictionary<Position, Position> PosList
		{
			get
			{
				return positions;
			}
		}

		public virtual bool Actual
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// A repeated account in the list makes Add throw, after the old entries are already
		/// cleared.
		/// </summary>
		protected void __SetAccounts(List<string> accNumbersList)
		{
			accountNumbers.Clear();

			if (accNumbersList != null)
			{
				foreach (string acc in accNumbersList)
				{
					accountNumbers.Add(acc, acc);
				}
			}
		}

		protected void __SetPositions(List<string> posIdList)
		{
			positionIds.Clear();

			if(posIdList != null)
			{
				foreach(string posIdAcc in posIdList)
				{
					positionIds.Add(posIdAcc, posIdAcc);
				}
			}
		}

		/// <summary>
		/// Order-number filter wins whenever any ids are set; otherwise an empty account list
		/// admits every position. Example: no ids, accounts {"A1"}: account "A1" passes, "B2"
		/// fails.
		/// </summary>
		protected bool __CheckPostion(Position pos)
		{
			if(positionIds.Count > 0)
			{
				return positionIds.ContainsKey(pos.OrderNumber);
			}
			else
			{
				return accountNumbers.Count == 0 || accountNumbers.ContainsKey(pos.Account.AcctNumber);
			}
		}

		protected void Update(bool onChange, bool onUpdate)
		{
			if(onChange)
			{
				OnChange(EventArgs.Empty);
			}

			if(onUpdate)
			{
				OnUpdate(EventArgs.Empty);
			}
		}

		protected virtual void __RecalcService() 
		{
		}

		protected void __AddPositionList(Position[] posList, bool doRecalc) 
		{
			if(posList != null) 
			{
				foreach(Position pos in posList) 
				{
					// Indexer assignment replaces a repeated position where Add would throw.
					positions[pos] = pos;
				}
			}

			if(doRecalc) 
			{
				__RecalcService();
			}
		}

		protected virtual bool __AddPosition(Position pos, ref bool doUpdate) 
		{
			// Positions from another cache return false; a position already held returns true with
			// doUpdate unchanged.
			if(DataCache == pos.DataCache) 
			{
				if(!positions.ContainsKey(pos)) 
				{
					positions.Add(pos, pos);

					doUpdate = true;
				}

				return true;
			}

			return false;
		}

		protected virtual bool __RemovePosition(Position pos, ref bool doUpdate) 
		{
			// doUpdate is false when pos was not held; the result reports whether the set is now
			// empty.
			doUpdate = positions.Remove(pos);

			return ((positions.Count == 0));
		}

		public void SetIds(List<string> posIdsList, List<string> accIdsList) 
		{
			lock(this) 
			{
				__SetPositions(posIdsList);
				__SetAccounts(accIdsList);

				__RecalcService();
			}

			Update(true, true);
		}

		public bool AddPosition(Position pos) 
		{
			bool add = false;

			bool onUpdate = false;

			lock(this) 
			{
				add = __AddPosition(pos, ref onUpdate);

				if(onUpdate) 
				{
					__RecalcService();
				}
			}

			if(onUpdate) 
			{
				Update(true, true);
			}

			return add;
		}

		public bool RemovePosition(Position pos) 
		{
			bool onUpdate = false;
			bool empty = false;

			lock(this) 
			{
				empty = __RemovePosition(pos, ref onUpdate);

				if(onUpdate) 
				{
					__RecalcService();
				}
			}

			if(onUpdate) 
			{
				Update(true, true);
			}

			return empty;
		}

		protected PositionService(BaseDataCache dataCache) 
			:
			base(dataCache) 
		{
		}

		public override void Dispose() 
		{
			positionIds.Clear();
			positions.Clear();
			accountNumbers.Clear();

			base.Dispose();
		}
	}
}
