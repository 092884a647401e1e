/*
 * Represents one table row bound to a data object, along with its account, instrument, data cache
 * and session settings. Cells are read by column index, either raw or formatted, and each column
 * has its own update flag. SetValue addresses a buffer by string key instead. Registered
 * IItemListener objects receive its change callbacks.
 */
using System;
using core;
using core.data;
using interfaces;
using Crownwood.DotNetMagic.Controls;
using utils;

namespace guicore.controls.element
{
	public interface ITableItem : IDisposable
	{
		IDataCacheAccessControl ControlPoint
		{
			get;
		}

		#region oper

		void addItemListener(IItemListener listener);

		void removeItemListener(IItemListener listener);

		object GetValue(
			int index
			);

		void SetValue(
			string bufferKey,
			object value
			);

		String GetFormattedValue(
			int index
			);

		String GetGroupingKey(
			string groupKey
			);

		bool IsUpdated(
			int index
			);

		void UpdateItem(
			bool fullUpdate
			);

		#endregion

		#region Proprs

		ITableItemDescriptor TableItemDescriptor
		{
			get;
		}

		SessionSettings SessionSettings
		{
			get;
		}

		BaseDataCache DataCache
		{
			get;
		}

		Account Account
		{
			get;
		}

		Instrument Instrument
		{
			get;
		}

		object DataObject
		{
			get;
		}

		int ColumnCount
		{
			get;
		}

		bool Visible
		{
			get;
			set;
		}

		ViewFormatOptions Difference(int column);

		object Tag
		{
			get;
			set;
		}

		#endregion
	}
}
