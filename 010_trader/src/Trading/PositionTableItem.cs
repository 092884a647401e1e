/*
 * Presents one trading position as a row of a data table with up to eighteen columns, including a
 * column that holds a close button. Each column index is bound to a value getter. Colouring of
 * profit and amount columns is chosen per column, and grouping keys are named by string-table
 * captions. The item listens to the position's change and update events from construction until
 * Dispose. Writing to the close-button buffer key asks the GUI core to close the position.
 */
using System;
using guicore.controls.element;
using interfaces;
using guicore;
using guicore.dataview;
using core;
using core.data;
using core.interfaces;


namespace Trading
{
	//Position 
	//////////////////////////////////////////////////////////////
	internal partial class PositionItem : BaseItem, ITableItem
	{
		private Position m_position;
		public PositionItem(Position pos, IDataCacheAccessControl controlPoint)
			: base(controlPoint, pos.DataCache)
		{
			m_position = pos;	// Position object

			// The item is filled before subscribing, so the first event only has to apply changes.
			UpdateItem(true);
			if (m_position != null)
			{
				m_position.ChangeEvent += UpdateWholeItem;
				m_position.UpdateEvent += Update;
			}
		}

        /// <summary>
        /// Static, so one descriptor is shared by every position row.
        /// </summary>
        private static PortfolioItemDescriptor m_tableItemDescriptor = new PortfolioItemDescriptor();
        //The articul columns for Position data object
        public override ITableItemDescriptor TableItemDescriptor { get { return m_tableItemDescriptor; } }
        public override object DataObject { get { return m_position; } }
        public override Instrument Instrument { get { return (m_position == null) ? null : m_position.Instrument; } }
        public override Account Account { get { return (m_position == null) ? null : m_position.Account; } }

		/// <summary>
		/// Detaches from the position's events so the position no longer calls into a disposed row.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (m_position != null)
			{
				m_position.ChangeEvent -= UpdateWholeItem;
				m_position.UpdateEvent -= Update;
			}
		}
		public override ViewFormatOptions Difference(int column)
		{
			// Columns 8, 9 and 13 to 16 are coloured by sign: 25.4 gives Green, -12.5 Red and 0
			// Normal. A null value falls through to the base rule.
			if (column == 8 ||
				column == 9 ||
				(column >= 13 && column <= 16))
			{
				object data = GetValue(column);
				if (data != null)
				{
					double val = Convert.ToDouble(data);
					if (val > 0)
						return ViewFormatOptions.Green;
					else if (val < 0)
						return ViewFormatOptions.Red;
					else
						return ViewFormatOptions.Normal;
				}
			}
			else if (column == 10)
			{
				// Column 10 is coloured by its movement since the previous value: 1.2345 then
				// 1.2350 gives Green, and 1.2350 then 1.2340 gives Red. Without a previous value
				// the base rule applies.
				object preVal = GetPreviousValue(column);
				if (preVal != null)
				{
					double preValue = Convert.ToDouble(preVal);
					double curValue = Convert.ToDouble(GetValue(column));
					if (curValue > preValue)
						return ViewFormatOptions.Green;
					else if (curValue < preValue)
						return ViewFormatOptions.Red;
					else
						return ViewFormatOptions.Normal;
				}
			}
			return base.Difference(column);
		}
        protected override void InitHandlers()
        {
            // The indexes used in Difference refer to these bindings, so renumbering a getter
            // changes which column gets coloured.
            SetGetValueMethod(0, GetAccount);
            SetGetValueMethod(1, GetPositionNumber);
            SetGetValueMethod(2, GetInstrument);
            SetGetValueMethod(3, GetAmount);
            SetGetValueMethod(4, GetPrice);
            SetGetValueMethod(5, GetSide);
            SetGetValueMethod(6, GetOpenTime);
            SetGetValueMethod(7, GetOpenDate );
            SetGetValueMethod(8, GetBaseAmount );
            SetGetValueMethod(9, GetQuoteAmount );
            SetGetValueMethod(10, GetPriceClose );
            SetGetValueMethod(11, GetStopLoss );
            SetGetValueMethod(12, GetTakeProfit );
            SetGetValueMethod(13, GetPLPips );
            SetGetValueMethod(14, GetPLCcy );
            SetGetValueMethod(15, GetPLAccount );
            SetGetValueMethod(16, GetSwaps );
            SetGetValueMethod(17, GetCloseButton);
        }
		protected override void InitGroupingHandlers()
		{
			// Groups instruments by their displayed text from column 2 rather than by the raw
			// instrument object.
			SetGetGroupingKeyMethod(StringTable.GetText044(), delegate() { return GetFormattedValue(2); }); // instrument
			SetGetGroupingKeyMethod(StringTable.GetText106(), GetSide);
			SetGetGroupingKeyMethod(StringTable.GetText107(), GetOpenTime);
			SetGetGroupingKeyMethod(StringTable.GetText108(), GetOpenDate);
			SetGetGroupingKeyMethod(StringTable.GetText109(), GetBaseAmount);
			SetGetGroupingKeyMethod(StringTable.GetText110(), GetQuoteAmount);
			SetGetGroupingKeyMethod(StringTable.GetText111(), GetAccount);
			SetGetGroupingKeyMethod(StringTable.GetText112(), GetPriceClose);
		}
		public override void SetValue(string bufferKey, object value)
		{
			// For the close key, the passed value is ignored. A close request for this position is
			// sent as an action through the GUI core, and every other key is handled by the base
			// item.
			if (bufferKey == StringTable.GetText012())
			{
				ClosePositionArgs closeArgs = new ClosePositionArgs(m_position, null);
				GuiCore.DoAction(this, StringTable.GetText017(), closeArgs);				
			}
			else
				base.SetValue(bufferKey, value);
		}
		public override string ToString()
		{
			// Labels the row by the position's order number when a position is present.
			if (m_position != null)
				return m_position.OrderNumber;
			return base.ToString();
		}
	}

}
