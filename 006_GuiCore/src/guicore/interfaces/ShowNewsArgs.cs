/*
 * Wraps a list of news items for opening the news window. The list is held by reference and the
 * base parameter is null.
 */
using System.Collections.Generic;
using core.data;
using interfaces;

namespace guicore.interfaces
{
	/// <summary>
	/// Открытие окна со списком новостей
	/// </summary>
	public class ShowNewsArgs : ParamEventArgs
	{
		private List<News> newsList;
		public List<News> NewsList
		{
			get { return newsList; }
		}

		public ShowNewsArgs(List<News> newsList) : base(null)
		{
			this.newsList = newsList;
		}
	}
}
