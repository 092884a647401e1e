namespace Trading
{
	using System;
	using System.Text;

	using core.data;
	using core.utils;

	internal partial class EventItem
	{
		internal static guicore.controls.element.ITableItemDescriptor Descriptor
		{
			get { return mDescriptor; }
		}
		private DateTime LocalTime
		{
			get { return Helper.GetLocalTime(mEvent.DateTime, Helper.GetTimeZone(mEvent.DataCache)); }
		}

		/// <summary>0: счет</summary>
		private void OnGetValueARDated(object[] values, string[] fValues)
		{
			values[0] = mEvent != null ? mEvent.Account : null;
			fValues[0] = values[0] != null ? values[0].ToString() : "";
		}
		/// <summary>1: номер события (отчета)</summary>
		private void OnGetValueARTitle(object[] values, string[] fValues)
		{
			values[1] = mEvent != null && mEvent.Report != null ? mEvent.Report.ReportId.ToString() : "";
			fValues[1] = (string)values[1];
		}
		/// <summary>2: инструмент</summary>
		private void OnGetValueARText(object[] values, string[] fValues)
		{
			values[2] = mEvent != null ? mEvent.Instrument : null;
			fValues[2] = values[2] != null ? values[2].ToString() : "";
		}
		/// <summary>3: объем в лотах</summary>
		private void OnGetValueARInstrument(object[] values, string[] fValues)
		{
			values[3] = mEvent != null ? mEvent.Amount : 0.0;
			fValues[3] = mEvent != null && mEvent.Amount != 0 ? mEvent.Amount.ToString() : "";
		}
		/// <summary>4: объем в единицах</summary>
		private void OnGetValueARAccount(object[] values, string[] fValues)
		{
			string units = "";
			if (mEvent != null && mEvent.Instrument != null && mEvent.Amount != 0)
			{
				units = (mEvent.Amount * mEvent.Instrument.LotSize).ToString();
			}
			values[4] = units;
			fValues[4] = units;
		}
		/// <summary>5: название события</summary>
		private void OnGetValueARType(object[] values, string[] fValues)
		{
			values[5] = mEvent != null ? (mEvent.Report != null ? mEvent.Report.Name : mEvent.Name) : "";
			fValues[5] = (string)values[5];
		}
		/// <summary>6: время</summary>
		private void OnGetValueARCode(object[] values, string[] fValues)
		{
			values[6] = mEvent != null ? LocalTime : DateTime.MinValue;
			fValues[6] = mEvent != null ? LocalTime.ToLongTimeString() : "";
		}
		/// <summary>7: дата</summary>
		private void OnGetValueARButton(object[] values, string[] fValues)
		{
			values[7] = mEvent != null ? LocalTime.Date : DateTime.MinValue;
			fValues[7] = mEvent != null ? LocalTime.ToShortDateString() : "";
		}
		/// <summary>8: поля отчета</summary>
		private void OnGetValueARComment(object[] values, string[] fValues)
		{
			StringBuilder text = new StringBuilder();
			if (mEvent != null && mEvent.Report != null)
			{
				foreach (string[] row in mEvent.Report.FormattedData)
				{
					if (row.Length > 1)
					{
						if (text.Length > 0)
							text.Append("; ");
						text.Append(row[0]).Append(StringTable.GetText339()).Append(row[1]);
					}
				}
			}
			values[8] = text.ToString();
			fValues[8] = (string)values[8];
		}
		private string OnGetAdditionalGroupByAccount()
		{
			return GetFormattedValue(0);
		}
		private string OnGetAdditionalGroupByInstrument()
		{
			return GetFormattedValue(2);
		}
		private string OnGetAdditionalGroupByCode()
		{
			return GetFormattedValue(1);
		}
		private string OnGetAdditionalReplyGroupByType()
		{
			return GetFormattedValue(5);
		}
		private string OnGetAdditionalReplyGroupByAddDate()
		{
			return GetFormattedValue(7);
		}
	}
}
