/*
 * Sums one named exposure's amount over the positions in PosList that pass __CheckPostion, and
 * marks itself Actual when any position passed.
 */
using System;
using System.Collections.Generic;
using utils;
using utils.resources;
using utils.settings;



namespace core.data
{
	/// <summary>
	/// Summary description for Exposition.
	/// </summary>
	public class Exposition:PositionService
	{
		#region Public properties

		public override string ToString()
		{
			return m_exp + GetVendorName();
		}
		public override int CompareTo(object obj)
		{
			// Orders by exposure name only; obj must be an Exposition.
			Exposition exp = (Exposition)obj;
			return String.Compare(m_exp, exp.m_exp);
		}
		public string Exp
		{
			get {
				return m_exp;
			}
		}
		public double AmountExp
		{
			get
			{
				return m_amountExp;
			}
		}
		public override bool Actual
		{
			get
			{
				return m_actual;
			}
		}
		#endregion
		#region Internal variables

		string m_exp = "";
		double m_amountExp = 0.0D;
		bool m_actual = false;

		#endregion

		protected override void __RecalcService()
		{
			double val = 0;
			bool is_actual = false;
			foreach (Position pos in PosList.Keys)
			{
				if (__CheckPostion(pos))
				{
					is_actual = true;
					// Exp1 is tested first, so a position whose two sides both equal the name adds
					// only AmountExp1; a passing position that matches neither side still sets
					// Actual.
					if (pos.Exp1 == m_exp)
					{
						val += pos.AmountExp1;
					}
					else if (pos.Exp2 == m_exp)
					{
						val += pos.AmountExp2;
					}
				}
			}
			m_actual = is_actual;
			m_amountExp = val;
		}
		public Exposition AddPositionList(Position[] posList, bool doRecalc)
		{
			lock(this) __AddPositionList(posList, doRecalc);
			return this;
		}
		/// <summary>
		/// Chains with the single position and no recalculation. Once position and account ids are
		/// set, it calls __AddPositionList with null and recalculation on.
		/// </summary>
		public Exposition(Position pos,List<string> posIdList,List<string> accIdList,string exp) : this (pos.DataCache, new Position[] { pos }, posIdList, accIdList, exp)
		{
			this.__AddPositionList(null, true);
		}

		internal Exposition(BaseDataCache cache, Position[] posList, List<string> posIdList, List<string> accIdList, string exp) : base(cache)
		{
			this.m_exp = exp;
			this.__AddPositionList(posList, false);
			this.__SetPositions(posIdList);
			this.__SetAccounts(accIdList);
		}
	}
}
