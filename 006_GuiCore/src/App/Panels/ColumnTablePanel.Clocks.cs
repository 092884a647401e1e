using System;
using System.Collections.Generic;
using System.Windows.Forms;

using core;
using core.data;
using guicore.controls.element;
using interfaces;

namespace App.Panels
{
	/// <summary>
	/// The local clocks: one row per time zone of the system (country, time), grouped by UTC offset, the time updated every second
	/// </summary>
	internal partial class ColumnTablePanel
	{
		private Timer FClockTimer;

		/// <summary>
		/// A row of the table: the time zone item, with a plain cell per column
		/// </summary>
		private void FLayoutTable_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			TimeZoneClockItem item = e.DataObject as TimeZoneClockItem;
			if (item == null)
			{
				TimeZoneInfo zone = e.DataObject as TimeZoneInfo;
				if (zone == null)
				{
					return;
				}
				item = new TimeZoneClockItem(zone, ControlPoint);
			}
			LayoutRow row = new LayoutRow(item, ControlPoint);
			LayoutColumnCollection columns = FLayoutTable.Columns;
			for (int index = 0; index < columns.Count; index++)
			{
				row.Add(new LayoutCell(item, columns[index].TableItemIndex));
			}
			e.VisualObject = row;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (FLayoutTable != null && FLayoutTable.Rows.Count == 0)
			{
				List<object> zones = new List<object>();
				foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
				{
					zones.Add(zone);
				}
				FLayoutTable.AddItemList(zones);
			}
			if (FClockTimer == null)
			{
				FClockTimer = new Timer();
				FClockTimer.Interval = 1000;
				FClockTimer.Tick += new EventHandler(FClockTimer_Tick);
				FClockTimer.Start();
			}
		}

		private void FClockTimer_Tick(object sender, EventArgs e)
		{
			if (FLayoutTable != null && !FLayoutTable.IsDisposed)
			{
				FLayoutTable.UpdateAllItems();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (FClockTimer != null)
			{
				FClockTimer.Stop();
				FClockTimer.Dispose();
				FClockTimer = null;
			}
			base.OnFormClosed(e);
		}
	}

	/// <summary>
	/// A time zone as a table item: 0 = its name, 1 = the time there now; grouped ("GroupType") by its UTC offset
	/// </summary>
	internal class TimeZoneClockItem : ITableItem
	{
		private readonly TimeZoneInfo FZone;
		private readonly IDataCacheAccessControl FControlPoint;
		private readonly List<IItemListener> FListeners = new List<IItemListener>();
		private string FTime = "";
		private bool FTimeUpdated = true;
		private bool FVisible = true;
		private object FTag;

		internal TimeZoneClockItem(TimeZoneInfo zone, IDataCacheAccessControl controlPoint)
		{
			FZone = zone;
			FControlPoint = controlPoint;
			UpdateItem(true);
		}

		public TimeZoneInfo Zone
		{
			get { return FZone; }
		}

		public IDataCacheAccessControl ControlPoint
		{
			get { return FControlPoint; }
		}

		public void addItemListener(IItemListener listener)
		{
			FListeners.Add(listener);
		}

		public void removeItemListener(IItemListener listener)
		{
			FListeners.Remove(listener);
		}

		public object GetValue(int index)
		{
			if (index == 0)
			{
				return FZone.DisplayName;
			}
			if (index == 1)
			{
				return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, FZone);
			}
			return null;
		}

		public void SetValue(string bufferKey, object value)
		{
		}

		public string GetFormattedValue(int index)
		{
			if (index == 0)
			{
				return FZone.DisplayName;
			}
			if (index == 1)
			{
				return FTime;
			}
			return "";
		}

		public string GetGroupingKey(string groupKey)
		{
			TimeSpan offset = FZone.BaseUtcOffset;
			return "UTC" + (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString(@"hh\:mm");
		}

		public bool IsUpdated(int index)
		{
			return index == 1 && FTimeUpdated;
		}

		public void UpdateItem(bool fullUpdate)
		{
			string time = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, FZone).ToString("HH:mm:ss");
			FTimeUpdated = time != FTime;
			FTime = time;
		}

		public ITableItemDescriptor TableItemDescriptor
		{
			get { return null; }
		}

		public SessionSettings SessionSettings
		{
			get { return FControlPoint != null ? FControlPoint.Settings : null; }
		}

		public BaseDataCache DataCache
		{
			get { return null; }
		}

		public Account Account
		{
			get { return null; }
		}

		public Instrument Instrument
		{
			get { return null; }
		}

		public object DataObject
		{
			get { return FZone; }
		}

		public int ColumnCount
		{
			get { return 2; }
		}

		public bool Visible
		{
			get { return FVisible; }
			set { FVisible = value; }
		}

		public ViewFormatOptions Difference(int column)
		{
			return ViewFormatOptions.None;
		}

		public object Tag
		{
			get { return FTag; }
			set { FTag = value; }
		}

		public void Dispose()
		{
			FListeners.Clear();
		}

		public override string ToString()
		{
			return FZone.DisplayName;
		}
	}
}
