namespace guicore.controls.element
{
	/// <summary>
	/// Внутренние константы, указывающие на то, какие кнопки нужно отображать
	/// </summary>
	public class TitleButtons
	{
		/// <summary>
		/// Константы, используемые в обобщенных функциях для сопоставления с кнопкой одной из режимов
		/// </summary>
		public const int NoButton = 0x00;
		/// <summary>
		/// Each flag is a single bit, so sets combine with |. Using + gives the same result only
		/// while bits do not overlap: Standard is 0x07, FullModes 0x38, HalfModes 0x18.
		/// </summary>
		public const int Close = 0x01;
		public const int Minimize = 0x02;
		public const int Maximize = 0x04;
		public const int Detached = 0x08;
		public const int Mdi = 0x10;
		public const int Float = 0x20;
		public const int Link = 0x40;
		public const int RenameEnabled = 0x80;
		/// <summary>
		/// Icon lies outside both AppPanel 0x3F (Close through Float) and HalfModePanel 0x1F (Close
		/// through Mdi).
		/// </summary>
		public const int Icon = 0x100;
	
		/// <summary>
		/// Стандартный набор
		/// </summary>
		public const int Standard = Close + Minimize + Maximize;
		/// <summary>
		/// Полный режим (группа константсов Mdi, Float и Detached)
		/// </summary>
		public const int FullModes = Mdi + Float + Detached;
		/// <summary>
		/// Режим, указывающий на вывод заголовка для компонент, указывающих на окна приложения
		/// </summary>
		public const int AppPanel = 0x3F;
		/// <summary>
		/// Режим, указыващий для окна приложения
		/// </summary>
		public const int HalfModePanel = 0x1F;
		/// <summary>
		/// Другая группа констнант, указывающих режимы вывода окна
		/// </summary>
		public const int HalfModes = Mdi + Detached;
		/// <summary>
		/// Dialog shows only the Close button.
		/// </summary>
		public const int Dialog = Close;
		/// <summary>
		/// Указывает на то, что содержимое заголовка помодаль статически создаваемых диалогов
		/// </summary>
		public const int FixedMode = 0;
	}
}
