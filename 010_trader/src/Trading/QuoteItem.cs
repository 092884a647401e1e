/*
 * Represents one instrument's bid and ask quote, with its time, as a table row. Values are read by
 * column index 0 to 3, either as display strings through GetFormattedValue or as raw values
 * through GetValue. Every instance shares one static QuoteItemDescriptor. The update, set-value,
 * grouping and dispose members do nothing.
 */
using System.Collections.Generic;
using System;
using guicore.controls.element;
using interfaces;
using core;
using core.data;
using core.utils;
using guicore;


namespace Trading
{
	//Quote item
	//////////////////////////////////////////////////////////////
	internal class QuoteItem : ITableItem
	{
		private IDataCacheAccessControl m_controlPoint;
		private Instrument m_instrument;
		private object m_userData;
		private double m_Bid;
		private double m_Ask;
		private DateTime m_dateTime;
		private SessionSettings m_sessionSettings;

		public Instrument Instrument { get { return m_instrument; } }
		public Account Account { get { return null; } }
		public object DataObject { get { return this; } }
		public object Tag
		{
			get { return m_userData; }
			set { m_userData = value; }
		}
		public void UpdateItem(bool fullUpdate)
		{
		}

		public QuoteItem(Instrument instrument, double bid, double ask, long dateTime, IDataCacheAccessControl controlPoint)
		{
			m_instrument = instrument;
			m_sessionSettings = controlPoint.Settings;
			m_controlPoint = controlPoint;
			// The descriptor is static, so each new quote overwrites its ControlPoint; all quotes
			// see the control point of the most recently built one.
			m_tableItemDescriptor.ControlPoint = controlPoint;
			m_Bid = bid;
			m_Ask = ask;
			// The incoming long is read as ticks in UTC; columns 3 in both getters convert it to
			// local time using the time zone of the instrument's data cache.
			m_dateTime = new DateTime(dateTime, DateTimeKind.Utc);
			UpdateItem(true);
		}

		#region Methods for GridViev support
		/// <summary>
		/// Column 0 is the instrument, 1 bid, 2 ask and 3 the time formatted through a string table
		/// pattern; any other index yields an empty string.
		/// </summary>
		public string GetFormattedValue(int column)
		{
			switch (column)
			{
				case 0:
					{
						return m_instrument.ToString();
					}
				case 1:
					{
						return Instrument.FormatValue(m_Bid, m_instrument);
					}
				case 2:
					{
						return Instrument.FormatValue(m_Ask, m_instrument);
					}
				case 3:
					{
						return string.Format(StringTable.GetText300(), Helper.GetLocalTime(m_dateTime, Helper.GetTimeZone(m_instrument.DataCache)));
					}
				default:
					{
						return "";
					}
			}
		}
		#endregion

		#region Common methods
		public void SetValue(string bufferKey, object value)
		{
		}
		public bool IsUpdated(int index)
		{
			return false;
		}
		/// <summary>
		/// Uses the same index mapping but returns raw doubles and a DateTime so comparers sort by
		/// value; unknown indexes return an empty string, not null.
		/// </summary>
		public object GetValue(int index)
		{
			switch (index)
			{
				case 0:
					{
						return m_instrument.ToString();
					}
				case 1:
					{
						return m_Bid;
					}
				case 2:
					{
						return m_Ask;
					}
				case 3:
					{
						return Helper.GetLocalTime(m_dateTime, Helper.GetTimeZone(m_instrument.DataCache));
					}
				default:
					{
						return "";
					}
			}
		}
		#endregion
		#region Implementation of ITableItem by Abstract class
		//The columns quantity in GridView
		public int ColumnCount { get { return m_tableItemDescriptor.Columns.Count; } }
		public guicore.controls.element.ITableItemDescriptor TableItemDescriptor { get { return m_tableItemDescriptor; } }
		//The Session Settings
		public SessionSettings SessionSettings { get { return m_sessionSettings; } }
		public IDataCacheAccessControl ControlPoint { get { return m_controlPoint; } }
		public BaseDataCache DataCache { get { return m_instrument.DataCache; } }
		
		private List<IItemListener> m_listenerList = new List<IItemListener>();
		/// <summary>
		/// A listener already in the list is not added again, and removing one that is absent does
		/// nothing.
		/// </summary>
		public void addItemListener(IItemListener listener)
		{
			if (!m_listenerList.Contains(listener))
				m_listenerList.Add(listener);
		}
		public void removeItemListener(IItemListener listener)
		{
			if (m_listenerList.Contains(listener))
				m_listenerList.Remove(listener);
		}
		/// <summary>
		/// Items start visible; the Visible property reads and writes this flag.
		/// </summary>
		private bool m_valid = true;
		public virtual bool Visible 
		{
			get { return m_valid; }
			set { m_valid = value; } 
		}
		/// <summary>
		/// Every column gets Blue whatever the index, so no column is styled as changed by value.
		/// </summary>
		public virtual ViewFormatOptions Difference(int column)
		{
			return ViewFormatOptions.Blue;
		}
		#endregion


		public void Dispose()
		{
		}
        public string GetGroupingKey(string groupKey)
        {
            return null;
        }

		/// <summary>
		/// Created once per type and shared by every QuoteItem through TableItemDescriptor and
		/// ColumnCount.
		/// </summary>
		private static QuoteItemDescriptor m_tableItemDescriptor = new QuoteItemDescriptor();
    }
}
