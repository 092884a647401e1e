using System.Text;
using Crownwood.DotNetMagic.Controls;

using core;
using core.connection;

using interfaces;
using utils;
using utils.resources;

namespace App.Layout
{
	/// <summary>
	/// Класс, прорисовывающий значения пришедих и ушедших сообщений
	/// </summary>
	internal class ConnectionStatusPanel2 : StatusPanel, ITickable, ILocalizable
	{
		private ConnectionList FConnectionList;
		private string FMsgInText = "";
		private string FMsgOutText = "";

		internal ConnectionStatusPanel2(ConnectionList list)
		{
			FConnectionList = list;
		}

		/// <summary>
		/// Переопределенная функция, вызывающаяние при каждом тике
		/// </summary>
		public void Tick()
		{
			// Both prefixes are empty until Localize runs, so early ticks show only the counts,
			// e.g. "12 / 7" for 12 in and 7 out.
			this.Text = FMsgInText + FConnectionList.MsgIn + " / " + FMsgOutText + FConnectionList.MsgOut;
		}
		
		/// <summary>
		/// Локализация объекта
		/// </summary>
		/// <param name="locale"></param>
		public void Localize(string locale)
		{
			// Tick reads these fields on every call, so a later Localize takes effect on the next
			// tick.
			FMsgInText = ResourceConverter.GetString("TitleRateStatusPanelMsgIn");
			FMsgOutText = ResourceConverter.GetString("TitleRateStatusPanelMsgOut");
		}
	}
}
