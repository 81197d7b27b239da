/*
 * Drives Excel through late-bound COM calls made by reflection, so that a sheet's cells can be
 * read into a two-dimensional object array or written from one. The constructor starts an Excel
 * instance, and either Open or Create then binds the first worksheet and the array. SetValue and
 * GetValue work on that array only; SaveData pushes the whole array into the sheet in a single
 * call. Close saves or discards the workbook, quits Excel and ends any Excel processes that
 * appeared after this instance was constructed. Every COM call goes through the private
 * InvokeMember helpers at the end.
 */
using System;
using System.IO;

namespace VScanComm.Database
{
    internal class ExcelFileIOInvoked : ExcelFileIO
    {
        /// <summary>
        /// Argument array that is rebuilt before each COM call that needs one; it carries no state
        /// from one call to the next.
        /// </summary>
        private object[] Parameters;
        private object m_app;
        private object m_workbook;
        private object m_worksheet;
        private object usedrange;
        private string m_filename;
        private object[,] myvalues;
        /// <summary>
        /// Set only by SaveData; Close reads it to choose between saving to m_filename and closing
        /// without saving.
        /// </summary>
        private bool m_isDataWritten;
        private System.Collections.Generic.List<int> m_userExcelIds = new System.Collections.Generic.List<int>();

        public ExcelFileIOInvoked()
        {
            m_app = null;
            m_workbook = null;
            m_worksheet = null;
            m_isDataWritten = false;

            try
            {
                // An unregistered ProgID makes this return null, so CreateInstance below throws
                // and the catch reports the generic opening error.
                Type tyApp = Type.GetTypeFromProgID("Excel.Application");

                // Excel processes running before this instance starts are the user's own.
                foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
                {
                    if (process.ProcessName.ToLower().Equals("excel")) m_userExcelIds.Add(process.Id);
                }

                // Excel is started only after the process snapshot, so its new process is not
                // recorded as one of the user's and killExcel can end it.
                m_app = Activator.CreateInstance(tyApp);

                Parameters = new Object[1];
                Parameters[0] = false;

                // With alerts off, Excel shows no prompts, such as overwrite or save dialogs,
                // during the calls that follow.
                SetProperty(m_app, "DisplayAlerts", Parameters[0]);
            }
            catch (Exception)
            { throw new Exception("Error occurred during opening file as Excel-format"); }
        }

        private void killExcel()
        {
            try
            {
                // Kills the processes named excel that were not running before this instance,
                // so that no COM instance is left running and the user's own windows stay open.
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process process in processes)
                {
                    if (process.ProcessName.ToLower().Equals("excel") && !m_userExcelIds.Contains(process.Id))
                    {
                        process.Kill();
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds an A1-style cell reference from 1-based indices; for example, (3, 28) gives
        /// "AB3".
        /// </summary>
        private string GetLocationString(int row, int col)
        {
            // Columns are converted to letters with at most two letters; anything above 702 is
            // clamped to column ZZ.
            if (col > 702)
            { return "ZZ"+row; }

            byte[] locationBytes;
            // Col 0 is not decremented, so it maps to column A, the same as col 1.
            if (col > 0) { col--; }

            if (col <= 25)
            {
                locationBytes = new byte[1];
                locationBytes[0] = (byte)(65 + col);
            }
            else
            {
                locationBytes = new byte[2];
                // For col 702 the index is 701: 701 / 26 = 26 gives 'Z' and 701 % 26 = 25 gives
                // 'Z', so the result is "ZZ". For col 27 the index is 26, which gives "AA".
                locationBytes[0] = (byte)(65 + (col / 26) - 1);
                locationBytes[1] = (byte)(65 + (col % 26));
            }
            string colstr = Utils.ByteArrayToString(locationBytes);
            return colstr + row;
        }

        private object GetRange(int startrow, int startcol, int endrow, int endcol)
        {
            // range datatype: A1:B1
            string range = GetLocationString(startrow, startcol) + ":" + GetLocationString(endrow, endcol);
            // Range is read as an indexed property, with the "A1:B1"-style string as its argument.
            return GetProperty(m_worksheet, "Range", range);
        }

        public void Open(string filename)
        {
            m_filename = filename;
            try
            {
                object objWorkbooks = null;
                objWorkbooks = GetProperty(m_app, "Workbooks");
                Parameters = new Object[1];
                Parameters[0] = m_filename;
                // Workbooks.Open is given only the path; m_filename is kept so that Close can save
                // back to the same file.
                m_workbook = InvokeMethod(objWorkbooks, "Open", Parameters);

                object objWorksheets = null;
                objWorksheets = GetProperty(m_workbook, "Worksheets");
                m_worksheet = GetProperty(objWorksheets, "Item", 1);
                usedrange = GetProperty(m_worksheet, "UsedRange");
                // Value2 returns the used range's raw cell values as one array, so RowCount and
                // ColCount come from the used range and not from the whole sheet.
                myvalues = (object[,])GetProperty(usedrange, "Value2");
            }
            catch (Exception)
            {
                throw new Exception("Error occurred during reading file as Excel-format");
            }
        }

        public void Create(string filename, int rows, int cols)
        {
            m_filename = filename;
            if (m_app == null)
            { throw new Exception("Error occurred during creating file as Excel-format."); }

            // Clears the target path, because Close later saves the new workbook under this same
            // name.
            if (File.Exists(m_filename)) { File.Delete(m_filename); }

            object objWorkbooks = null;
            objWorkbooks = GetProperty(m_app, "Workbooks");
            // Workbooks.Add with no arguments creates a blank workbook.
            m_workbook = InvokeMethod(objWorkbooks, "Add", null);

            object objWorksheets = null;
            objWorksheets = GetProperty(m_workbook, "Worksheets");
            m_worksheet = GetProperty(objWorksheets, "Item", 1);

            // The buffer stays empty until SetValue fills it; its size sets the range that
            // SaveData writes.
            myvalues = new object[rows, cols];
        }

        public void SaveData()
        {
            object usedrange;

            int ROWS = RowCount;    // get rows
            int COLS = ColCount;    // get cols

            // The target range runs from A1 across as many rows and columns as the buffer has, so
            // its shape matches the array assigned to Value2.
            usedrange = GetRange(1, 1, ROWS, COLS);

            // make sure we are showing the area we will populate
            InvokeMethod(usedrange, "Select", null);

            // set the value in all cells with the value of the array
            SetProperty(usedrange, "Value2", myvalues);

            // The flag is set before the AutoFit step, so a failure in that step still lets Close
            // save the written data.
            m_isDataWritten = true;

            // fit columns 
            object objColumns = GetProperty(usedrange, "Columns");
            object objColumn = GetProperty(objColumns, "EntireColumn");
            InvokeMethod(objColumn, "AutoFit", null);
        }

        public void Close()
        {
            // Workbook.Close(true, filename) saves to the path; Close(false) discards changes.
            if (m_isDataWritten)
            {
                Parameters = new Object[2];
                Parameters[0] = true;
                Parameters[1] = m_filename;
                InvokeMethod(m_workbook, "Close", Parameters);
            }
            else
            {
                Parameters = new Object[1];
                Parameters[0] = false;
                InvokeMethod(m_workbook, "Close", Parameters);
            }
            // Quit asks Excel to exit, and killExcel then ends any process that is still running
            // and was not one of the user's.
            InvokeMethod(m_app, "Quit", null);
            m_workbook = null;
            killExcel();
        }

        /// <summary>
        /// Indices go straight into the array without translation, so callers must match the bounds
        /// of the array that Open or Create supplied.
        /// </summary>
        public void SetValue(int row, int col, object value) { myvalues[row, col] = value; }
        public object GetValue(int row, int col) { return myvalues[row, col]; }
        public int RowCount { get { return myvalues.GetLength(0); } }
        public int ColCount { get { return myvalues.GetLength(1); } }

        #region Invoke helpers
        private void SetProperty(object obj, string sProperty, object oValue)
        {
            object[] aoProperty = new object[1];
            aoProperty[0] = oValue;
            // The value is passed as the single argument of the property set.
            obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.SetProperty, null,
                obj, aoProperty);
        }

        private object GetProperty(object obj, string sProperty, object oValue)
        {
            object[] aoProperty = new object[1];
            aoProperty[0] = oValue;
            return obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.GetProperty, null,
                obj, aoProperty);
        }

        private object GetProperty(object obj, string sProperty, object oValue1, object oValue2)
        {
            object[] aoProperty = new object[2];
            aoProperty[0] = oValue1;
            aoProperty[1] = oValue2;
            return obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.GetProperty, null,
                obj, aoProperty);
        }

        private object GetProperty(object obj, string sProperty)
        {
            return obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.GetProperty, null, obj, null);
        }

        /// <summary>
        /// A literal null argument binds to this overload, because object[] is more specific than
        /// object, so the member is invoked with no arguments.
        /// </summary>
        private object InvokeMethod(object obj, string sProperty, object[] oParam)
        {
            return obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.InvokeMethod, null, obj, oParam);
        }

        private object InvokeMethod(object obj, string sProperty, object oValue)
        {
            object[] aoProperty = new object[1];
            aoProperty[0] = oValue;
            return obj.GetType().InvokeMember(sProperty,
                System.Reflection.BindingFlags.InvokeMethod, null, obj, aoProperty);
        }
        #endregion

        #region Formatting methods
        public void SetHeaderStyles(int nrofcolumnproperties) { }
        public void SetModStyle(int row, int col) { }
        public void SetModStyle(int row) { }
        public void SetFormat(int startrow, int startcol, int endrow, int endcol, string format)
        {
            // Applies an Excel number-format string to every cell in the rectangle that the row
            // and column bounds describe.
            object range = GetRange(startrow, startcol, endrow, endcol);
            SetProperty(range, "NumberFormat", format);
        }
        #endregion
    }
}
