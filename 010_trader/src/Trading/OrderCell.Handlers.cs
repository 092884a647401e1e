namespace Trading
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using core.data;
	using core.interfaces;
	using guicore;
	using guicore.controls.element;
	using guicore.dataview;
	using interfaces;

	/// <summary>
	/// Handler of a change of the order type in the cell
	/// </summary>
	internal delegate void OrderTypeChangedHandler(object sender, int orderType);

	/// <summary>
	/// Handler that locks or unlocks the order controls
	/// </summary>
	internal delegate void LockControlsHandler(bool locked);

	internal partial class OrderCell
	{
		/// <summary>
		/// Side of the trade the cell builds: the button pressed or focused last
		/// </summary>
		private int operation = core.Const.VALUE_BUY;

		private void InitializeComponent()
		{
			components = new Container();
			SuspendLayout();
			Name = "OrderCell";
			Size = new Size(150, 130);
			ResumeLayout(false);
		}

		/// <summary>
		/// Sets the instrument of the cell
		/// </summary>
		internal void SetInstrument(Instrument instrument)
		{
			InstrumentItem position = (InstrumentItem)Item;
			Account account = position.Account;
			SetItemInstrument(instrument);
			if (account != null && instrument != null && account.DataCache == instrument.DataCache)
			{
				position.SetAccount(account);
			}
		}

		private void SetItemInstrument(Instrument instrument)
		{
			InstrumentItem position = (InstrumentItem)Item;
			if (instrument != null && position.Instrument != instrument)
			{
				position.Quantity = instrument.Quantity;
			}
			position.SetInstrument(instrument);
			position.addItemListener(this);
			UpdateWholeItem(position);
		}

		private void LabelInstrument_MouseMove(object sender, MouseEventArgs e)
		{
			Control label = (Control)sender;
			label.Cursor = (!ExternalUsing && label == labelInstrument) ? Cursors.Hand : Cursors.Default;
		}

		private void LabelInstrument_DoubleClick(object sender, EventArgs e)
		{
			BeginEdit();
		}

		private void StartDrag()
		{
			if (Item != null && Item.Instrument != null)
			{
				DoDragDrop(new DataObject(new DraggedArgs(new object[] { Item }, 0, 0, 0)), DragDropEffects.Copy);
			}
		}

		private void LabelInstrument_DragStart(object sender, EventArgs e)
		{
			StartDrag();
		}

		private void Button_DragStart(object sender, EventArgs e)
		{
			StartDrag();
		}

		private void Label_MouseDown(object sender, MouseEventArgs e)
		{
			if (!Selected)
			{
				Selected = true;
			}
		}

		private void ButtonSell_GotFocus(object sender, EventArgs e)
		{
			if (sender == buttonSell)
			{
				operation = core.Const.VALUE_SELL;
			}
			else if (sender == buttonBuy)
			{
				operation = core.Const.VALUE_BUY;
			}
			if (!Selected && !ExternalUsing)
			{
				Selected = true;
			}
		}

		private void ButtonSell_Click(object sender, EventArgs e)
		{
			operation = core.Const.VALUE_SELL;
			Trade();
		}

		private void ButtonBuy_Click(object sender, EventArgs e)
		{
			operation = core.Const.VALUE_BUY;
			Trade();
		}

		/// <summary>
		/// Sends the order of the cell
		/// </summary>
		private void Trade()
		{
			if (Instrument == null)
			{
				return;
			}
			string commandId;
			ParamEventArgs args = GetTradeAction(out commandId);
			GuiCore.DoAction(this, commandId, args);
		}

		/// <summary>
		/// Price of an order of the side: the quote for a market order, the order price for a limit order
		/// </summary>
		private double GetToggleValue(int side)
		{
			Instrument instrument = Instrument;
			if (instrument == null)
			{
				return double.NaN;
			}
			InstrumentItem position = (InstrumentItem)Item;
			if (comboOrderType.SelectedIndex != 0 && position.OrderPrice > 0)
			{
				return position.OrderPrice;
			}
			return side == core.Const.VALUE_BUY ? instrument.Ask : instrument.Bid;
		}

		/// <summary>
		/// Switches the cell between the quote view and the position view
		/// </summary>
		private void ButtonPosition_Click(object sender, EventArgs e)
		{
			drawFrameOnPositionView = !drawFrameOnPositionView;
			UpdateItem(Item);
		}

		private void NumericQuantity_KeyDown(object sender, EventArgs e)
		{
			if (!Selected && !ExternalUsing)
			{
				Selected = true;
			}
		}

		private void NumericQuantity_ValueChanged(object sender, EventArgs e)
		{
			Instrument instrument = Instrument;
			if (!changeQtyAttribute || instrument == null)
			{
				return;
			}
			InstrumentItem position = (InstrumentItem)Item;
			double value = (double)numericQuantity.Value;
			position.Quantity = position.SessionSettings.ShowLots ? value : value / instrument.LotSize;
			if (quantityChanged != null)
			{
				quantityChanged(this, e);
			}
		}

		private void ComboOrderType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!changeOrderType || Instrument == null)
			{
				return;
			}
			InstrumentItem position = (InstrumentItem)Item;
			position.OrderType = comboOrderType.SelectedIndex == 0 ? core.Const.VALUE_MARKET : core.Const.VALUE_LIMIT;
			if (position.OrderType == core.Const.VALUE_LIMIT && !(position.OrderPrice > 0))
			{
				position.OrderPrice = Instrument.Bid;
			}
			if (orderTypeChanged != null)
			{
				orderTypeChanged(this, position.OrderType);
			}
		}

		private void Upper_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				EndEdit(true);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				EndEdit(false);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Largest font of the family that fits the text in the area
		/// </summary>
		private static Font GetRequiredFont(string text, Font font, int width, int height)
		{
			if (string.IsNullOrEmpty(text) || width <= 0 || height <= 0)
			{
				return font;
			}
			float size = Math.Max(6f, height * 0.75f);
			while (size > 6f)
			{
				using (Font probe = new Font(font.FontFamily, size, font.Style))
				{
					Size measured = TextRenderer.MeasureText(text, probe);
					if (measured.Width <= width && measured.Height <= height)
					{
						break;
					}
				}
				size -= 0.5f;
			}
			if (Math.Abs(size - font.Size) < 0.01f)
			{
				return font;
			}
			return new Font(font.FontFamily, size, font.Style);
		}

		/// <summary>
		/// Triangle showing the direction of the day's change
		/// </summary>
		private void DrawTriangle(Graphics graphics, int width, int height)
		{
			Instrument instrument = Instrument;
			if (instrument == null || instrument.Change == 0)
			{
				return;
			}
			bool up = instrument.Change > 0;
			int left = 4;
			int top = 4;
			Point[] points = up ? triangle1 : triangle2;
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = Point.Empty;
			}
			points[0] = new Point(left, up ? top + height : top);
			points[1] = new Point(left + width, up ? top + height : top);
			points[2] = new Point(left + width / 2, up ? top : top + height);
			using (Brush brush = new SolidBrush(up ? buyNormalColor : sellNormalColor))
			{
				graphics.FillPolygon(brush, new Point[] { points[0], points[1], points[2] });
			}
		}

		/// <summary>
		/// Line of the recent bids
		/// </summary>
		private void DrawLines(Graphics graphics, int width, int height)
		{
			Instrument instrument = Instrument;
			if (instrument == null)
			{
				return;
			}
			double bid = instrument.Bid;
			if (cached.Count == 0 || cached[cached.Count - 1] != bid)
			{
				cached.Add(bid);
				if (cached.Count > 30)
				{
					cached.RemoveAt(0);
				}
			}
			if (cached.Count < 2)
			{
				return;
			}
			double min = double.MaxValue;
			double max = double.MinValue;
			foreach (double value in cached)
			{
				min = Math.Min(min, value);
				max = Math.Max(max, value);
			}
			double range = max > min ? max - min : 1;
			cachedPoints1.Clear();
			for (int i = 0; i < cached.Count; i++)
			{
				int x = 4 + i * width / (cached.Count - 1);
				int y = 4 + height - (int)((cached[i] - min) * height / range);
				cachedPoints1.Add(new Point(x, y));
			}
			using (Pen pen = new Pen(labelBidColor))
			{
				graphics.DrawLines(pen, cachedPoints1.ToArray());
			}
		}

		/// <summary>
		/// Frame of the price area: the sell half and the buy half
		/// </summary>
		private void DrawFrame(Graphics graphics, int x, int y, int width, int height)
		{
			if (width <= 0 || height <= 0)
			{
				return;
			}
			int half = width / 2;
			graphics.FillRectangle(sellColor, x, y, half, height);
			graphics.FillRectangle(buyColor, x + half, y, width - half, height);
			graphics.DrawRectangle(SystemPens.ControlDark, x, y, width - 1, height - 1);
		}
	}
}
