/*
 * Wraps an Excel instance through COM interop to read or build a single worksheet, using an
 * in-memory object grid as the working copy. Open loads the first sheet's used range into the
 * grid. Create makes a new one-sheet workbook named after the file and allocates an empty grid of
 * the given size. SetValue and GetValue touch only the grid; SaveData copies the whole grid to the
 * sheet and marks the workbook for saving, and Close then saves if marked, quits Excel and drops
 * all references. The styling helpers create named workbook styles on first use and need the
 * worksheet that Open or Create set.
 */
using System;
using Excel=Microsoft.Office.Interop.Excel;  
using CarlosAg.ExcelXmlWriter;  
using System.IO;

namespace VScanComm.Database
{
	/// <summary>
	/// Excel file access through Office interop.
	/// </summary>
	internal class ExcelFileIOInterop : ExcelFileIO
	{
		private string m_filename;
		private Excel.Application m_excelObj;
		private Excel.Workbook m_workbook;
		private Excel.Worksheet m_worksheet;
		/// <summary>
		/// Holds every cell value between Open or Create and SaveData; RowCount and ColCount are
		/// its dimensions, so the sheet size is fixed once it is loaded or allocated.
		/// </summary>
		private object[,] myvalues;
		/// <summary>
		/// Passed to Workbook.Close as the save-changes flag, so Close writes the file only if
		/// SaveData ran at least once.
		/// </summary>
		private bool m_isDataWritten;
		
		public ExcelFileIOInterop()
		{
			m_excelObj = new Excel.Application();
			m_workbook = null;
			m_worksheet = null;
			m_isDataWritten = false;
			if (m_excelObj == null) throw new Exception("Error occurred during opening file as Excel-format.");
		}

		public void Open(string filename)
		{
			m_filename = filename;
			if (m_excelObj == null) throw new Exception("Error occurred during reading file as Excel-format.");
			
			// Opens the workbook read-only and reads the first worksheet's used range in one
			// Value2 call; the array Value2 returns is indexed from 1 in both dimensions, while
			// Create's grid is zero-based, so the same SetValue and GetValue indices refer to
			// different cells in the two cases.
			m_workbook = m_excelObj.Workbooks.Open(m_filename, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, null, null, null);
			Excel.Sheets worksheets = m_workbook.Worksheets;
			m_worksheet = (Excel.Worksheet)worksheets.get_Item(1);
			Excel.Range all = m_worksheet.UsedRange;
			myvalues = (object[,])all.Value2;

		}
		public void SaveData() 
		{
			Excel.Range currRange;
			int rows = RowCount;
			int cols = ColCount;
			// Writes the whole grid from A1 to the cell at (RowCount, ColCount) in a single Value2
			// assignment rather than one COM call per cell; a 3 by 2 grid lands in A1:B3.
			currRange = m_worksheet.get_Range(m_worksheet.Cells[1,1], m_worksheet.Cells[rows,cols]);
			currRange.Select();
			currRange.Value2 = myvalues;
			currRange.Columns.EntireColumn.AutoFit();

			m_isDataWritten = true;
		}

		public void Create(string filename, int rows, int cols)
		{
			m_filename = filename;
			if (m_excelObj == null) throw new Exception("Error occurred during creating file as Excel-format.");
			// An existing file at the path is deleted right away, before the new workbook has been
			// saved.
			if (File.Exists(m_filename)) File.Delete(m_filename);
			m_workbook = m_excelObj.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
			Excel.Sheets worksheets = m_workbook.Sheets;
			m_worksheet = (Excel.Worksheet)worksheets.get_Item(1);
			
			// The sheet takes the file name without its extension, so "scan.xls" gives a sheet
			// named scan.
			m_worksheet.Name = Path.GetFileNameWithoutExtension(m_filename);

			// create space to collect data
			myvalues = new object[rows, cols];			
		}

		public void Close()
		{
			if ((m_excelObj == null) || (m_workbook == null)) throw new Exception("Error occurred during closing file as Excel-format.");
			// Saves under m_filename only when m_isDataWritten is set, then quits Excel and clears
			// every reference; only the constructor creates the Excel object, so after Close any
			// further Open, Create or Close throws.
			m_workbook.Close(m_isDataWritten, m_filename, System.Type.Missing);
			m_excelObj.UserControl = false;
			m_excelObj.Quit();
			m_excelObj = null;
			m_workbook = null;
			m_worksheet = null;
		}

		public void SetValue(int row, int col, object value)
		{
			// Changes only the grid; nothing reaches the worksheet until SaveData, and an index
			// outside the grid bounds throws.
			myvalues[row,col] = value;
		}
		public object GetValue(int row, int col)
		{
			return myvalues[row, col];
		}

		public int ColCount
		{
			get
			{
				return myvalues.GetLength(1);
			}
		}
		public int RowCount
		{
			get
			{
				return myvalues.GetLength(0);
			}
		}

		#region Styling and Formatting utilities
		
		private void SelectAllUsedCells()
		{
			Excel.Range oRng = m_worksheet.Cells;
			oRng.Select();
			oRng.CurrentRegion.Select();
		}
		
		private Excel.Style GetColumnNameStyle()
		{
			Excel.Style style;
			try
			{
				// Looking up a style that does not exist throws, and the catch then creates and
				// formats it, so each named style is built once per workbook and reused
				// afterwards.
				style = m_workbook.Styles["styleColumnName"];
			}
			catch
			{
				style = m_workbook.Styles.Add("styleColumnName", System.Type.Missing);
				//Formatting
				style.Font.Name = "Arial";
				style.Font.Size = 12;
				// Excel reads Color with red in the low byte and blue in the high byte, which is
				// why 0x820000 is blue.
				style.Font.Color = 0xFFFFFF; //White
				style.Interior.Color = 0x820000;  //Dark Blue
				style.Interior.Pattern = Excel.XlPattern.xlSolid;
                // Border
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].ColorIndex = 15;
            }
			return style;
		}
		private Excel.Style GetColumnPropertiesStyle()
		{
			Excel.Style style;
			try
			{
				style = m_workbook.Styles["styleColumnProperties"];
			}
			catch
			{
				style = m_workbook.Styles.Add("styleColumnProperties", System.Type.Missing);
				//Formatting
				style.Font.Name = "Arial";
				style.Font.Size = 10;
				style.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
				style.Font.Color = 0xFFFFFF; //White
				style.Interior.Color = 0x828282;  //Grey
				style.Interior.Pattern = Excel.XlPattern.xlSolid;
                // Border
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThick;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].ColorIndex = 15;
			}
			return style;
		}
		private Excel.Style GetFirstColumnStyle()
		{
			Excel.Style style;
			try
			{
				style = m_workbook.Styles["styleFirstColumn"];
			}
			catch
			{
				// Number format "@" marks the cells as text.
				style = m_workbook.Styles.Add("styleFirstColumn", System.Type.Missing);
				//Formatting
                style.NumberFormat = "@";
                style.Font.Name = "Arial";
                style.Font.Size = 10;
                style.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                style.Font.Color = 0xFFFFFF; //White
                style.Interior.Color = 0xC8C8C8;  //Light grey
                style.Interior.Pattern = Excel.XlPattern.xlSolid;
                // Border
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeLeft].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThick;
                style.Borders[Excel.XlBordersIndex.xlEdgeTop].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeRight].ColorIndex = 15;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
                style.Borders[Excel.XlBordersIndex.xlEdgeBottom].ColorIndex = 15;
            }
			return style;
		}
		private Excel.Style GetModifiedFieldStyle(string numberformat)
		{
			Excel.Style style;
			try
			{
				// The number format is part of the style name and is copied into the style, so
				// there is one style per distinct format and applying it keeps the cell's format.
				style = m_workbook.Styles["styleModifiedField" + numberformat];
			}
			catch
			{
				style = m_workbook.Styles.Add("styleModifiedField" + numberformat, System.Type.Missing);
				//Formatting
				style.NumberFormat = numberformat;
				style.Font.Name = "Arial";
				style.Font.Size = 10;
				style.Font.Color = 0x000000; //Black
				style.Interior.Color = 0xFF8264;  //Light blue
			}
			return style;
		}
		private Excel.Style GetRowStyle()
		{
			Excel.Style style;
			try
			{
				style = m_workbook.Styles["styleRows"];
			}
			catch
			{
				style = m_workbook.Styles.Add("styleRows", System.Type.Missing);
				//Formatting
				style.Font.Name = "Arial";
				style.Font.Size = 10;
				style.Font.Color = 0x000000; //Black
			}
			return style;
		}
		
		public void SetHeaderStyles(int nrofcolumnproperties)
		{
			Excel.Range headerArea;
			// Sheet cells are 1-based: row 1 gets the column-name style across all ColCount
			// columns, and rows 2 through nrofcolumnproperties get the property style.
			headerArea = m_worksheet.get_Range(m_worksheet.Cells[1,1], m_worksheet.Cells[1,ColCount]);
			headerArea.Select();
			headerArea.Style = GetColumnNameStyle();
			
			headerArea = m_worksheet.get_Range(m_worksheet.Cells[2,1], m_worksheet.Cells[nrofcolumnproperties,ColCount]);
			headerArea.Select();
			headerArea.Style = GetColumnPropertiesStyle();

			if (RowCount > nrofcolumnproperties)
			{
				// Below the header only column 1 is styled; with nrofcolumnproperties 4 and
				// RowCount 10, cells A5 to A10 get the first-column style.
				headerArea = m_worksheet.get_Range(m_worksheet.Cells[nrofcolumnproperties+1,1], m_worksheet.Cells[RowCount,1]);
				headerArea.Select();
				headerArea.Style = GetFirstColumnStyle();
			}		
		}

		public void SetModStyle(int row, int col)
		{
			Excel.Range headerArea;
			headerArea = m_worksheet.get_Range(m_worksheet.Cells[row,col], m_worksheet.Cells[row,col]);
			headerArea.Select();
			// The cell's current number format is read first so that the modified-field style
			// keeps it.
			string numberformat = headerArea.NumberFormat.ToString();
			headerArea.Style = GetModifiedFieldStyle(numberformat);
		}
		public void SetModStyle(int row)
		{
			// Starts at column 2, so the first column keeps its own style.
			for (int i=2; i<=ColCount; i++)
				this.SetModStyle(row, i);
		}
		public void SetFormat(int startrow, int startcol, int endrow, int endcol, string format)
		{
			Excel.Range area;
			area = m_worksheet.get_Range(m_worksheet.Cells[startrow,startcol], m_worksheet.Cells[endrow,endcol]);
			area.Select();
			// Sets only the number format of the rectangle between the two 1-based corners; fonts
			// and fills are left as they are.
			area.NumberFormat = format;
		}

		#endregion Styling and Formatting utilities
	}
}
