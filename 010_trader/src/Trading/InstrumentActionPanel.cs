using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Trading {

  /// <summary>
  /// Commands on the positions and orders of an account in an instrument: close, cancel, stop loss, take profit
  /// </summary>
  internal partial class InstrumentActionPanel {
    private void InitializeComponent() {
      firstButton = new controls.element.MyButton();
      secondButton = new controls.element.MyButton();
      thirdButton = new controls.element.MyButton();
      fourthButton = new controls.element.MyButton();
      primaryActionHandler = new EventHandler(OnClosePositions);
      secondaryActionHandler = new EventHandler(OnCancelOrders);
      tertiaryActionHandler = new EventHandler(OnStopOrder);
      Panel body = new Panel();
      body.Dock = DockStyle.Fill;
      controls.element.MyButton[] buttons = { firstButton, secondButton, thirdButton, fourthButton };
      for (int i = 0; i < buttons.Length; i++) {
        buttons[i].SetBounds(4 + (i % 2) * 146, 4 + (i / 2) * 27, 140, 23);
        buttons[i].Enabled = false;
        body.Controls.Add(buttons[i]);
      }
      firstButton.Click += primaryActionHandler;
      secondButton.Click += secondaryActionHandler;
      thirdButton.Click += tertiaryActionHandler;
      fourthButton.Click += tertiaryActionHandler;
      firstToolTip.SetToolTip(firstButton, " ");
      secondToolTip.SetToolTip(secondButton, " ");
      AddControl(body);
      SetHeight(17 + 8 + 2 * 27);
    }

    public override void Localize(string locale) {
      base.Localize(locale);
      Text = utils.resources.ResourceConverter.GetString(StringTable.GetText192());
      firstButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText017());
      secondButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText056());
      thirdButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText014());
      fourthButton.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText016());
    }

    private List<core.data.Position> Positions {
      get {
        if (account == null || instrument == null) {
          return new List<core.data.Position>();
        }
        return instrument.GetPositionList(account);
      }
    }

    private List<core.data.Order> Orders {
      get {
        if (account == null || instrument == null) {
          return new List<core.data.Order>();
        }
        return instrument.GetOrderList(account);
      }
    }

    /// <summary>
    /// Account and instrument of the commands; the buttons follow their positions and orders
    /// </summary>
    internal void SetAccountAndInstrument(core.data.Account account, core.data.Instrument instrument) {
      this.account = account;
      this.instrument = instrument;
      int positions = Positions.Count;
      firstButton.Enabled = positions > 0;
      thirdButton.Enabled = positions == 1;
      fourthButton.Enabled = positions == 1;
      secondButton.Enabled = Orders.Count > 0;
    }

    /// <summary>
    /// The tool tips list the positions and the orders
    /// </summary>
    private void OnToolTipPopup(object sender, PopupEventArgs e) {
      ToolTip toolTip = (ToolTip)sender;
      List<string> lines = new List<string>();
      if (e.AssociatedControl == firstButton) {
        foreach (core.data.Position position in Positions) {
          lines.Add(position.OrderNumber + " " + core.Const.BuySellString(position.BuySell) + " " + position.Amount);
        }
      } else if (e.AssociatedControl == secondButton) {
        foreach (core.data.Order order in Orders) {
          lines.Add(order.OrderNumber + " " + core.Const.OrderTypeName(order.OrderType) + " " + core.Const.BuySellString(order.BuySell) + " " + order.Amount);
        }
      }
      if (lines.Count == 0) {
        e.Cancel = true;
        return;
      }
      toolTip.ToolTipTitle = e.AssociatedControl.Text;
      toolTip.SetToolTip(e.AssociatedControl, string.Join(Environment.NewLine, lines.ToArray()));
    }

    /// <summary>
    /// Closes the one position, or the one picked from the menu of several
    /// </summary>
    private void OnClosePositions(object sender, EventArgs e) {
      List<core.data.Position> positions = Positions;
      if (positions.Count == 1) {
        guicore.GuiCore.DoAction(this, StringTable.GetText017(), new core.interfaces.ClosePositionArgs(positions[0], null));
        return;
      }
      firstMenu.Items.Clear();
      foreach (core.data.Position position in positions) {
        ToolStripMenuItem item = new ToolStripMenuItem(position.OrderNumber + " " + core.Const.BuySellString(position.BuySell) + " " + position.Amount);
        item.Tag = position;
        item.Click += new EventHandler(OnClosePositionItem);
        firstMenu.Items.Add(item);
      }
      ToolStripMenuItem all = new ToolStripMenuItem(utils.resources.ResourceConverter.GetString(StringTable.GetText027()));
      all.Tag = positions;
      all.Click += new EventHandler(OnClosePositionItem);
      firstMenu.Items.Add(new ToolStripSeparator());
      firstMenu.Items.Add(all);
      firstMenu.Show(firstButton, new Point(0, firstButton.Height));
    }

    private void OnClosePositionItem(object sender, EventArgs e) {
      object tag = ((ToolStripItem)sender).Tag;
      if (tag is core.data.Position) {
        guicore.GuiCore.DoAction(this, StringTable.GetText017(), new core.interfaces.ClosePositionArgs((core.data.Position)tag, null));
      } else {
        guicore.GuiCore.DoAction(this, StringTable.GetText017(), new core.interfaces.ClosePositionListArgs((List<core.data.Position>)tag, false, null));
      }
    }

    /// <summary>
    /// Cancels the one order, or the one picked from the menu of several
    /// </summary>
    private void OnCancelOrders(object sender, EventArgs e) {
      List<core.data.Order> orders = Orders;
      if (orders.Count == 1) {
        guicore.GuiCore.DoAction(this, StringTable.GetText056(), new core.interfaces.CancelOrderArgs(orders[0], null));
        return;
      }
      secondMenu.Items.Clear();
      foreach (core.data.Order order in orders) {
        ToolStripMenuItem item = new ToolStripMenuItem(order.OrderNumber + " " + core.Const.OrderTypeName(order.OrderType) + " " + core.Const.BuySellString(order.BuySell));
        item.Tag = order;
        item.Click += new EventHandler(OnCancelOrderItem);
        secondMenu.Items.Add(item);
      }
      secondMenu.Show(secondButton, new Point(0, secondButton.Height));
    }

    private void OnCancelOrderItem(object sender, EventArgs e) {
      guicore.GuiCore.DoAction(this, StringTable.GetText056(), new core.interfaces.CancelOrderArgs((core.data.Order)((ToolStripItem)sender).Tag, null));
    }

    /// <summary>
    /// Stop loss (third button) or take profit (fourth button) of the position
    /// </summary>
    private void OnStopOrder(object sender, EventArgs e) {
      List<core.data.Position> positions = Positions;
      if (positions.Count == 1) {
        string command = sender == thirdButton ? StringTable.GetText014() : StringTable.GetText016();
        guicore.GuiCore.DoAction(this, command, new OrderCallbackArgs(positions[0], null));
      }
    }

    public override Crownwood.DotNetMagic.Common.VisualStyle Style {
      get {
        return base.Style;
      }
      set {
        base.Style = value;
        controls.element.StyledForm.ApplyStyleToControl(firstButton, value);
        controls.element.StyledForm.ApplyStyleToControl(secondButton, value);
        controls.element.StyledForm.ApplyStyleToControl(thirdButton, value);
        controls.element.StyledForm.ApplyStyleToControl(fourthButton, value);
      }
    }
  }
}
