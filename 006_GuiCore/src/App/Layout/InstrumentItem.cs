/*
 * Wraps an instrument as a table item for the scrolling ticker, holding its display name, price
 * text and change text. Only the ITableItem.Instrument property and ToString return data. Every
 * other member, Dispose included, throws an exception, so callers must use the item only through
 * those two members.
 */
using App.Forms;
using core;
using core.data;
using guicore.controls.element;
using System;

namespace App.Layout
{
	internal partial class InstrumentItem : ITableItem, IDisposable
	{
		private Instrument instrument;
		private string instrumentName;
		private double changeValue;
		private int nameWidth;
		private int priceWidth;
		private int changeWidth;
		private int itemWidth;
		private bool changed;
		/// <summary>
		/// Price and change text start as the same string-table placeholder until a quote is read.
		/// </summary>
		private string priceText = StringTable.DecodeText35072Len12();
		private string changeText = StringTable.DecodeText35072Len12();

		public InstrumentItem(Instrument instrument)
		{
			this.instrument = instrument;
			// The name is taken once here and not refreshed later.
			this.instrumentName = instrument.ToString();
			// ReadQuote is called with no arguments to fill the initial values. The changed flag
			// is then reset, so the first read is not reported as a change.
			this.ReadQuote(null, null, null);
			this.changed = false;
		}

		public override string ToString()
		{
			// Joins the name, price and change with string-table separators.
			return this.instrumentName + StringTable.LoadText110() + this.priceText + StringTable.LoadText288() + this.changeText;
		}

		public SessionSettings SessionSettings
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public BaseDataCache DataCache
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public Account Account
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		/// <summary>
		/// The only interface member that returns data: it gives back the wrapped instrument.
		/// </summary>
		Instrument ITableItem.Instrument
		{
			get
			{
				return this.instrument;
			}
		}

		object ITableItem.DataObject
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public int ColumnCount
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		/// <summary>
		/// Listener registration throws like the other members, so this item cannot notify
		/// listeners.
		/// </summary>
		public void addItemListener(IItemListener listener)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public void removeItemListener(IItemListener listener)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public object GetValue(int index)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public void SetValue(string bufferKey, object value)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public string GetFormattedValue(int index)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public void UpdateItem(bool fullUpdate)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public bool Visible
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
			set
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public ViewFormatOptions Difference(int column)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		/// <summary>
		/// Dispose throws too, so a using block or a container that disposes this item gets an
		/// exception.
		/// </summary>
		public void Dispose()
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public string GetGroupingKey(string groupKey)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public ITableItemDescriptor TableItemDescriptor
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public interfaces.IDataCacheAccessControl ControlPoint
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}

		public bool IsUpdated(int index)
		{
			throw new Exception(StringTable.DecodeText34908Len86());
		}

		public object Tag
		{
			get
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
			set
			{
				throw new Exception(StringTable.DecodeText34908Len86());
			}
		}
	}
}
