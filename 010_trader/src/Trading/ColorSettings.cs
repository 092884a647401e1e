/*
 * Defines a cloneable set of twelve colors for settings storage, and part of a data-view row item
 * that wraps one core event. EventItem hands its event, instrument and account to the base item
 * class. Its InitHandlers maps columns 0 to 8 to per-column value getters, and
 * InitGroupingHandlers maps grouping captions to key getters, both for the base class to call.
 */
namespace Trading
{
	using System;
	using System.Drawing;

	using utils;
	using utils.settings;

	using controls.settings;

	#region Настройки для документировкового вида
	[SettingsAttribute("dvcs", typeof(ColorSettings))]
	[TabPage("setc001", "setc002"), ClassConverter("dvcs", typeof(ColorSettings))]
	class ColorSettings : ICloneable
	{
		/// <summary>
		/// Six box colors start with fixed defaults, and the six container, tab and line colors
		/// start at default(Color).
		/// </summary>
		private Color mBoxSelectedColorText = Color.LightBlue;
		private Color mBoxSelectedColor = Color.LimeGreen;
		private Color mBoxColorText = Color.Black;
		private Color mBoxColor = Color.LawnGreen;
		private Color mBoxClosedColorText = Color.Black;
		private Color mBoxClosedColor = Color.Red;
		private Color mContainerColor;
		private Color mContainerColorText;
		private Color mTabBoxColor;
		private Color mTabBoxColorText;
		private Color mLineBoxColor;
		private Color mLineBoxColorText;

		#region ФУНКЦИИ @@

		/// <summary>
		/// Конструктор
		/// </summary>
		public ColorSettings()
		{
		}

		/// <summary>
		/// Клонирование
		/// </summary>
		/// <returns>Объект</returns>
		public Object Clone()
		{
			// A new instance starts with the field defaults, so every field is copied explicitly.
			// Because Color is a struct, the clone shares no color state with the source.
			ColorSettings clone = new ColorSettings();
			clone.mBoxSelectedColorText = mBoxSelectedColorText;
			clone.mBoxSelectedColor = mBoxSelectedColor;
			clone.mBoxColor = mBoxColor;
			clone.mBoxColorText = mBoxColorText;
			clone.mBoxClosedColor = mBoxClosedColor;
			clone.mBoxClosedColorText = mBoxClosedColorText;
			// The container, tab and line colors are copied too, so a clone keeps values that
			// differ from their defaults.
			clone.mContainerColorText = mContainerColorText;
			clone.mContainerColor = mContainerColor;
			clone.mTabBoxColor = mTabBoxColor;
			clone.mTabBoxColorText = mTabBoxColorText;
			clone.mLineBoxColor = mLineBoxColor;
			clone.mLineBoxColorText = mLineBoxColorText;
			return clone;
		}
		#endregion ФУНКЦИИ

	}
	#endregion

	internal partial class EventItem : guicore.dataview.BaseItem
	{
		/// <summary>
		/// The wrapped event; DataObject, Instrument and Account read through it.
		/// </summary>
		private core.data.Event mEvent;
		/// <summary>
		/// Static, so every EventItem returns the same descriptor instance.
		/// </summary>
		private static PortfolioTableDescriptor mDescriptor = new PortfolioTableDescriptor();
		//
		/// <summary>
		/// Описание позиции
		/// </summary>
		public override guicore.controls.element.ITableItemDescriptor TableItemDescriptor
		{
			get { return mDescriptor; }
		}
		/// <summary>
		/// Объект аналогичный описанию
		/// </summary>
		public override object DataObject
		{
			get { return mEvent; }
		}
		/// <summary>
		/// Инструмент события
		/// </summary>
		public override core.data.Instrument Instrument
		{
			// This reads through mEvent, so it depends on the constructor having stored the event.
			get { return mEvent.Instrument; }
		}
		/// <summary>
		/// Счет события
		/// </summary>
		public override core.data.Account Account
		{
			get { return mEvent.Account; }
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="eventMessage">Объект</param>
		public EventItem(core.data.Event eventMessage, interfaces.IDataCacheAccessControl controlPoint)
			: base(controlPoint, eventMessage.DataCache)
		{
			// The base constructor has already read eventMessage.DataCache, so a null event throws
			// before this assignment.
			mEvent = eventMessage;
			// UpdateItem runs only after mEvent is set, so anything it reads sees the event.
			UpdateItem(true);
		}

		/// <summary>
		/// Инициализация обработчиков получения значений ячеек
		/// </summary>
		protected override void InitHandlers()
		{
			// Each number is the column index whose cell value the paired getter supplies; there
			// are nine columns, 0 to 8.
			SetGetValueMethod(0, OnGetValueARDated);
			SetGetValueMethod(1, OnGetValueARTitle);
			SetGetValueMethod(2, OnGetValueARText);
			SetGetValueMethod(3, OnGetValueARInstrument);
			SetGetValueMethod(4, OnGetValueARAccount);
			SetGetValueMethod(5, OnGetValueARType);
			SetGetValueMethod(6, OnGetValueARCode);
			SetGetValueMethod(7, OnGetValueARButton);
			SetGetValueMethod(8, OnGetValueARComment);
		}
		/// <summary>
		/// Инициализация обработчиков получения значений для группировки
		/// </summary>
		protected override void InitGroupingHandlers()
		{
			// Grouping keys are looked up by the localized caption string, not by column index.
			SetGetGroupingKeyMethod(StringTable.GetText252(), OnGetAdditionalGroupByAccount);
			SetGetGroupingKeyMethod(StringTable.GetText253(), OnGetAdditionalGroupByInstrument);
			SetGetGroupingKeyMethod(StringTable.GetText254(), OnGetAdditionalGroupByCode);
			SetGetGroupingKeyMethod(StringTable.GetText255(), OnGetAdditionalReplyGroupByType);
			SetGetGroupingKeyMethod(StringTable.GetText256(), OnGetAdditionalReplyGroupByAddDate);
		}
	}
}
