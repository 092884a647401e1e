using System;
using System.Text;

namespace App.Forms
{
	/// <summary>
	/// The text of the string table. Its encrypted blob was lost; the ids, labels and formats are rebuilt from their call sites
	/// and laid out at the offsets and lengths the DecodeText methods read.
	/// </summary>
	internal sealed partial class StringTable
	{
		internal static readonly Encoding TextEncoding = Encoding.Unicode;

		internal static readonly byte[] Blob = BuildBlob(new object[]
		{
			156, "Cell",
			238, "|*.emf|",
			288, "(",
			290, ")",
			720, "EMF picture (*.emf)",
			876, "Second",
			920, "|*.tif|",
			954, "Ticks",
			1002, "Hours",
			1194, "Minute",
			1206, "TIFF image (*.tif)",
			1416, "|*.png|",
			1690, " (",
			1780, "PNG format (*.png)",
			1950, "|*.gif|",
			2448, "GIF format (*.gif)",
			2566, "|*.jpg|",
			3112, "Filter.Max",
			3138, "JPEG image (*.jpg)",
			3322, "|*.bmp|",
			3578, " \"",
			4058, "Bitmap file (*.bmp)",
			10728, "ColumnsSettings.BaseList",
			10904, "menu.panelExport",
			10904, "menu.panelExport.snapshot",
			10904, "menu.panelExport.snapshotByMail",
			11524, "InstrumentCol.ContractSize",
			11576, "Edited cell does not match",
			12118, "menu.panelExport.clipboard",
			12328, "LoginForm.InfoLabel",
			12328, "LoginForm.InfoLabelNotes",
			12486, "Top",
			12640, "menu.panelExport.excel",
			13336, "menu.panelExport.print",
			13336, "menu.panelExport.printSetup",
			13648, "menu.panelNew.chart",
			13686, "LoginFormImage.png",
			13940, "LoginForm.LoginId",
			14016, "menu.panelExport.printPreview",
			14074, "LoginForm.Text",
			14102, "InstrumentCol.PrevClose",
			14384, "null",
			15106, "InstrumentCol.Open",
			15294, "menu.panelCommon.groupBy",
			15350, "ColumnsSettings.Preview",
			15664, "InstrumentCol.Change",
			15664, "InstrumentCol.ChangePc",
			15898, "ColumnsSettings.Cell",
			16112, "menu.panelCommon.columnsManager",
			17466, "InstrumentCol.Ask",
			17536, "MessageIcon.Default",
			17690, "ColumnsSettings",
			17818, "InstrumentCol.Bid",
			18042, "ApplicationPanel",
			18074, "MessageIcon.Warning",
			18154, "Preview.Summary",
			18292, "InstrumentCol.Volume",
			18354, "Preview.Sample",
			18382, "({0})",
			18392, "MessageIcon.Question",
			18618, "({0}/{1})",
			18672, "InstrumentCol.Time",
			18708, "PreviewColumnTxt",
			18846, "Link.Config",
			19036, "MessageIcon.Information",
			19268, "Button.Exit",
			19386, "|*.wmf",
			19430, "MessageIcon.Error",
			19550, "LoginForm.WebLink",
			19722, "InstrumentCol.Group",
			19760, "SearchDialog.SortByFind",
			20030, "buttonNo3",
			20076, "connection.Cancelled",
			20184, "LoginForm.SavePwd",
			20582, "SearchDialog.MatchWholeWord",
			20682, "LoginForm.Test",
			20932, "connection.WrongVersion",
			20978, "0ms",
			20980, "ms",
			21138, "menu.panelView.showAll",
			21276, "LoginForm.Password",
			21500, "connection.NoResponse",
			21706, "ConnectionStatus.ResponseFmt",
			21908, "menu.panelNew.quoteHistory",
			22048, "SearchDialog.TextLabel",
			22230, "connection.InvalidLogin",
			22386, "LoginForm.Welcome",
			22596, "ConnectionStatus.State",
			22694, "connection.Lost",
			22802, "LoginForm.Revision",
			22896, "Filter.Below",
			22896, "Filter.BelowEquals",
			22960, "menu.panelNew.order",
			23384, "connection.AuthorizeFailed",
			23588, "LoginForm.ConnectionsLabel",
			23668, "menu.panelView",
			23784, "Filter.Above",
			23784, "Filter.AboveEquals",
			23882, "connection.NoServer",
			25448, "menu.panelView.fitSizeToContent",
			25510, "connection.Disconnected",
			25586, "Filter.NotContains",
			25912, "Filter.Contains",
			25978, "menu.panelView.grid",
			26342, "Filter.NotEquals",
			26480, "menu.panelView.sorting",
			26630, "true",
			26746, "Filter.Equals",
			26824, "\" ",
			26994, "Filter.Min",
			27038, "menu.panelView.totalRows",
			27154, "Filter.Deactivated",
			27680, "stripItemConnectProperties",
			27732, "LoginForm.OK",
			28096, "menu.panelView.columnFilters",
			28320, "stripItemAutoReconnect",
			28364, "connection.Connecting",
			28498, "SearchDialog.Header",
			28686, "The cell is already edited.",
			28748, "menu.panelView.selecting",
			28862, "stripItemDisconnect",
			28900, "connection.TimedOut",
			29356, "SearchDialog16.ico",
			29508, "stripItemConnect",
			29540, "WMF format (*.wmf)",
			29798, "menu.panelView.dynamicColors",
			29854, "\r\n",
			29974, "MessageBox.ShowNext",
			30132, "connection.Connected",
			30172, "menu.panelView.fonts",
			30240, "Button.No",
			30388, "InstrumentCol.Low",
			30452, "Button.Yes",
			30640, "menu.panelView.colors",
			30758, "Button.Ignore",
			30784, "InstrumentCol.High",
			30870, "SessionInfo.LabelMessage",
			31050, "Button.Retry",
			31156, " ({0}) ",
			31564, "Button.Abort",
			31774, "menu.panelFilters",
			31774, "menu.panelFilters.find",
			31900, "AdvancedMessageBox",
			32312, "CustomPeriodDlg.Units",
			32354, "menu.panelFilters.reset",
			32512, "Show next time",
			32722, "CustomPeriodDlg.Value",
			32966, "checkBoxShowNextTime",
			33094, "menu.panelFilters.nonSelected",
			33194, "CustomPeriodDlg.Title",
			33594, "menu.panelFilters.selected",
			34048, "The text of the message is shown here, wrapped to width.",
			34184, "menu.panelFilters.selectAll",
			34468, "labelText",
			34510, "InstrumentCol.Date",
			34702, "menu.panelFilters.set",
			34876, "Weeks",
			34908, "The method is not supported by LayoutPanel.",
			35072, "------",
			40340, "SessionInfo.Text",
			40372, "SearchDialog.MatchCases",
			40720, "SessionInfo.ico",
			40750, "Arial"
		});

		private static byte[] BuildBlob(object[] offsetsAndTexts)
		{
			byte[] blob = new byte[41454];
			for (int i = 0; i < offsetsAndTexts.Length; i += 2)
			{
				byte[] text = TextEncoding.GetBytes((string)offsetsAndTexts[i + 1]);
				Array.Copy(text, 0, blob, (int)offsetsAndTexts[i], text.Length);
			}
			return blob;
		}

		internal static string LoadText002()
		{
			return "Label.Information";
		}

		internal static string LoadText003()
		{
			return "-";
		}

		internal static string LoadText004()
		{
			return "MainForm.WndProc failed";
		}

		internal static string LoadText025()
		{
			return "pictureIcon";
		}

		internal static string LoadText057()
		{
			return "Arial";
		}

		internal static string LoadText076()
		{
			return "ProTrader.ico";
		}

		internal static string LoadText077()
		{
			return "SortAscending.png";
		}

		internal static string LoadText078()
		{
			return "ColumnFilter.png";
		}

		internal static string LoadText079()
		{
			return "SortDescending.png";
		}

		internal static string LoadText082()
		{
			return "help.show";
		}

		internal static string LoadText087()
		{
			return "AboutForm.Link";
		}

		internal static string LoadText088()
		{
			return "Help.FileName";
		}

		internal static string LoadText090()
		{
			return " / ";
		}

		internal static string LoadText091()
		{
			return "None";
		}

		internal static string LoadText092()
		{
			return "Active";
		}

		internal static string LoadText093()
		{
			return "Pending";
		}

		internal static string LoadText094()
		{
			return "Failed";
		}

		internal static string LoadText095()
		{
			return "Closed";
		}

		internal static string LoadText096()
		{
			return "Cancelled";
		}

		internal static string LoadText097()
		{
			return "Suspended";
		}

		internal static string LoadText098()
		{
			return "Rejected";
		}

		internal static string LoadText099()
		{
			return "Archived";
		}

		internal static string LoadText100()
		{
			return "Unknown";
		}

		internal static string LoadText101()
		{
			return "dd-MM-yyyy HH:mm:ss";
		}

		internal static string LoadText102()
		{
			return "Filter.ContainsLabel";
		}

		internal static string LoadText103()
		{
			return "Filter.NotContainsLabel";
		}

		internal static string LoadText104()
		{
			return "menu.column.sortAscending";
		}

		internal static string LoadText105()
		{
			return "menu.column.sortDescending";
		}

		internal static string LoadText106()
		{
			return "menu.column.hide";
		}

		internal static string LoadText107()
		{
			return "menu.column.removeFilter";
		}

		internal static string LoadText108()
		{
			return "menu.filter.settings";
		}

		internal static string LoadText109()
		{
			return "Label.None";
		}

		internal static string LoadText110()
		{
			return " ";
		}

		internal static string LoadText111()
		{
			return "N";
		}

		internal static string LoadText112()
		{
			return ".";
		}

		internal static string LoadText113()
		{
			return "Status.Equity";
		}

		internal static string LoadText114()
		{
			return ": ";
		}

		internal static string LoadText126()
		{
			return "btOK";
		}

		internal static string LoadText133()
		{
			return "AboutForm.Title";
		}

		internal static string LoadText134()
		{
			return "About.ProductLabel";
		}

		internal static string LoadText135()
		{
			return "About.EditionLabel";
		}

		internal static string LoadText136()
		{
			return "About.VersionLabel";
		}

		internal static string LoadText137()
		{
			return "About.FrameworkLabel";
		}

		internal static string LoadText138()
		{
			return "About.PlatformLabel";
		}

		internal static string LoadText139()
		{
			return "Button.OK";
		}

		internal static string LoadText140()
		{
			return "About.ProductName";
		}

		internal static string LoadText141()
		{
			return "About.Edition";
		}

		internal static string LoadText142()
		{
			return "About.Version";
		}

		internal static string LoadText143()
		{
			return "About.Framework";
		}

		internal static string LoadText144()
		{
			return "About.Platform";
		}

		internal static string LoadText145()
		{
			return "About.Notice";
		}

		internal static string LoadText146()
		{
			return "About.ico";
		}

		internal static string LoadText147()
		{
			return "AboutLogo.png";
		}

		internal static string LoadText151()
		{
			return "Status.Ready";
		}

		internal static string LoadText152()
		{
			return "EntryEditForm.Title";
		}

		internal static string LoadText153()
		{
			return "EntryEditForm.Copy";
		}

		internal static string LoadText154()
		{
			return "EntryEditForm.Subject";
		}

		internal static string LoadText155()
		{
			return "EntryEditForm.To";
		}

		internal static string LoadText156()
		{
			return "EntryEditForm.Message";
		}

		internal static string LoadText157()
		{
			return "EntryEditForm.Picture";
		}

		internal static string LoadText158()
		{
			return "Button.Send";
		}

		internal static string LoadText159()
		{
			return "Button.Cancel";
		}

		internal static string LoadText160()
		{
			return "Mail.ico";
		}

		internal static string LoadText161()
		{
			return "OKCancelPanel";
		}

		internal static string LoadText165()
		{
			return "SearchPanel";
		}

		internal static string LoadText166()
		{
			return "btCancel";
		}

		internal static string LoadText167()
		{
			return "Cancel";
		}

		internal static string LoadText184()
		{
			return "titleBar1";
		}

		internal static string LoadText185()
		{
			return "ExpandablePanel";
		}

		internal static string LoadText189()
		{
			return "NotifyIcon.ico";
		}

		internal static string LoadText190()
		{
			return "HotKeys.Root";
		}

		internal static string LoadText191()
		{
			return "+";
		}

		internal static string LoadText192()
		{
			return "Shift+";
		}

		internal static string LoadText193()
		{
			return "Ctrl+";
		}

		internal static string LoadText194()
		{
			return "Alt+";
		}

		internal static string LoadText211()
		{
			return "Tahoma";
		}

		internal static string LoadText220()
		{
			return "ReadOnly";
		}

		internal static string LoadText221()
		{
			return "Status.ReadOnly";
		}

		internal static string LoadText222()
		{
			return "ServerUrl";
		}

		internal static string LoadText223()
		{
			return "NewsColor";
		}

		internal static string LoadText224()
		{
			return "\r\n";
		}

		internal static string LoadText225()
		{
			return "Buy";
		}

		internal static string LoadText226()
		{
			return "Sell";
		}

		internal static string LoadText227()
		{
			return "InstrumentCol.TrailingOn";
		}

		internal static string LoadText228()
		{
			return "0";
		}

		internal static string LoadText229()
		{
			return "0.00";
		}

		internal static string LoadText230()
		{
			return "%";
		}

		internal static string LoadText231()
		{
			return "GroupBy.InstrumentType";
		}

		internal static string LoadText232()
		{
			return "GroupBy.Account";
		}

		internal static string LoadText233()
		{
			return "GroupBy.OrderType";
		}

		internal static string LoadText234()
		{
			return "GroupBy.Quantity";
		}

		internal static string LoadText235()
		{
			return "InstrumentCol.Sell";
		}

		internal static string LoadText236()
		{
			return "InstrumentCol.Buy";
		}

		internal static string LoadText237()
		{
			return "";
		}

		internal static string LoadText238()
		{
			return "Unknown order column: {0}";
		}

		internal static string LoadText239()
		{
			return "Unknown price column: {0}";
		}

		internal static string LoadText240()
		{
			return "Unknown operation column: {0}";
		}

		internal static string LoadText241()
		{
			return "InstrumentCol.Instrument";
		}

		internal static string LoadText242()
		{
			return "InstrumentCol.Account";
		}

		internal static string LoadText243()
		{
			return "InstrumentCol.Price";
		}

		internal static string LoadText244()
		{
			return "InstrumentCol.OrderType";
		}

		internal static string LoadText245()
		{
			return "InstrumentCol.Quantity";
		}

		internal static string LoadText246()
		{
			return "InstrumentCol.StopLoss";
		}

		internal static string LoadText247()
		{
			return "InstrumentCol.TakeProfit";
		}

		internal static string LoadText248()
		{
			return "InstrumentCol.TrailingStop";
		}

		internal static string LoadText249()
		{
			return "trade";
		}

		internal static string LoadText250()
		{
			return "GroupBy.Connection";
		}

		internal static string LoadText251()
		{
			return "PromptDialog.Title";
		}

		internal static string LoadText252()
		{
			return "PromptDialog.Label";
		}

		internal static string LoadText253()
		{
			return "button1";
		}

		internal static string LoadText254()
		{
			return "button2";
		}

		internal static string LoadText258()
		{
			return "Align.Left";
		}

		internal static string LoadText259()
		{
			return "Align.Center";
		}

		internal static string LoadText260()
		{
			return "Align.Right";
		}

		internal static string LoadText261()
		{
			return "Interval.Day";
		}

		internal static string LoadText262()
		{
			return "Interval.Week";
		}

		internal static string LoadText263()
		{
			return "Interval.Month";
		}

		internal static string LoadText264()
		{
			return "";
		}

		internal static string LoadText276()
		{
			return "dd-MM-yyyy";
		}

		internal static string LoadText277()
		{
			return "HH:mm:ss";
		}

		internal static string LoadText278()
		{
			return "BTFind";
		}

		internal static string LoadText279()
		{
			return "BTFindPar";
		}

		internal static string LoadText280()
		{
			return "...";
		}

		internal static string LoadText281()
		{
			return "OK";
		}

		internal static string LoadText282()
		{
			return "TBFilter";
		}

		internal static string LoadText283()
		{
			return "treeView1";
		}

		internal static string LoadText284()
		{
			return "InstrLookup";
		}

		internal static string LoadText285()
		{
			return ",";
		}

		internal static string LoadText286()
		{
			return "Button.Find";
		}

		internal static string LoadText288()
		{
			return " ";
		}

		internal static string LoadText297()
		{
			return "en";
		}

		internal static string LoadText301()
		{
			return "Label.Error";
		}

		internal static string LoadText308()
		{
			return "Screenshot.Saved";
		}

		internal static string LoadText309()
		{
			return "Screenshot.SaveFailed";
		}

		internal static string LoadText314()
		{
			return "AboutDialog.Announcement";
		}

		internal static string LoadText315()
		{
			return "AboutDialog.Title";
		}

		internal static string LoadText316()
		{
			return "About.ico";
		}

		internal static string LoadText317()
		{
			return "Button.OK";
		}

		internal static string LoadText318()
		{
			return "Button.Close";
		}

		internal static string LoadText319()
		{
			return "AboutDialog.Copyright";
		}

		internal static string LoadText320()
		{
			return "TitleCloseDocked.png";
		}

		internal static string LoadText321()
		{
			return "TitleDock.png";
		}

		internal static string LoadText322()
		{
			return "title.state.normal";
		}

		internal static string LoadText323()
		{
			return "title.state.maximize";
		}

		internal static string LoadText324()
		{
			return "title.state.minimize";
		}

		internal static string LoadText325()
		{
			return "TitleRename.png";
		}

		internal static string LoadText326()
		{
			return "TitleClose.png";
		}

		internal static string LoadText327()
		{
			return "TitleNormal.png";
		}

		internal static string LoadText328()
		{
			return "TitleMinimize.png";
		}

		internal static string LoadText329()
		{
			return "TitleMaximize.png";
		}

		internal static string LoadText330()
		{
			return "title.thinMode";
		}

		internal static string LoadText331()
		{
			return "title.rename";
		}

		internal static string LoadText332()
		{
			return "title.close";
		}

		internal static string LoadText333()
		{
			return "title.closeDocked";
		}

		internal static string LoadText334()
		{
			return "title.renameButton";
		}

		internal static string LoadText335()
		{
			return "title.link";
		}

		internal static string LoadText336()
		{
			return "LinkCode.None";
		}

		internal static string LoadText337()
		{
			return "LinkCode.Red";
		}

		internal static string LoadText338()
		{
			return "LinkCode.Green";
		}

		internal static string LoadText339()
		{
			return "LinkCode.Blue";
		}

		internal static string LoadText340()
		{
			return "LinkCode.Yellow";
		}

		internal static string LoadText341()
		{
			return "LinkCode.Orange";
		}

		internal static string LoadText342()
		{
			return "LinkCode.Purple";
		}

		internal static string LoadText343()
		{
			return "LinkCode.Gray";
		}

		internal static string LoadText347()
		{
			return "menu.panelView.settings";
		}

		internal static string LoadText348()
		{
			return "panel.print";
		}

		internal static string LoadText349()
		{
			return "panel.printPreview";
		}

		internal static string LoadText350()
		{
			return "panel.exportExcel";
		}

		internal static string LoadText351()
		{
			return "panel.copy";
		}

		internal static string LoadText352()
		{
			return "panel.find";
		}

		internal static string LoadText353()
		{
			return "panel.filter";
		}

		internal static string LoadText354()
		{
			return "panel.screenshot";
		}

		internal static string LoadText355()
		{
			return "panel.screenshotMail";
		}

		internal static string LoadText356()
		{
			return "panel.settings";
		}

		internal static string LoadText400()
		{
			return "Button.Properties";
		}

		internal static string LoadText413()
		{
			return "get_available_connections";
		}

		internal static string LoadText415()
		{
			return "\t";
		}

		internal static string LoadText416()
		{
			return "ConnectionStatus.Title";
		}

		internal static string LoadText417()
		{
			return "ConnectionStatus.Reconnect";
		}

		internal static string LoadText418()
		{
			return "ConnectionStatus.Disconnect";
		}

		internal static string LoadText419()
		{
			return "ConnectionStatus.AutoReconnect";
		}

		internal static string LoadText420()
		{
			return "ConnectionStatus.Properties";
		}

		internal static string eac()
		{
			return "Left";
		}

		internal static string ead()
		{
			return "Bottom";
		}

		internal static string eae()
		{
			return "Right";
		}
	}
}
