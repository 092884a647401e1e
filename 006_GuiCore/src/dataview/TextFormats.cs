using System.Drawing;

using guicore.controls.element;

using core;
namespace App.Layout
{
	/// <summary>
	/// Форматы вывода значений в ячейках таблиц
	/// </summary>
	internal class TextFormats
	{
		/// <summary>
		/// Формат для вывода числа - выравнивание по центру
		/// </summary>
		private static System.Drawing.StringFormat FormatNumber;
		/// <summary>
		/// Формат для вывода строки - выравнивание по левой стороне
		/// </summary>
		private static System.Drawing.StringFormat FormatString;
		/// <summary>
		/// Формат для локализованного вывода числа - выравнивание по правой стороне
		/// </summary>
		private static System.Drawing.StringFormat FormatNumberFar;
	
		/// <summary>
		/// Статический конструктор - инициализация всех переменных
		/// </summary>
		static TextFormats()
		{
			FormatString = new StringFormat();
			FormatString.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatString.Alignment = StringAlignment.Near;
			FormatString.LineAlignment = StringAlignment.Center;
			
			FormatNumber = new System.Drawing.StringFormat();
			FormatNumber.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatNumber.Alignment = System.Drawing.StringAlignment.Center;
			FormatNumber.LineAlignment = System.Drawing.StringAlignment.Center;
		
			FormatNumberFar = new System.Drawing.StringFormat();
			FormatNumberFar.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
			FormatNumberFar.Alignment = System.Drawing.StringAlignment.Far;
			FormatNumberFar.LineAlignment = System.Drawing.StringAlignment.Center;
		}
	}
}
