namespace Trading
{
	using System;
	using System.Windows.Forms;

	using core;
	using core.data;
	using core.interfaces;

	using guicore;
	using guicore.interfaces;

	using interfaces;

	using utils.resources;

	/// <summary>
	/// Dialogs of the plug-in: order form, order expiration, news search and netting settings
	/// </summary>
	internal class ViewSettings : ActionHandlerBase
	{
		internal ViewSettings(object host)
			: base(host)
		{
		}

		internal override string[] ActionIds
		{
			get
			{
				return new string[] { StringTable.GetText336(), StringTable.GetText083(), StringTable.GetText222(), StringTable.GetText214() };
			}
		}

		internal override ActionResult Execute(object sender, string actionId, EventArgs eventArgs)
		{
			IDataCacheAccessControl cp = Host.ControlPoint;
			if (cp == null)
			{
				return ActionResult.Unprocessed;
			}
			SessionSettings settings = Host.Settings;
			if (actionId == StringTable.GetText214())
			{
				new NettingSettingsForm(settings, Host.WorkSpace).ShowDialog();
				return Done;
			}
			TableItemArgs itemArgs = eventArgs as TableItemArgs;
			Order order = OrderOf(eventArgs);
			if (actionId == StringTable.GetText336())
			{
				if (order == null)
				{
					return ActionResult.Unprocessed;
				}
				new OrderForm(order, settings, Host.WorkSpace).Show();
				return Done;
			}
			if (actionId == StringTable.GetText083())
			{
				if (order == null || itemArgs == null)
				{
					return ActionResult.Unprocessed;
				}
				ExpiryDialog dialog = new ExpiryDialog(itemArgs, settings, Host.WorkSpace);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					ModifyOrderArgs modifyArgs = new ModifyOrderArgs(order, order.Instrument, order.BuySell, order.Amount, order.OrderType, dialog.TimeInForce,
						order.Price, order.Price, order.BindTo, dialog.ExpirationTime, null);
					GuiCore.DoAction(this, StringTable.GetText337(), modifyArgs);
				}
				return Done;
			}
			if (actionId == StringTable.GetText222())
			{
				BaseDataCache cache = SelectCache(cp, itemArgs != null && itemArgs.TableItem != null ? itemArgs.TableItem.DataCache : null);
				if (cache == null)
				{
					return Done;
				}
				ItemDetailsForm form = new ItemDetailsForm(itemArgs ?? new TableItemArgs(null, null), settings, Host.WorkSpace);
				if (form.ShowDialog() == DialogResult.OK)
				{
					GetNewsArgs newsArgs = new GetNewsArgs(form.SearchByText ? GetNewsOptions.ByText : GetNewsOptions.ByPeriod, form.SearchText,
						form.FromTime.ToUniversalTime(), DateTime.UtcNow, cache, null);
					ResponseEventArgs response = cp.SetAction(cache.VendorName, this, newsArgs);
					GuiCore.ShowResultMessage(response, response != null ? response.Response : "", Host.WorkSpace);
				}
				return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// Order an action is about
		/// </summary>
		private static Order OrderOf(EventArgs args)
		{
			OrderArgs orderArgs = args as OrderArgs;
			if (orderArgs != null)
			{
				return orderArgs.Order;
			}
			TableItemArgs itemArgs = args as TableItemArgs;
			if (itemArgs != null && itemArgs.TableItem != null)
			{
				return itemArgs.TableItem.DataObject as Order;
			}
			return null;
		}

		/// <summary>
		/// The cache of a request: the given one, the only active one, or the one the user picks
		/// </summary>
		internal BaseDataCache SelectCache(IDataCacheAccessControl cp, BaseDataCache cache)
		{
			if (cache != null)
			{
				return cache;
			}
			BaseDataCache[] caches = cp.ActiveCaches;
			if (caches == null || caches.Length == 0)
			{
				return null;
			}
			if (caches.Length == 1)
			{
				return caches[0];
			}
			VendorSelectForm form = new VendorSelectForm(cp);
			if (form.ShowDialog() != DialogResult.OK || form.SelectedVendor == null)
			{
				return null;
			}
			foreach (BaseDataCache item in caches)
			{
				if (item.VendorName == form.SelectedVendor)
				{
					return item;
				}
			}
			return null;
		}
	}
}
