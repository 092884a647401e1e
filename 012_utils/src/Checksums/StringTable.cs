namespace Checksums
{
	/// <summary>
	/// Text table of the utils assembly (its encoded text was lost; the strings are written out).
	/// </summary>
	internal sealed class StringTable
	{
		// hexadecimal digits
		internal static string A0() { return "0"; }
		internal static string A1() { return "1"; }
		internal static string A2() { return "2"; }
		internal static string A3() { return "3"; }
		internal static string A4() { return "4"; }
		internal static string A5() { return "5"; }
		internal static string A6() { return "6"; }
		internal static string A7() { return "7"; }
		internal static string A8() { return "8"; }
		internal static string A9() { return "9"; }
		internal static string AA() { return "a"; }
		internal static string AB() { return "b"; }
		internal static string AC() { return "c"; }
		internal static string AD() { return "d"; }
		internal static string AE() { return "e"; }
		internal static string AF() { return "f"; }
		internal static string B0() { return "A"; }
		internal static string B1() { return "B"; }
		internal static string B2() { return "C"; }
		internal static string B3() { return "D"; }
		internal static string B4() { return "E"; }
		internal static string B5() { return "F"; }
		internal static string BA() { return "Bad hex format"; }

		// Services
		internal static string PARAMS_CONNECT_TO() { return "ConnectTo"; }

		// Excel: DDE names
		internal static string DATA_PROVIDER() { return "ExcelExporter"; }
		internal static string DATA_MODE() { return "Excel"; }
		internal static string FILE() { return "["; }
		internal static string APOSTROF() { return "]"; }
		internal static string COL_ROW_SEP() { return "R"; }
		internal static string ITEMS_SEP_NEW() { return "\r\n\0"; }
		internal static string DEFAULT_FILE_NAME() { return ""; }
		internal static string DEFAULT_SHEET_NAME() { return "Sheet1"; }
		internal static string RNG_SEP() { return ":"; }

		// Excel: automation members
		internal static string OPEN() { return "Open"; }
		internal static string ADD() { return "Add"; }
		internal static string NAME() { return "Name"; }
		internal static string WORKBOOKS() { return "Workbooks"; }
		internal static string WORKSHEETS() { return "Worksheets"; }
		internal static string ITEM() { return "Item"; }
		internal static string COUNT() { return "Count"; }
		internal static string VISIBLE() { return "Visible"; }
		internal static string VISIBLE2() { return "UserControl"; }
		internal static string DISPLAY_ALERTS() { return "DisplayAlerts"; }
		internal static string RANGE() { return "Range"; }
		internal static string BORDERS() { return "Borders"; }
		internal static string LINE_STYLE() { return "LineStyle"; }
		internal static string ENTIRE_ROW() { return "EntireRow"; }
		internal static string AUTO_FIT() { return "AutoFit"; }
		internal static string DEL() { return "Delete"; }
		internal static string INSERT() { return "Insert"; }
		internal static string FONT() { return "Font"; }
		internal static string BOLD() { return "Bold"; }
		internal static string ITALIC() { return "Italic"; }
		internal static string UNDERLINE() { return "Underline"; }
		internal static string COLOR() { return "Color"; }
		internal static string INTERIOR() { return "Interior"; }
		internal static string HORIZONTAL_ALIGN() { return "HorizontalAlignment"; }
		internal static string VERTICAL_ALIGN() { return "VerticalAlignment"; }
		internal static string WRAP_TEXT() { return "WrapText"; }
		internal static string SHRINK_TO_FIT() { return "ShrinkToFit"; }
		internal static string ADD_INDENT() { return "AddIndent"; }
		internal static string MERGE_CELLS() { return "MergeCells"; }
		internal static string ORIENTATION() { return "Orientation"; }
		internal static string SET_DEF_HEIGHT() { return "UseStandardHeight"; }
		internal static string COLUMN_AUTO_FIT() { return "Columns"; }
		internal static string COLUMN_WIDTH() { return "ColumnWidth"; }

		// settings (same names as XmlValueCoverterAttribute)
		internal static string ReadText007() { return "property"; }
		internal static string ReadText008() { return "DisplayKey"; }
		internal static string ReadNullMarker() { return "Value"; }
		internal static string ReadInvalidHeaderMessage() { return "Invalid record header"; }

		// net
		internal static string ReadAddressSeparator() { return "."; }
		internal static string ReadText022() { return "ReceiveStream"; }
		internal static string ReadText024() { return "127.0.0.1"; }

		// dde
		internal static string ReadKeySeparator() { return "|"; }
		internal static string ReadDisposeMessage() { return "DDEConnectController cannot be disposed"; }
	}
}
