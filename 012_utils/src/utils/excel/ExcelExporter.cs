using System;
using System.IO;
using Microsoft;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;
using System.Collections;
using utils.dde;
using System.Collections.Generic;
using Checksums;

namespace utils.excel
{
	/// <summary>
	/// Interface to the Excel application. You can use this class to automatically
	/// open Excel, connect to a workbook and sheet, and write data to the appropriate cells.
	///	By default, the open workbook and sheet are used, if available.
	///	If neither the workbook or sheet is open, an Excel process in launched, and a new
	///	or existing worksheet is used.
	/// </summary>
	public class ExcelExporter : IDisposable
	{
		private const string EXCEL_LAUNCH_STRING = "Excel.Application";
		private Type      	 type         = null;
		private object    	 app          = null;
		private object    	 xls          = null;
		private object    	 xlWB         = null;
		private object    	 xlSheets     = null;
		private object    	 xlWS         = null;
		private static DDEClient   dde 	   = null;
		private TopicDescriptor	   topic   = null;
		private UnicodeEncoding encoding = new UnicodeEncoding(false, false);

        /// <summary>
        /// Разрешенные для записи типы ячеек для метода SetColor.
        /// </summary>
        private Hashtable CellsObjects = new Hashtable();
        /// <summary>
        /// Разрешенные для записи типы ячеек для метода SetColor.
        /// </summary>
        private Hashtable CellsTypes = new Hashtable();

		private bool isConnected;
		private string fileName = StringTable.DEFAULT_FILE_NAME();
		private string sheetName = StringTable.DEFAULT_SHEET_NAME();

		private bool DDEConnect(string file, string sheet)
		{
			try
			{
                if (dde == null)
                    dde = new DDEClient(StringTable.DATA_PROVIDER()); // Create a DDE client instance
				topic = dde.Add(StringTable.DATA_MODE(), StringTable.FILE() + Path.GetFileName(file) + StringTable.APOSTROF() + sheet); // Add a topic to the DDE client
				dde.OpenTopic(topic); 			   // Open the topic
			}
			catch(Exception exc)
			{
				return false;
			}

			return true;
		}
		
		private bool DDEDisconnect()
		{
			if(dde != null) 
			{
				if(this.topic != null)
					dde.Remove(topic);
				this.topic = null;
				
				if(dde.Count == 0)
					dde.Dispose(); // Try and cleanup 
				dde = null;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Writes data in DDE topic.
		/// </summary>
		/// <param name="row"> Cell row index (one based). </param>
		/// <param name="col"> Cell column index (one based). </param>
		/// <param name="data"> Strings that writing in Excel. </param>
		public void PokeData(int row, int col, string[][] data)
		{
			Dictionary<string, byte[]> items = new Dictionary<string, byte[]>();
			for(int i = 0; i < data.Length; i++)
				for(int j = 0; j < data[i].Length; j++)
				{
					int curRow = row + i;
					int curCol = col + j;
					string itemName = StringTable.COL_ROW_SEP() + curRow.ToString() + StringTable.B2() + curCol.ToString();
					byte[] excelStr = encoding.GetBytes(data[i][j] + StringTable.ITEMS_SEP_NEW());
					items.Add(itemName, excelStr);
				}

			this.topic.PokeData(items, 13u);
		}

		/// <summary>
		/// Writes data in DDE item.
		/// </summary>
		/// <param name="row"> Cell row index (one based). </param>
		/// <param name="col"> Cell column index (one based). </param>
		/// <param name="excelString"> String that writing in Excel. </param>
		public bool PokeData(int row, int col, string excelString)
		{
			try
			{
				if(topic != null)
				{
					string itemName = StringTable.COL_ROW_SEP() + row.ToString() + StringTable.B2() + col.ToString();
					byte[] excelStr = encoding.GetBytes(excelString + StringTable.ITEMS_SEP_NEW());
					topic.PokeData(itemName, excelStr, 13u);
				}
			}
			catch(Exception exc)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Writes data and color in DDE item.
		/// </summary>
		/// <param name="row"> Cell row index (one based). </param>
		/// <param name="col"> Cell column index (one based). </param>
		/// <param name="excelString"> String that writing in Excel. </param>
		public bool PokeData(int row, int col, string excelString, ExcelColor excelColor)
		{
			bool resultA = SetCellColor(row, col, excelColor);
			if(PokeData(row, col, excelString))
				return resultA;
			else
				return false;
		}

		/// <summary>
		/// Disconnect and clean up. If Excel was launched by the class, it is closed.
		/// </summary>
		private void CleanUp()
		{
			try
			{
				Marshal.ReleaseComObject(type);
			}
			catch
			{}
			try
			{
				Marshal.ReleaseComObject(this.app);
			}
			catch
			{}
			try
			{
				Marshal.ReleaseComObject(this.xls);
			}
			catch
			{}
			try
			{
				Marshal.ReleaseComObject(this.xlWB);
			}
			catch
			{}
			try
			{
				Marshal.ReleaseComObject(this.xlSheets);
			}
			catch
			{}
			try
			{
				Marshal.ReleaseComObject(this.xlWS);
			}
			catch
			{}
		}
		
		private void NullObj()
		{
			this.type       = null;
			this.app        = null;
			this.xls        = null;
			this.xlWB       = null;
			this.xlSheets   = null;
			this.xlWS       = null;
		}

		private bool LaunchExcel()
		{
			try
			{
				this.type = ExcelHost.GetTypeFromProgID(EXCEL_LAUNCH_STRING);
				this.app  = Activator.CreateInstance(type);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetActiveInstance()
		{
			try
			{
				this.app  = ExcelHost.GetActiveObject(EXCEL_LAUNCH_STRING);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetActiveWB(string fileName)
		{
			try
			{
				object[] p = new object[1];
				p[0]       = fileName;
				this.xlWB  = xls.GetType().InvokeMember(StringTable.OPEN(), BindingFlags.InvokeMethod, null, xls, p);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool CreateNewWB(string fileName)
		{
			fileName = fileName.Trim();

			try
			{
				object[] p = new object[1];
				p[0]       = fileName;
				this.xlWB  = xls.GetType().InvokeMember(StringTable.ADD(), BindingFlags.InvokeMethod, null, xls, (fileName.Length==0)?(null):(p));
				// if there is no file name, we open the
				// one that comes from the new call
			}
			catch(Exception exc)
			{
				return false;
			}
			return true;
		}

		private bool CreateNewWS(string sheetName)
		{
			sheetName = sheetName.Trim();

			try
			{
				this.xlWS     = xlSheets.GetType().InvokeMember(StringTable.ADD(), BindingFlags.InvokeMethod, null, xlSheets, null);
				sheetName = sheetName.Trim();
				if(sheetName.Length > 0)
				{
					object[] p = new object[1];
					p[0]       = sheetName.Trim();
					xlWS.GetType().InvokeMember(StringTable.NAME(), BindingFlags.SetProperty, null, xlWS, p);
				}
			}
			catch(Exception exc)
			{
				return false;
			}
			return true;
		}
		
		private bool GetActiveWB()
		{
			try
			{
				this.xls  = app.GetType().InvokeMember(StringTable.WORKBOOKS(), BindingFlags.GetProperty, null, app, null);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetActiveWS(string sheetName)
		{
			try
			{
				object[] p     = new object[1];
				p[0]           = System.IO.Path.GetFileNameWithoutExtension(sheetName);
				this.xlWB = xls.GetType().InvokeMember(StringTable.ITEM(), BindingFlags.GetProperty, null, xls, p);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetWorksheets()
		{
			try
			{
				this.xlSheets  = this.xlWB.GetType().InvokeMember(StringTable.WORKSHEETS(), BindingFlags.GetProperty, null, this.xlWB, null);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetWB(string sheetName)
		{
			try
			{
				object[] p = new object[1];
				p[0]       = sheetName;
				this.xlWS = xlSheets.GetType().InvokeMember(StringTable.ITEM(), BindingFlags.GetProperty, null, xlSheets, p);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool SetVisible(bool val)
		{
			try
			{
				object[] p = new object[1];
				p[0] = val;
				app.GetType().InvokeMember(StringTable.VISIBLE(), BindingFlags.SetProperty, null, app, p);
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		private bool SetUserControl(bool val)
		{
			try
			{
				object[] p = new object[1];
				p[0] = val;
				app.GetType().InvokeMember(StringTable.VISIBLE2(), BindingFlags.SetProperty, null, app, p);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool SetDisplayAlerts(int val)
		{
			try
			{
				object[] p = new object[1];
				p[0] = val;
				app.GetType().InvokeMember(StringTable.DISPLAY_ALERTS(), BindingFlags.SetProperty, null, app, p);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetFileName()
		{
			try
			{
				FileName  = (string)xlWB.GetType().InvokeMember(StringTable.NAME(), BindingFlags.GetProperty, null, xlWB, null);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool GetSheetName()
		{
			try
			{
				SheetName = (string)xlWS.GetType().InvokeMember(StringTable.NAME(), BindingFlags.GetProperty, null, xlWS, null);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool ClearData(int r1, int c1, int rn, int cn)
		{
			for(int i = r1; i <= rn; i++)
				for(int j = c1; j <= cn; j++)
					PokeData(i, j, "");
				
			return true;
		}

		private bool SetSheetBorders(int r1, int c1, int rn, int cn, int value)
		{
			try
			{
				object[] p = new object[1];
				p[0] = System.Convert.ToChar(c1 + 64) + r1.ToString() + StringTable.RNG_SEP() + System.Convert.ToChar(cn + 64) + rn.ToString();
				object rg = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				object[] li = new object[1];
				li[0] = value;
				// The borders of the fragment
				for(int i = 7; i<= 12; i++)
				{
					p[0]           = i;
					object r       = rg.GetType().InvokeMember(StringTable.BORDERS(), BindingFlags.GetProperty, null, rg, p);
					// Changing the style of a fragment border
					r.GetType().InvokeMember(StringTable.LINE_STYLE(), BindingFlags.SetProperty, null, r, li);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		private bool AutoFitRow(int row)
		{
			try
			{
				object[] p    = new object[1];
				p[0]          = StringTable.B0() + row.ToString();
				object rw     = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				object row1   = rw.GetType().InvokeMember(StringTable.ENTIRE_ROW(), BindingFlags.GetProperty, null, rw, null);
				row1.GetType().InvokeMember(StringTable.AUTO_FIT(), BindingFlags.InvokeMethod,null, row1, null);
				p[0]          = row.ToString() + StringTable.RNG_SEP() + row.ToString();
				object rw1     = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				object font    = rw1.GetType().InvokeMember(StringTable.FONT(), BindingFlags.GetProperty, null, rw1, null);
				p[0]          = false;
				font.GetType().InvokeMember(StringTable.BOLD(), BindingFlags.SetProperty, null, font, p);
				font.GetType().InvokeMember(StringTable.ITALIC(), BindingFlags.SetProperty, null, font, p);
				p[0]          = -4142;
				font.GetType().InvokeMember(StringTable.UNDERLINE(), BindingFlags.SetProperty, null, font, p);
				p[0]          = 0;
				font.GetType().InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, font, p);
				object interior = rw1.GetType().InvokeMember(StringTable.INTERIOR(), BindingFlags.GetProperty, null, rw1, null);
				p[0]          = -4142;
				interior.GetType().InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, interior, p);
				p[0]          = -4131;
				rw1.GetType().InvokeMember(StringTable.HORIZONTAL_ALIGN(), BindingFlags.SetProperty, null, rw1, p);
				p[0]          = -4107;
				rw1.GetType().InvokeMember(StringTable.VERTICAL_ALIGN(), BindingFlags.SetProperty, null, rw1, p);
				p[0]          = -5002;
				rw1.GetType().InvokeMember(StringTable.VERTICAL_ALIGN(), BindingFlags.SetProperty, null, rw1, p);
				p[0]          = false;
				rw1.GetType().InvokeMember(StringTable.WRAP_TEXT(), BindingFlags.SetProperty, null, rw1, p);
				rw1.GetType().InvokeMember(StringTable.SHRINK_TO_FIT(), BindingFlags.SetProperty, null, rw1, p);
				rw1.GetType().InvokeMember(StringTable.ADD_INDENT(), BindingFlags.SetProperty, null, rw1, p);
				rw1.GetType().InvokeMember(StringTable.MERGE_CELLS(), BindingFlags.SetProperty, null, rw1, p);
				p[0]          = 0;
				rw1.GetType().InvokeMember(StringTable.ORIENTATION(), BindingFlags.SetProperty, null, rw1, p);
				rw1.GetType().InvokeMember(StringTable.SET_DEF_HEIGHT(), BindingFlags.SetProperty, null, rw1, p);
			}
			catch (Exception exc)
			{
				return false;
			}
			return true;
		}
		
		private bool InsertSheetRow(int row)
		{
			try
			{
				object[] p    = new object[1];
				p[0]          = StringTable.B0() + row.ToString();
				object rw     = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				object row1   = rw.GetType().InvokeMember(StringTable.ENTIRE_ROW(), BindingFlags.GetProperty, null, rw, null);
				row1.GetType().InvokeMember(StringTable.INSERT(), BindingFlags.InvokeMethod,null, row1, null);
			}
			catch (Exception exc)
			{
				return false;
			}
			return true;
		}

		private bool DeleteSheetRow(int row)
		{
			try
			{
				object[] p    = new object[1];
				p[0]          = StringTable.B0() + row.ToString();
				object rw     = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				object row1   = rw.GetType().InvokeMember(StringTable.ENTIRE_ROW(), BindingFlags.GetProperty, null, rw, null);
				row1.GetType().InvokeMember(StringTable.DEL(), BindingFlags.InvokeMethod,null, row1, null);
			}
			catch (Exception exc)
			{
				return false;
			}
			return true;
		}

		private bool SetCellColor(int row, int col, ExcelColor color)
		{
			try
			{
				string range = System.Convert.ToChar(col + 64) + row.ToString();
				object cellObj = CellsObjects[range];
				Type cellType = (Type)this.CellsTypes[range];
				object[] p    = new object[1];
				if(cellType == null || cellObj == null)
				{
					p[0]             = (range);
					// Ячейка с заданными координатами.
					object cellsCell = xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
					cellObj          = cellsCell.GetType().InvokeMember(StringTable.INTERIOR(), BindingFlags.GetProperty, null, cellsCell, null);
					cellType         = cellObj.GetType();
					this.CellsTypes[range] = cellType;
					this.CellsObjects[range] = cellObj;
				}

				// Set color cell
				p[0]             = color;
				cellType.InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, cellObj, p);
			}
			catch (Exception exc)
			{
				return false;
			}
			return true;
		}

		private bool SetColWidth(int col, float width)
		{
			try
			{
				object[] paramsTime         = new object[1];
				paramsTime[0]               = System.Convert.ToChar(col + 64) + StringTable.RNG_SEP() + System.Convert.ToChar(col + 64);
				object cellColumn           = xlWS.GetType().InvokeMember(StringTable.COLUMN_AUTO_FIT(), BindingFlags.GetProperty, null, xlWS, paramsTime);
				paramsTime[0]               = width;
				cellColumn.GetType().InvokeMember(StringTable.COLUMN_WIDTH(), BindingFlags.SetProperty, null, cellColumn, paramsTime);
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		private bool SetSheetColors(int r1, int c1, int rn, int cn)
		{
			object[] p;
			object rg, ir, ib;
			try
			{
				p = new object[1];
				p[0] = System.Convert.ToChar(c1 + 64) + r1.ToString() + StringTable.RNG_SEP() + System.Convert.ToChar(cn + 64) + rn.ToString();
				rg= xlWS.GetType().InvokeMember(StringTable.RANGE(), BindingFlags.GetProperty, null, xlWS, p);
				p[0] = -4108;//xlCenter;
				rg.GetType().InvokeMember(StringTable.HORIZONTAL_ALIGN(), BindingFlags.SetProperty, null, rg, p);
				p[0] = -4107;
				rg.GetType().InvokeMember(StringTable.VERTICAL_ALIGN(), BindingFlags.SetProperty, null, rg, p);
				// Цвет
				p[0] = 55;
				ir = rg.GetType().InvokeMember(StringTable.INTERIOR(), BindingFlags.GetProperty, null, rg, null);
				ir.GetType().InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, ir, p);
				p[0] = 1;
				ir.GetType().InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, ir, p);
				ib = rg.GetType().InvokeMember(StringTable.FONT(), BindingFlags.GetProperty, null, rg, null);
				p[0] = true;
				ib.GetType().InvokeMember(StringTable.BOLD(), BindingFlags.SetProperty, null, ib, p);
				p[0] = 2;
				ib.GetType().InvokeMember(StringTable.COLOR(), BindingFlags.SetProperty, null, ib, p);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool BuildGrid()
		{
			if(!GetActiveInstance())
				if(!LaunchExcel())
					return false;
				else
				{
					if(!SetVisible(true))
						return false;
					if(!SetUserControl(true))
						return false;
				} // if connection is unavailable, launch new Excel & bind 

			if(!GetActiveWB())
				return false;

			if(!GetActiveWB(FileName.Trim()))
			{ // if there is no order file name, we launch a new workbook
				if(FileName.Trim().Length == 0)
				{ // open new workbook
					SetDisplayAlerts(0); // no message display pls!
					if(!CreateNewWB(FileName))
						return false;
				}
				else
				{ // open existing one
					if(!GetActiveWS(FileName.Trim()))
						return false;
				} // end else
				if(!GetFileName())
					return false;
			}
			if(!GetWorksheets())
				return false;
			
			if(!GetWB(SheetName))
			{
				if(!CreateNewWS(SheetName))
					return false;
				if(!GetSheetName())
					return false;
			}
			SetVisible(true);
			SetUserControl(true);
			if(!DDEConnect(FileName, SheetName))
				return false;

			if(!appEvents.Connect())
				return false;
			else
				appEvents.OnWorkbookBeforeCloseDelegate += new AppEvents_WorkbookBeforeCloseEventHandler(WorkbookCloseBeforeHandler); // события
			return true;
		}

		private bool CloseGrid()
		{
			if(appEvents != null)
				appEvents.Dispose();
			
			DDEDisconnect();
			CleanUp();
			NullObj();
			CellsObjects.Clear();
			CellsTypes.Clear();
			GC.GetTotalMemory(true);

			return true;
		}

		/// <summary>
		/// Is Excel is connected? 
		/// </summary>
		public bool Connected
		{get{return isConnected;} set{isConnected = value;}}
		/// <summary>
		/// Gets the spreadsheet (file) name in which the next data is poked.
		/// Overrides the current sheet name until Disconnected.
		/// </summary>
		public string FileName
		{get{return fileName;} set{fileName = value;}}
		/// <summary>
		/// Sheet name to connect to within the workbook.
		/// Also overrides the current sheet name, but only until Disconnected.
		/// </summary>
		public string SheetName
		{get{return sheetName;} set{sheetName = value;}}
		/// <summary>
		/// Connect to Excel, launching a new instance if needed. Connects to the passed file name.
		/// If the workbook with that name is already open, connects to this. Otherwise, it launches
		/// a new instance of the workbook. Repeat same operation for sheet name.
		/// </summary>
		/// <param name="file">File name to connect to.</param>
		/// <param name="sheet">Sheet to connect to.</param>
		/// <returns>If true, Excel is connected, else false.</returns>
		public bool Connect(string file, string sheet)
		{
			this.FileName = file;
			this.SheetName = sheet;
			if(!BuildGrid())
			{
				CloseGrid(); // to be sure...
				this.Connected = false;
				return false;
			}
			
			this.Connected = true;
			if(OnConnect != null)
				OnConnect(this, null);
			return true;
		}
		public event EventHandler OnConnect;
		/// <summary>
		/// Close Excel and disconnect from the workbook/sheet.
		/// </summary>
		public void Disconnect()
		{
			if(this.Connected)
			{
				CloseGrid();
				this.Connected = false;
				if(OnDisconnect != null)
					OnDisconnect(this, null);
			}
		}
		public event EventHandler OnDisconnect;

		/// <summary>
		/// Clears the contents of a row.
		/// </summary>
		/// <param name="row"> Row to clear (one based). </param>
		/// <param name="col"> Start column to clear (one based). </param>
		/// <param name="length"> Number of columns to clear. </param>
		/// <returns>True if succeeded, else false.</returns>
		public bool ClearRow(int row, int col, int length)
		{
			return ClearData(row, col, row, col + length - 1);
		}

		/// <summary>
		/// Clears the contents of a region.
		/// </summary>
		/// <param name="r1">Start Row to clear (one based).</param>
		/// <param name="c1">Start column to clear (one based).</param>
		/// <param name="rn">End row (one based).</param>
		/// <param name="cn">End column (one based).</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool ClearRegion(int r1, int c1, int rn, int cn)
		{
			return ClearData(r1, c1, rn, cn);
		}

		/// <summary>
		/// Insert a blank row at the specified location.
		/// </summary>
		/// <param name="row"> Row settings (one based). </param>
		/// <returns> True if operation succeeded, else false.</returns>
		public bool InsertRow(int row)
		{
			return InsertSheetRow(row) && AutoFitRow(row);
		}
		
		/// <summary>
		/// Delete a row at the specified location.
		/// </summary>
		/// <param name="row"> Row at settings (one based). </param>
		/// <returns> True if operation succeeded, else false.</returns>
		public bool DeleteRow(int row)
		{
			return DeleteSheetRow(row);
		}

		/// <summary>
		/// Color the cell at the specified (r, c) position.
		/// The row and column start with 1.
		/// The ExcelColor enumeration type contains acceptable colors.
		/// </summary>
		/// <param name="row">Cell coordinates (One based).</param>
		/// <param name="col">Cell coordinats (One based).</param>
		/// <param name="color">Enumeration color type.</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool SetColor(int row, int col, ExcelColor color)
		{
			return SetCellColor(row, col, color);
		}

		/// <summary>
		/// Set the width of column in Excel.
		/// The column starts with 1.
		/// </summary>
		/// <param name="col">Column number.</param>
		/// <param name="width">Column width in points.</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool SetColumnWidth(int col, float width)
		{
			return SetColWidth(col, width);
		}

		/// <summary>
		/// Makes a solid border around the provided region.
		/// </summary>
		/// <param name="r1">Start row (one based).</param>
		/// <param name="c1">Start column (one based).</param>
		/// <param name="rn">End row (one based).</param>
		/// <param name="cn">End column (one based).</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool BorderRegion(int r1, int c1, int rn, int cn)
		{
			return SetSheetBorders(r1, c1, rn, cn, 1);
		}

		/// <summary>
		/// Removes 'single' border around the provided region.
		/// </summary>
		/// <param name="r1">Start row (one based).</param>
		/// <param name="c1">Start column (one based).</param>
		/// <param name="rn">End row (one based).</param>
		/// <param name="cn">End column (one based).</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool UnborderRegion(int r1, int c1, int rn, int cn)
		{
			return SetSheetBorders(r1, c1, rn, cn, -4142);
		}

		/// <summary>
		/// Color the provide region as a header (centering, background...)
		/// </summary>
		/// <param name="r1">Start row (one based).</param>
		/// <param name="c1">Start column (one based).</param>
		/// <param name="rn">End row (one based).</param>
		/// <param name="cn">End column (one based).</param>
		/// <returns>True if succeeded, else false.</returns>
		public bool FormatHeader(int r1, int c1, int rn, int cn)
		{
			return SetSheetColors(r1, c1, rn, cn);
		}

		private AppEvents_SinkHelper appEvents = new AppEvents_SinkHelper();

		/// <summary>
		/// Checks for the event from Excel that triggers the close.
		/// </summary>
		/// <param name="workbook"> The workbook being closed. </param>
		private void WorkbookCloseBeforeHandler(object workbook, ref bool cancel) 
		{
			string closeFileName=(string)workbook.GetType().InvokeMember(StringTable.NAME(), BindingFlags.GetProperty, null, workbook, null);
			if(closeFileName==Path.GetFileName(this.fileName)) 
				Disconnect();
		}
		
		/// <summary>
		/// Gets the string array with the names of all open books in the Excel application.
		/// </summary>
		/// <returns>The array if succeeded, else null.</returns>
		public static string[] GetExcelOpenBookNames()
		{
			string[] res = null;
			try
			{
				object app           = ExcelHost.GetActiveObject(EXCEL_LAUNCH_STRING);
				object xlw           = app.GetType().InvokeMember(StringTable.WORKBOOKS(), BindingFlags.GetProperty, null, app, null);
				int nom              = (int)xlw.GetType().InvokeMember(StringTable.COUNT(), System.Reflection.BindingFlags.GetProperty, null, xlw, null);
				res                  = new string[nom];
				object[] param       = new object[1];
				object wb            = null;
				for(int i = 1; i <= nom; i++)
				{
					param[0] = i;
					wb       = xlw.GetType().InvokeMember(StringTable.ITEM(), BindingFlags.GetProperty, null, xlw, param);
					res[i-1] = (string)wb.GetType().InvokeMember(StringTable.NAME(), BindingFlags.GetProperty, null, wb, null);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
				}
				System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(xlw); 
				GC.GetTotalMemory(true);
			}
			catch
			{
				return null;
			}
			return res;
		}
		
		public ExcelExporter()
		{
		}

		#region IDisposable Members

		public void Dispose()
		{
			Disconnect();
		}

		#endregion
	}
}
