using System;
using System.Collections.Generic;
using core.data;
using guicore.controls.element;
using interfaces;
using core;
using utils.resources;
using App.Forms;

namespace guicore.dataview
{
	#region Item
	/// <summary>
	/// Представляет один элемент таблицы
	/// </summary>
	public abstract class BaseItem : ITableItem, IDisposable
	{
		private IDataCacheAccessControl controlPoint;
		private BaseDataCache dataCache;
		private SessionSettings settings;

		public IDataCacheAccessControl ControlPoint
		{
			get { return controlPoint; }
		}

		public BaseDataCache DataCache
		{
			get { return dataCache; }
			protected set { dataCache = value; }
		}

		public SessionSettings SessionSettings
		{
			get { return settings; }
		}

		/// <summary>
		/// Дескриптор таблицы
		/// </summary>
		public virtual ITableItemDescriptor TableItemDescriptor
		{
			get { return null; }
		}

		/// <summary>
		/// Возвращает счет если он предусмотрен
		/// </summary>
		public virtual Account Account
		{
			get { return null; }
		}


		/// <summary>
		/// Возвращает инструмент
		/// </summary>
		public virtual Instrument Instrument
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Возвращает объект, представленный данной строкой
		/// </summary>
		public virtual object DataObject
		{
			get { return null; }
		}

		/// <summary>
		/// Object tag
		/// </summary>
		public virtual object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Handlers are keyed by column index. UpdateItem calls every index from 0 to ColumnCount-1
		/// on a full update, so a subclass must register all of them or KeyNotFoundException is
		/// thrown.
		/// </summary>
		private Dictionary<int, GetValueDelegate> getValueHandlers = new Dictionary<int, GetValueDelegate>();
		private List<IItemListener> listeners = new List<IItemListener>();

		private object tag;
		/// <summary>
		/// These arrays are created on the first UpdateItem, sized to ColumnCount. They are only
		/// read and written under lock(this).
		/// </summary>
		private object[] currentValues;
		private object[] previousValues;
		private string[] formattedValues;
		private bool[] valueUpdated;
		private bool[] updatableValues;

		private bool visible = true;

		public BaseItem(IDataCacheAccessControl controlPoint, BaseDataCache dataCache)
		{
			this.controlPoint = controlPoint;
			settings = controlPoint.Settings;
			this.dataCache = dataCache;

			// The virtual members below run before the derived constructor body. Derived field
			// initializers have already run, but fields the derived constructor assigns are still
			// at their defaults during the first UpdateItem.
			TableItemDescriptor.ControlPoint = controlPoint;

			//Определям метод, который будет возвращать значения для свойтсв, задаваемый паттерном 'абстрактная "фабрика"'
			InitHandlers();
			InitGroupingHandlers();
			// Partial updates index this array up to ColumnCount-1, so the descriptor must supply
			// at least that many flags.
			updatableValues = TableItemDescriptor.IsUpdatable;

			UpdateItem(true);
		}

		/// <summary>
		/// Количество столбцов дескриптора элемента
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return TableItemDescriptor.Columns.Count;
			}
		}

		/// <summary>
		/// Сопоставляет конкретному столбцу метод, возвращающий его значение в соответствующем типе
		/// </summary>
		/// <param name="index">Индекс столбца</param>
		/// <param name="getValueMethod">Метод, возвращающий значение свойства в соответствующем типе</param>
		protected void SetGetValueMethod(int index, GetValueDelegate getValueMethod)
		{
			// Assigning through the indexer replaces any handler already registered for the index.
			getValueHandlers[index] = getValueMethod;
		}

		/// <summary>
		/// Задает методы, возвращающие значения столбцов
		/// </summary>
		protected virtual void InitHandlers()
		{
		}

		/// <summary>
		/// Возвращает ранее сохраненное значение
		/// </summary>
		/// <param name="index">Индекс ранее сохраненного значения</param>
		/// <returns>ранее сохраненное значение</returns>
		protected virtual object GetPreviousValue(int index)
		{
			lock (this)
			{
				return previousValues[index];
			}
		}

		/// <summary>
		/// Значение данного столбца item'а
		/// </summary>
		/// <param name="index">Индекс столбца Item'а</param>
		/// <returns>Значение</returns>
		public virtual object GetValue(int index)
		{
			lock (this)
			{
				return currentValues[index];
			}
		}

		public virtual void SetValue(string bufferKey, object value)
		{
			lock (this)
			{
				// The name maps to a column slot. The value is stored raw: no formatted text is
				// produced and the column is not flagged as updated.
				currentValues[TableItemDescriptor.ItemIndexByName(bufferKey)] = value;
			}
		}

		/// <summary>
		/// Форматированное значение данного столбца item'а
		/// </summary>
		/// <param name="index">Индекс столбца Item'а</param>
		/// <returns>Форматированное значение</returns>
		public virtual string GetFormattedValue(int index)
		{
			lock (this)
			{
				return formattedValues[index];
			}
		}

		/// <summary>
		/// Вернуть содержится ли в параметре значение свойства свежим (после последнего вызова GetValue)
		/// </summary>
		/// <param name="index">индекс столбца</param>
		/// <returns>истина-если параметр обновлен</returns>
		public virtual bool IsUpdated(int index)
		{
			lock (this)
			{
				// Read-and-clear: each true flag is reported once, then reset until the next
				// UpdateItem sets it again.
				bool result = valueUpdated[index];

				if (result)
				{
					valueUpdated[index] = false;
				}

				return result;
			}
		}

		/// <summary>
		/// Обновить значение
		/// </summary>
		/// <param name="fullUpdate">обновить всю строку целиком или только обновляемые значения</param>
		public virtual void UpdateItem(bool fullUpdate)
		{
			lock (this)
			{
				//Определяем количество столбцов
				int columnCount = ColumnCount;

				//В первый раз создаем место под хранение параметров
				if (currentValues == null)
				{
					currentValues = new object[columnCount];
					previousValues = new object[columnCount];
					formattedValues = new string[columnCount];
					valueUpdated = new bool[columnCount];
				}

				//Обновляем предыдущие значения
				currentValues.CopyTo(previousValues, 0);

				//Вызываем методы, обновляющие текущие значения
				if (fullUpdate)
				{
					//В случае полного обновления обращаемся ко всем
					for (int i = 0; i < columnCount; i++)
					{
						// Each handler receives the whole arrays and writes its own column's slot
						// in both.
						getValueHandlers[i](currentValues, formattedValues);
						valueUpdated[i] = true;
					}
				}
				else
				{
					///Обновляем только значения, отмеченные как обновляемые
					for (int i = 0; i < columnCount; i++)
					{
						if (updatableValues[i])
						{
							getValueHandlers[i](currentValues, formattedValues);
							valueUpdated[i] = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// A listener already present is not added a second time.
		/// </summary>
		public virtual void addItemListener(IItemListener listener)
		{
			if (!listeners.Contains(listener))
			{
				listeners.Add(listener);
			}
		}

		public virtual void removeItemListener(IItemListener listener)
		{
			if (listeners.Contains(listener))
			{
				listeners.Remove(listener);
			}
		}

		public virtual void Update(object sender, EventArgs e)
		{
			UpdateItem(false);

			// Listeners are notified after the values are refreshed and outside the lock.
			for (int i = 0; i < listeners.Count; i++)
			{
				listeners[i].UpdateItem(this);
			}
		}

		public virtual void UpdateWholeItem(object sender, EventArgs e)
		{
			UpdateItem(true);

			for (int i = 0; i < listeners.Count; i++)
			{
				listeners[i].UpdateWholeItem(this);
			}
		}

		public virtual bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		#region ICompare membersinterface

		#region IItemDescriptor Members

		public virtual ViewFormatOptions Difference(int column)
		{
			return ViewFormatOptions.ValueSimple;
		}

		#endregion

		#endregion

		#region Grouping

		/// <summary>
		/// getGroupingKeyHandlers
		/// </summary>
		private Dictionary<string, GetGroupDelegate> getGroupingKeyHandlers = new Dictionary<string, GetGroupDelegate>();

		/// <summary>
		/// Сопоставляет ключу группировки метод, возвращающий значение группы
		/// </summary>
		/// <param name="key"></param>
		/// <param name="handler"></param>
		protected void SetGetGroupingKeyMethod(string key, GetGroupDelegate handler)
		{
			// Dictionary.Add throws ArgumentException on a duplicate key, unlike
			// SetGetValueMethod, which overwrites.
			getGroupingKeyHandlers.Add(key, handler);
		}

		/// <summary>
		/// InitGroupingHandlers
		/// </summary>
		protected virtual void InitGroupingHandlers()
		{
		}

		public string GetGroupingKey(string groupKey)
		{
			// Registered handlers take precedence over the built-in vendor-name key. Any other key
			// returns null.
			if (getGroupingKeyHandlers.ContainsKey(groupKey))
			{
				return getGroupingKeyHandlers[groupKey]();
			}
			else
				if (groupKey == StringTable.LoadText250())
				{
					return DataCache.VendorName;
				}
			return null;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Dispose the item
		/// </summary>
		public virtual void Dispose()
		{
			// Only the listeners are dropped here. Subclasses detach their own event
			// subscriptions.
			listeners.Clear();
		}

		#endregion
	}
	#endregion
}
