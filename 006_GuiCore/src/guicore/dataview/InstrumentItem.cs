/*
 * Backs one row of the instrument table: the row's columns show an instrument's market data plus
 * an order being prepared for it. Edits to the row arrive in SetValue as column keys and update
 * the order fields. The order keys instead build trade arguments and pass them to
 * GuiCore.DoAction. The row follows its instrument through the NewQuoteSecondary and ChangeEvent
 * events. A quote refreshes only the columns marked updatable, while a change event refreshes the
 * whole row. The base constructor calls InitHandlers, InitGroupingHandlers and UpdateItem(true)
 * before this constructor's body runs. So the first fill happens with no instrument, default
 * account and orderType 10031.
 */
using System;
using System.Text;
using core.data;
using guicore.controls.element;
using core;
using core.interfaces;
using core.utils;
using interfaces;
using utils;
using utils.resources;
using App.Forms;

namespace guicore.dataview
{
	#region Строка
	/// <summary>
	/// Представляет строку в таблице инструментов
	/// </summary>
	public class InstrumentItem : BaseItem
	{
		/// <summary>
		/// One descriptor is shared by every InstrumentItem, and each construction assigns it the
		/// new item's control point through the base constructor.
		/// </summary>
		private static InstrumentItemDescriptor descriptor = new InstrumentItemDescriptor();

		public override ITableItemDescriptor TableItemDescriptor
		{
			get { return descriptor; }
		}

		public static InstrumentItemDescriptor InstrumentItemDescriptor
		{
			get { return descriptor; }
		}

		public override object DataObject
		{
			get { return instrument; }
		}

		public override Instrument Instrument
		{
			get
			{
				return instrument;
			}
		}

		/// <summary>
		/// Moves the row's event subscriptions from the old instrument to the new one, so quotes
		/// from a replaced instrument no longer refresh this row.
		/// </summary>
		public void SetInstrument(Instrument value)
		{
			if (instrument != null)
			{
				instrument.NewQuoteSecondary -= new EventHandler(Update);
				instrument.ChangeEvent -= new EventHandler(UpdateWholeItem);
			}

			instrument = value;
			if (instrument != null)
			{
				// Binding an instrument resets the account to its cache's main account and the
				// order price to the current bid. The price is written to the field, so the
				// OrderPrice rounding is not applied.
				account = instrument.DataCache.MainAccount;
				orderPrice = instrument.Bid;
				DataCache = instrument.DataCache;

				instrument.NewQuoteSecondary += new EventHandler(Update);
				instrument.ChangeEvent += new EventHandler(UpdateWholeItem);
			}
			else
			{
				account = null;
				// With no instrument, the order type returns to its default of 10031; orderPrice,
				// quantity and the offsets keep their values.
				orderType = 10031;
			}
			// Refreshes every column and notifies listeners, so the whole row reflects the new
			// binding at once.
			UpdateWholeItem(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs on the control point's load event and rebinds the row to the freshly loaded cache.
		/// </summary>
		private void OnCaheBondsSpreadsCreated(object sender, EventArgs e)
		{
			// A null sender yields a null cache and is ignored; a sender of another type makes the
			// cast throw.
			BaseDataCache cache = (BaseDataCache)sender;
			if (cache != null && cache.Loaded)
			{
				// A disposed instrument is swapped for the one of the same name in the new cache.
				// If the cache has no such name, the row keeps the disposed instrument.
				if (instrument != null && instrument.Disposed)
				{
					string name = instrument.Name;
					if (cache.IsInstrumentAvailable(name))
					{
						SetInstrument(cache.GetInstrumentByName(name));
					}
				}
				else if (instrument != null)
				{
					// Re-setting the same instrument removes and re-adds its handlers, leaving one
					// subscription each. It also refreshes the account, DataCache and order price
					// from the instrument's current cache.
					SetInstrument(instrument);
				}
			}
		}

		private Instrument instrument;
		private double quantity = 1;
		/// <summary>
		/// Default order type. With 10031, SetValue and GetOrderArgs build MarketOrderArgs, and
		/// column 17 is left blank.
		/// </summary>
		private int orderType = 10031;
		private double orderPrice = double.NaN;
		private double orderSL;
		private double orderTP;
		private bool orderTypeTrall = false;

		private Account account;

		public InstrumentItem(Instrument instrument, IDataCacheAccessControl controlPoint)
			: base(controlPoint, null)
		{
			if (instrument != null)
			{
				//Устанавливаем по дефолту до того, как
				Quantity = instrument.Quantity;
			}
			SetInstrument(instrument);
			// Subscribed after the instrument is bound; Dispose removes this handler.
			controlPoint.OnLoadEvent += new EventHandler(OnCaheBondsSpreadsCreated);
		}

		/// <summary>
		/// Listeners are cleared first, so the final refresh done by SetInstrument(null) notifies
		/// nobody.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (ControlPoint != null)
			{
				ControlPoint.OnLoadEvent -= new EventHandler(OnCaheBondsSpreadsCreated);
			}
			SetInstrument(null);
		}

		public double Quantity
		{
			get { return quantity; }
			// Clamps to the range 0.25–100: 0.1 becomes 0.25 and 250 becomes 100. Values strictly
			// inside the range go through utils.Utils.Ratio with a step of 0.25.
			set
			{
				quantity = value;
				if (quantity < 0.25)
				{
					quantity = 0.25;
				}
				else
					if (quantity > 100)
					{
						quantity = 100;
					}
					else
					{
						quantity = utils.Utils.Ratio(quantity, 0.25, false);
					}
			}
		}

		/// <summary>
		/// Тип ордера
		/// </summary>
		public int OrderType
		{
			get { return orderType; }
			set { orderType = value; }
		}

		/// <summary>
		/// Цена ордера
		/// </summary>
		public double OrderPrice
		{
			get { return orderPrice; }
			set
			{
				// Rounded to the instrument's precision. The negated comparison catches NaN as
				// well as zero or negative results, and those fall back to one point of the
				// instrument, or 0.0001 with no instrument.
				orderPrice = Instrument.RoundValueNew(value, instrument);

				if (!(orderPrice > 0))
				{
					orderPrice = instrument != null ? instrument.PointSize : 0.0001;
				}
			}
		}

		/// <summary>
		/// Смещение стоп приказа
		/// </summary>
		public double SLOffset
		{
			get { return orderSL; }
			set
			{
				// With trailing stop on, the offset is kept at 10 or more; otherwise it is only
				// kept non-negative.
				orderSL = Instrument.RoundPointOffset(value, instrument);
				if (orderTypeTrall)
				{
					if (orderSL < 10)
						orderSL = 10;
				}
				else
				{
					if (orderSL < 0)
						orderSL = 0;
				}
			}
		}

		/// <summary>
		/// Смещение трейлинг тейк-профит
		/// </summary>
		public double TPOffset
		{
			get { return orderTP; }
			set
			{
				orderTP = Instrument.RoundPointOffset(value, instrument);

				if (orderTP < 0)
				{
					orderTP = 0;
				}
			}
		}

		/// <summary>
		/// Трейлинг стоп
		/// </summary>
		public bool TrailingStop
		{
			get { return orderTypeTrall; }
			set
			{
				orderTypeTrall = value;
				// Turning trailing on raises a smaller offset to 10. Turning it off leaves the
				// offset where it is.
				if (value && orderSL < 10)
					orderSL = 10;
			}
		}

		public override Account Account
		{
			get { return account; }
		}

		public void SetAccount(Account acc)
		{
			account = acc;
		}

		/// <summary>
		/// Dispatches by key. Field keys store the value and then refresh the whole row. The two
		/// order keys build and submit trade arguments. Any other key falls through to the base
		/// class, which writes the raw value into the descriptor's column slot.
		/// </summary>
		public override void SetValue(string bufferKey, object value)
		{
			if (bufferKey == StringTable.LoadText241())
			{
				SetInstrument((Instrument)value);
			}
			else if (bufferKey == StringTable.LoadText242())
			{
				// Account, price and order type are assigned directly to their fields, so the
				// OrderPrice setter's rounding and fallback do not apply to this path.
				account = (Account)value;
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText243())
			{
				orderPrice = Convert.ToDouble(value);
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText244())
			{
				orderType = Convert.ToInt32(value);
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText245())
			{
				// Quantity edits are ignored while no instrument is bound, because the unit
				// conversion needs a lot size.
				if (instrument != null)
				{
					if (SessionSettings.ShowLots)
					{
						Quantity = Convert.ToDouble(value);
					}
					else
					{
						// Without ShowLots the value is in units and is converted to lots. For
						// example, 50000 with a lot size of 100000 gives 0.5, which the Quantity
						// setter then clamps and steps.
						Quantity = Convert.ToDouble(value) / instrument.LotSize;
					}
					UpdateWholeItem(instrument, EventArgs.Empty);
				}
			}
			else if (bufferKey == StringTable.LoadText246())
			{
				SLOffset = Convert.ToDouble(value);
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText247())
			{
				TPOffset = Convert.ToDouble(value);
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText248())
			{
				TrailingStop = Convert.ToBoolean(value);
				UpdateWholeItem(instrument, EventArgs.Empty);
			}
			else if (bufferKey == StringTable.LoadText235() || bufferKey == StringTable.LoadText236())
			{
				// An order is submitted only when both an instrument and an account are present;
				// otherwise the key is silently ignored.
				if (instrument != null && account != null)
				{
					ParamEventArgs args;
					// The market path takes its price from the current bid or ask through
					// GetPrice, so a value passed in is not used.
					if (orderType == 10031)
					{
						MarketOrderArgs marketArgs = new MarketOrderArgs(instrument, GetOperation(bufferKey), GetPrice(bufferKey), quantity, orderSL, orderTP, account, null);
						marketArgs.TrailingStop = TrailingStop;
						args = marketArgs;
					}
					else
					{
						double price = double.NaN;
						// For other order types a non-null value is used as the order price. A
						// null or NaN value falls back to the bid for key 235 or the ask for key
						// 236.
						if (value != null)
						{
							price = Convert.ToDouble(value);
						}
						if (double.IsNaN(price))
						{
							price = GetPrice(bufferKey);
						}
						DelayedOrderArgs delayedArgs = new DelayedOrderArgs(instrument, GetOperation(bufferKey), price, quantity, account, null, 10008, orderType, StringTable.LoadText237(), orderSL, orderTP, price);
						delayedArgs.TrailingStop = TrailingStop;
						args = delayedArgs;
					}
					GuiCore.DoAction(this, StringTable.LoadText249(), args);
				}
			}
			else
			{
				base.SetValue(bufferKey, value);
			}
		}

		#region support methods
		/// <summary>
		/// Registers one writer per column index. UpdateItem calls the writer for every index below
		/// ColumnCount, so each descriptor column needs a writer here or the lookup throws. Each
		/// writer fills both the raw value and the display text at its own index. Without an
		/// instrument it writes a neutral value and an empty string, so sorting and formatting
		/// still see consistent types.
		/// </summary>
		protected override void InitHandlers()
		{
			SetGetValueMethod(0, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					value[0] = instrument;
					fValue[0] = instrument.ToString();
				}
				else
				{
					value[0] = null;
					fValue[0] = "";
				}
			});

			SetGetValueMethod(1, delegate(object[] value, string[] fValue)
			{
				InstrumentType type = instrument != null ? instrument.InstrumentType : null;
				if (type != null)
				{
					value[1] = type;
					fValue[1] = type.Name;
				}
				else
				{
					value[1] = null;
					fValue[1] = "";
				}
			});

			SetGetValueMethod(2, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					DateTime date = instrument.DateTime;

					// DateTime.MinValue means no timestamp. Columns 2 and 3 then show blank, and
					// otherwise show the date and time converted to the cache's time zone.
					if (date > DateTime.MinValue)
					{
						date = Helper.GetLocalTime(date, Helper.GetTimeZone(instrument.DataCache));
						value[2] = date;
						fValue[2] = date.ToShortDateString();
						return;
					}
				}
				value[2] = DateTime.MinValue;
				fValue[2] = "";
			});

			SetGetValueMethod(3, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					DateTime date = instrument.DateTime;

					if (date > DateTime.MinValue)
					{
						date = Helper.GetLocalTime(date, Helper.GetTimeZone(instrument.DataCache));

						value[3] = date;
						fValue[3] = date.ToLongTimeString();
						return;
					}
				}
				value[3] = DateTime.MinValue;
				fValue[3] = "";
			});

			SetGetValueMethod(4, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					// The volume is cast to long, so any fractional part is dropped before
					// display.
					long val = (long)instrument.Volume;
					value[4] = val;
					fValue[4] = Instrument.FormatValue(val);
				}
				else
				{
					value[4] = 0L;
					fValue[4] = "";
				}
			});

			SetGetValueMethod(5, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.Bid;
					value[5] = val;
					fValue[5] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[5] = 0.0;
					fValue[5] = "";
				}
			});

			SetGetValueMethod(6, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.Ask;
					value[6] = val;
					fValue[6] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[6] = 0.0;
					fValue[6] = "";
				}
			});

			SetGetValueMethod(7, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.Change;
					value[7] = val;
					fValue[7] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[7] = 0.0;
					fValue[7] = "";
				}
			});

			SetGetValueMethod(8, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.ChangePr;
					value[8] = val;
					fValue[8] = val.ToString(StringTable.LoadText229()) + StringTable.LoadText230();
				}
				else
				{
					value[8] = 0.0;
					fValue[8] = "";
				}
			});

			SetGetValueMethod(9, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.Open;
					value[9] = val;
					fValue[9] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[9] = 0.0;
					fValue[9] = "";
				}
			});

			SetGetValueMethod(10, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.High;
					value[10] = val;
					fValue[10] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[10] = 0.0;
					fValue[10] = "";
				}
			});

			SetGetValueMethod(11, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.Low;
					value[11] = val;
					fValue[11] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[11] = 0.0;
					fValue[11] = "";
				}
			});

			SetGetValueMethod(12, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					double val = instrument.PrevClose;
					value[12] = val;
					fValue[12] = Instrument.FormatValue(val, instrument);
				}
				else
				{
					value[12] = 0.0;
					fValue[12] = "";
				}
			});

			SetGetValueMethod(13, delegate(object[] value, string[] fValue)
			{
				if (instrument != null)
				{
					int val = instrument.LotSize;
					value[13] = val;
					fValue[13] = Instrument.FormatValue(val);
				}
				else
				{
					value[13] = 0;
					fValue[13] = "";
				}
			});

			SetGetValueMethod(14, delegate(object[] value, string[] fValue)
			{
				// Depends only on the account, so it can show a value even when no instrument is
				// bound.
				if (account != null)
				{
					value[14] = account;
					fValue[14] = account.ToString();
				}
				else
				{
					value[14] = null;
					fValue[14] = "";
				}
			});

			SetGetValueMethod(15, delegate(object[] value, string[] fValue)
			{
				value[15] = orderType;
				fValue[15] = Const.OrderTypeName(orderType);
			});

			SetGetValueMethod(16, delegate(object[] value, string[] fValue)
			{
				Instrument instr = instrument;
				if (instr != null)
				{
					// Shown in lots or in units according to ShowLots. For example, quantity 0.5
					// with a lot size of 100000 shows 50000 when lots are off.
					double val = SessionSettings.ShowLots ? quantity : quantity * instr.LotSize;
					value[16] = val;
					fValue[16] = val.ToString();
				}
				else
				{
					value[16] = 0.0;
					fValue[16] = StringTable.LoadText228();
				}
			});

			SetGetValueMethod(17, delegate(object[] value, string[] fValue)
			{
				// For order type 10031 the price column is blank and zero. Other types show the
				// stored orderPrice formatted for the instrument.
				if (orderType == 10031)
				{
					value[17] = 0.0;
					fValue[17] = "";
				}
				else
				{
					value[17] = orderPrice;
					fValue[17] = Instrument.FormatValue(orderPrice, instrument);
				}
			});

			SetGetValueMethod(18, delegate(object[] value, string[] fValue)
			{
				Instrument instr = instrument;
				if (instr != null)
				{
					double val = orderSL;
					value[18] = val;
					fValue[18] = val.ToString();
				}
				else
				{
					value[18] = 0.0;
					fValue[18] = "";
				}
			});

			SetGetValueMethod(19, delegate(object[] value, string[] fValue)
			{
				Instrument instr = instrument;
				if (instr != null)
				{
					double val = orderTP;
					value[19] = val;
					fValue[19] = val.ToString();
				}
				else
				{
					value[19] = 0.0;
					fValue[19] = "";
				}
			});

			SetGetValueMethod(20, delegate(object[] value, string[] fValue)
			{
				value[20] = orderTypeTrall;
				fValue[20] = orderTypeTrall ? ResourceConverter.GetString(StringTable.LoadText227()) : "";
			});

			SetGetValueMethod(21, delegate(object[] value, string[] fValue)
			{
				// Columns 21 and 22 hold fixed values, 10001 and 10000, equal to the operation
				// codes GetOperation returns for keys 235 and 236.
				value[21] = 10001;
				fValue[21] = StringTable.LoadText226();
			});

			SetGetValueMethod(22, delegate(object[] value, string[] fValue)
			{
				value[22] = 10000;
				fValue[22] = StringTable.LoadText225();
			});
		}//InitHandlers

		/// <summary>
		/// Maps the two order keys to operation codes and throws for any other key.
		/// </summary>
		public int GetOperation(string bufferKey)
		{
			if (bufferKey == StringTable.LoadText235())
				return 10001;
			else
				if (bufferKey == StringTable.LoadText236())
					return 10000;
				else
					throw new Exception(string.Format(StringTable.LoadText240(), bufferKey));
		}

		public double GetPrice(string bufferKey)
		{
			// With no instrument bound, NaN is returned before the key is checked, so an unknown
			// key does not throw in that case.
			Instrument instr = this.instrument;
			if (instr != null)
			{
				if (bufferKey == StringTable.LoadText235())
					return instr.Bid;
				else
					if (bufferKey == StringTable.LoadText236())
						return instr.Ask;
					else
						throw new Exception(string.Format(StringTable.LoadText239(), bufferKey));
			}
			return double.NaN;
		}

		/// <summary>
		/// Builds the same arguments as SetValue's order branch but without submitting them. The
		/// non-market path always uses the stored orderPrice as the price.
		/// </summary>
		public TradeArgs GetOrderArgs(string bufferKey)
		{
			if (bufferKey == StringTable.LoadText235() || bufferKey == StringTable.LoadText236())
			{
				if (orderType == 10031)
				{
					MarketOrderArgs marketArgs = new MarketOrderArgs(Instrument, GetOperation(bufferKey), GetPrice(bufferKey), Quantity, SLOffset, TPOffset, Account, null);
					marketArgs.TrailingStop = TrailingStop;
					return marketArgs;
				}
				else
				{
					DelayedOrderArgs delayedArgs = new DelayedOrderArgs(Instrument, GetOperation(bufferKey), orderPrice, Quantity, Account, null, 10008, orderType, StringTable.LoadText237(), orderSL, orderTP, orderPrice);
					delayedArgs.TrailingStop = TrailingStop;
					return delayedArgs;
				}
			}
			throw new Exception(string.Format(StringTable.LoadText238(), bufferKey));
		}

		#region IDescriptorColor Members

		public override ViewFormatOptions Difference(int column)
		{
			// Bid and ask columns compare the value from the latest UpdateItem with the one before
			// it; for example, 1.1000 then 1.1002 gives ValueUp. On the first update the previous
			// value is null, so the base ValueSimple is returned.
			if (column == 5 || column == 6)
			{
				object oldVal = GetPreviousValue(column);
				if (oldVal != null)
				{
					double prev = (double)oldVal;
					double curr = (double)GetValue(column);
					if (curr > prev)
						return ViewFormatOptions.ValueUp;
					else
						if (curr < prev)
							return ViewFormatOptions.ValueDown;
						else
							return ViewFormatOptions.ValueNoChange;
				}
			}
			else
				if (column == 7 || column == 8)
				{
					object oldVal = GetValue(column);
					if (oldVal != null)
					{
						double curr = (double)oldVal;
						if (curr > 0)
							return ViewFormatOptions.ValueUp;
						else
							if (curr < 0)
								return ViewFormatOptions.ValueDown;
							else
								return ViewFormatOptions.ValueNoChange;
					}
				}

			return base.Difference(column);
		}
		#endregion

		#endregion

		#region Grouping
		/// <summary>
		/// Добавляет обработчики группировки
		/// </summary>
		protected override void InitGroupingHandlers()
		{
			// Grouping keys return the display text of a column, namely type, account, order type
			// and quantity, so groups follow the formatted values.
			SetGetGroupingKeyMethod(StringTable.LoadText231(), delegate() { return GetFormattedValue(1); });
			SetGetGroupingKeyMethod(StringTable.LoadText232(), delegate() { return GetFormattedValue(14); });
			SetGetGroupingKeyMethod(StringTable.LoadText233(), delegate() { return GetFormattedValue(15); });
			SetGetGroupingKeyMethod(StringTable.LoadText234(), delegate() { return GetFormattedValue(16); });
		}
		#endregion
	}
	#endregion
}
