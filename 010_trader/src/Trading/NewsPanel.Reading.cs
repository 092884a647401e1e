using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using guicore.controls.element;

using core.data;
using interfaces;
using utils.resources;

namespace Trading
{
	//The News Panel: arriving news and reading an item
	internal partial class NewsPanel
	{
		private delegate void NewsHandler(News news);

		private void OnNewsAdd(BaseDataCache sender, News news)
		{
			if (LayoutPanel != null)
				LayoutPanel.AddItem(news);
		}

		private void OnNewsDoubleClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell != null && e.Cell.TableItem != null)
				ReadNews(e.Cell.TableItem.DataObject as News);
		}

		private void OnMenuItemClick(object sender, EventArgs e)
		{
			string tag = ((ToolStripItem)sender).Tag as string;
			List<ITableItem> selectedItems = SelectedItems;
			if (selectedItems == null || selectedItems.Count == 0)
				return;
			if (tag == StringTable.GetText160())
			{
				ReadNews(selectedItems[0].DataObject as News);
			}
			else if (tag == StringTable.GetText146())
			{
				List<object> newsList = new List<object>();
				foreach (ITableItem item in selectedItems)
					newsList.Add(item.DataObject);
				LayoutPanel.RemoveItemList(newsList);
			}
		}

		/// <summary>
		/// Shows the content of a news item; asks the server for it first when the item has none yet
		/// </summary>
		private void ReadNews(News news)
		{
			if (news == null)
				return;
			if (string.IsNullOrEmpty(news.Content) && string.IsNullOrEmpty(news.Link))
			{
				news.GetContent(new EventHandler(OnNewsContent));
				return;
			}
			ShowNews(news);
		}

		private void OnNewsContent(object sender, EventArgs e)
		{
			News news = sender as News;
			ResponseEventArgs response = e as ResponseEventArgs;
			if (news != null && response != null && response.Code == 0 && !IsDisposed)
				BeginInvoke(new NewsHandler(ShowNews), new object[] { news });
		}

		private void ShowNews(News news)
		{
			string link = news.Link;
			if (!string.IsNullOrEmpty(link))
			{
				if (ControlPoint.Settings.UseExternalBrowser)
				{
					Process.Start(link);
				}
				else
				{
					WebBrowserPanel browser = new WebBrowserPanel(ControlPoint, true);
					ColumnSettingsMap.ShowPanel(browser, WorkSpace);
					browser.Navigate(link);
				}
				return;
			}
			WorkSpace.ShowMessage(news.Content, news.Caption, MessageBoxIcon.Information);
		}
	}
}
