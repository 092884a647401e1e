using System;
using core.data;
using core;
using interfaces;
using interfaces.settings;
using utils.resources;

namespace App.Converters
{
	abstract partial class SettingsBase
	{
		/// <summary>
		/// The alert settings the action belongs to (the field aOwner, read as ActionOwner by the copies and the converters).
		/// </summary>
		internal IBaseDataCacheSource ActionOwner
		{
			get
			{
				return aOwner;
			}
			set
			{
				aOwner = value;
			}
		}

		/// <summary>
		/// The instrument of the owner's source series: prices and offsets of the action are rounded by it.
		/// </summary>
		internal object ObjInstrument
		{
			get
			{
				SingleSettings owner = aOwner as SingleSettings;
				SeriesObject series = owner != null ? owner.getDataProviderName() : null;
				if (series != null && series.DataProvider != null)
				{
					return series.DataProvider.Instrument;
				}
				return null;
			}
		}

		/// <summary>
		/// Makes the alert settings the owner of its actions (the owner is not saved with them).
		/// </summary>
		internal static void SetOwner(ICloneable[] actions, IBaseDataCacheSource owner)
		{
			if (actions != null)
			{
				foreach (ICloneable action in actions)
				{
					SettingsBase settings = action as SettingsBase;
					if (settings != null)
					{
						settings.aOwner = owner;
					}
				}
			}
		}

		/// <summary>
		/// Does the action's work when its alert fires.
		/// </summary>
		/// <param name="workSpace">The main window.</param>
		/// <param name="controlPoint">The program's access point to the connections.</param>
		/// <param name="instrument">The instrument of the alert's series.</param>
		/// <param name="message">The alert's text.</param>
		internal abstract void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message);

		/// <summary>
		/// The instrument an order action trades: the one named, else the alert's.
		/// </summary>
		protected static Instrument GetOrderInstrument(IDataCacheAccessControl controlPoint, Instrument instrument, string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return instrument;
			}
			Instrument named = controlPoint.GetInstrument(name);
			if (named == null)
			{
				throw new Exception(string.Format(ResourceConverter.GetString(StringTable.TextAt820Len28()), name));
			}
			return named;
		}

		/// <summary>
		/// The account an order action trades on: the one named, else the main account of the instrument's connection.
		/// </summary>
		protected static Account GetOrderAccount(Instrument instrument, string number)
		{
			if (string.IsNullOrEmpty(number))
			{
				return instrument.DataCache.MainAccount;
			}
			Account account = instrument.DataCache.GetAccount(number);
			if (account == null)
			{
				throw new Exception(string.Format(ResourceConverter.GetString(StringTable.TextAt820Len28()), number));
			}
			return account;
		}

		/// <summary>
		/// A trading request the server refused fails the action with the server's answer.
		/// </summary>
		protected static void CheckResponse(ResponseEventArgs response)
		{
			if (response != null && response.Code != 0)
			{
				throw new Exception(string.Format(StringTable.TextAt316Len16(), response.Response, response.Code));
			}
		}
	}
}
