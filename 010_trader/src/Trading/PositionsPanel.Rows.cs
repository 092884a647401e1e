using System;
using System.Collections.Generic;
using core.data;
using guicore.controls.element;

namespace Trading
{
	/// <summary>
	/// Строки панели по счетам: балансы или экспозиции по выбранным счетам и позициям
	/// </summary>
	partial class PositionsPanel
	{
		/// <summary>
		/// Отбор по счетам (null - все счета)
		/// </summary>
		/// <param name="accounts">Счета</param>
		private void UpdateRows(List<Account> accounts)
		{
			accountArray.Clear();
			if (accounts != null)
			{
				foreach (Account account in accounts)
				{
					accountArray[account.AcctNumber] = new List<string>();
				}
			}
		}

		/// <summary>
		/// Отбор по позициям (null - все позиции)
		/// </summary>
		/// <param name="positions">Позиции</param>
		private void UpdateRows(List<Position> positions)
		{
			dictionaryRelation.Clear();
			if (positions != null)
			{
				foreach (Position position in positions)
				{
					string account = position.Account != null ? position.Account.AcctNumber : "";
					List<string> ids;
					if (!dictionaryRelation.TryGetValue(account, out ids))
					{
						dictionaryRelation[account] = ids = new List<string>();
					}
					ids.Add(position.OrderNumber);
				}
			}
		}

		/// <summary>
		/// Пересоздание строк кэша по текущему отбору
		/// </summary>
		/// <param name="dataCache">Кэш</param>
		private void UpdateRows(BaseDataCache dataCache)
		{
			if (LayoutPanel == null || !dataCache.Loaded)
			{
				return;
			}
			List<string> posIds = null;
			foreach (List<string> ids in dictionaryRelation.Values)
			{
				if (posIds == null)
				{
					posIds = new List<string>();
				}
				posIds.AddRange(ids);
			}
			List<string> accIds = accountArray.Count > 0 ? new List<string>(accountArray.Keys) : null;
			List<object> rows = (this is ExpositionPanel) ? dataCache.GetExpositions(posIds, accIds) : dataCache.GetBalances(posIds, accIds);
			LayoutPanel.RemoveItemList(dataCache);
			LayoutPanel.AddItemList(rows);
		}

		/// <summary>
		/// Позиция закрыта - пересчет строк ее кэша
		/// </summary>
		private void UpdateRows(BaseDataCache sender, Position position)
		{
			lock (this)
			{
				UpdateRows(sender);
			}
		}

		/// <summary>
		/// Позиция открыта - пересчет строк ее кэша
		/// </summary>
		private void AddPositionRow(BaseDataCache sender, Position position)
		{
			lock (this)
			{
				UpdateRows(sender);
			}
		}

		/// <summary>
		/// Отображение строк всех загруженных кэшей
		/// </summary>
		private void RefreshView()
		{
			foreach (BaseDataCache dataCache in ControlPoint.DataCaches)
			{
				UpdateRows(dataCache);
			}
		}
	}
}
