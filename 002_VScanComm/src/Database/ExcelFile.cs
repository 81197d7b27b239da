/*
 * Converts between VScanTable records and Excel worksheets in three ways. WriteXml builds an XML
 * spreadsheet at once and returns a bool. SaveRecordsToXls and LoadRecordsFromXls each start a
 * background thread and report STARTING, INPROGRESS, FINISHED or ERROR only through the
 * OnRecToXlsProgress and OnXlsToRecProgress events, so handlers run on that thread. The starters
 * hand their arguments over in m_filename and m_newtable, which the thread bodies read when they
 * run; the load thread also replaces m_newtable with the table it builds. Both thread bodies pick
 * an ExcelFileIO implementation from the installed Excel version and lay out a status column,
 * header rows and one row per record, formatting each cell by the column's DBType.
 */
using System;
using CarlosAg.ExcelXmlWriter;
using System.Threading;
using VScanComm.Types;
using System.IO;

namespace VScanComm.Database
{
    /// <summary>
    /// ExcelFile
    /// </summary>
    public class ExcelFile
    {
        #region MEMBERS
        /// <summary>
        /// Event raised when records are converted to Excel
        /// </summary>
        public event RecordsToXlsProgress OnRecToXlsProgress;

        /// <summary>
        /// Event raised when Excel datafile is converted to records
        /// </summary>
        public event XlsToRecordsProgress OnXlsToRecProgress;

        // Database to be converted to Excel
        private VScanTable m_newtable; 

        // Excel pathname
        private String m_filename;

        // Last compatible Excel version = 10
        private int LAST_COMPATIBLE_EXCEL_VERSION = 10;

        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// Get the MS Excel version
        /// </summary>
        public static string ExcelVersion
        {
            // Builds the version text followed by two spaces and the integer version in brackets,
            // looking the Excel version up twice; any exception from either lookup gives the
            // fallback message instead of propagating.
            get
            {
                string excelVersion;
                try
                {
                    excelVersion = OfficeVersion.GetVersionAsString(OfficeVersion.GetApplicationVersion(OfficeVersion.eOfficeApp.eOfficeApp_Excel))
                        + "  (" + OfficeVersion.GetVersionAsInt(OfficeVersion.GetApplicationVersion(OfficeVersion.eOfficeApp.eOfficeApp_Excel)).ToString() + ")";
                }
                catch (System.Exception)
                {
                    excelVersion = "No Excel version found on the system";
                }
                return excelVersion;
            }
        }

        /// <summary>
        /// Write database as Excel-file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="table"></param>
        /// <returns>True if succes, False otherwise</returns>
        public bool WriteXml(String filename, VScanTable table)
        {
            // Runs synchronously, unlike SaveRecordsToXls, and builds the whole workbook in memory
            // through the CarlosAg writer instead of the ExcelFileIO classes. Both author fields
            // take the current Windows user name, and both timestamps are set to
            // DateTime.MinValue.
            Workbook book = new Workbook();
            book.Properties.Author = Environment.UserName;
            book.Properties.LastAuthor = Environment.UserName;
            book.Properties.Created = DateTime.MinValue;
            book.Properties.LastSaved = DateTime.MinValue;
            book.ExcelWorkbook.WindowHeight = 14565;
            book.ExcelWorkbook.WindowWidth = 24795;
            book.ExcelWorkbook.WindowTopX = 120;
            book.ExcelWorkbook.WindowTopY = 90;
            book.ExcelWorkbook.ProtectWindows = false;
            book.ExcelWorkbook.ProtectStructure = false;

            // The styles must exist before any cell refers to one by ID; the cells below use nr,
            // sd, st and txt, all of which GenerateStyles defines.
            GenerateStyles(book.Styles);
            Worksheet sheet = book.Worksheets.Add("Sheet1");

            // The row count is the record count plus the two header rows, so a 50-record table
            // declares 52 rows. There is one sheet column per template column and, unlike the
            // thread writer, no status column.
            sheet.Table.ExpandedColumnCount = table.Template.Count;
            sheet.Table.ExpandedRowCount = table.Count + 2;
            sheet.Table.FullColumns = 1;
            sheet.Table.FullRows = 1;

            // Write table header (2 lines) & styles
            WorksheetRow row1 = sheet.Table.Rows.Add();
            // Row one holds the column names and row two the file-type code of each column's
            // DBType. This names-above-types layout is what the old-style header path of
            // LoadRecordsFromXlsThread reads.
            WorksheetRow row2 = sheet.Table.Rows.Add();
            for (int col = 0; col < table.Template.Count; col++)
            {
                // Every column gets the same fixed width of 100, whatever its type.
                sheet.Table.Columns.Add(100);
                row1.Cells.Add(table.Template.GetColumnName(col), DataType.String, "nr");
                DBType dt = VScanComm.Types.DBTypes.GetDBType(table.Template.GetColumnType(col));
                if (dt != null)
                {
                    row2.Cells.Add(dt.FileType, DataType.String, "nr");
                }
                else
                {
                    // A column type that DBTypes does not recognise still gets a type cell, which
                    // keeps the type row aligned with the name row.
                    row2.Cells.Add("unkown type", DataType.String, "nr");
                }
            }

            for (int row = 0; row < table.Count; row++)
            {
                // A row that fails, for example a date field that is not a VScanDate, fails the
                // write, so that no half-written row is saved as a success.
                try
                {
                    WorksheetRow wsrow1 = sheet.Table.Rows.Add();
                    for (int col = 0; col < table.Template.Count; col++)
                    {
                        // The DBType is looked up again for each cell, and the first matching
                        // branch picks the Excel data type and the style. Any other type,
                        // including an unrecognised one, is written as a Number cell with style
                        // nr.
                        DBType dt = VScanComm.Types.DBTypes.GetDBType(table.Template.GetColumnType(col));
                        if ((dt is VScanTypeDate) || (dt is UserTypeDate))
                        {
                            VScanDate date = (VScanDate)table.GetField(row, col);
                            string str = date.ToStringYYMMDD();
                            // Midnight is appended to turn the date text into a DateTime value,
                            // which the sd style then shows as a short date.
                            wsrow1.Cells.Add(str + "T00:00:00.000", DataType.DateTime, "sd");
                        }
                        else if ((dt is VScanTypeTime) || (dt is UserTypeTime))
                        {
                            string str = table.GetFieldAsString(row, col);
                            // Times are anchored to Excel's day-zero date so only the time part
                            // shows under the short-time style; seconds complete the timestamp.
                            wsrow1.Cells.Add("1899-12-31T" + str + ":00.000", DataType.DateTime, "st");
                        }
                        else if (dt is UserTypeString10
                            || dt is UserTypeString5
                            || dt is UserTypeString20)
                        {
                            // The fixed-length string types are written as String cells with the @
                            // style, so their content stays text and is not converted to a number.
                            wsrow1.Cells.Add(table.GetFieldAsString(row, col), DataType.String, "txt");
                        }
                        else
                        {
                            wsrow1.Cells.Add(table.GetFieldAsString(row, col), DataType.Number, "nr");
                        }
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }

            sheet.Options.Selected = true;
            sheet.Options.ProtectObjects = false;
            sheet.Options.ProtectScenarios = false;

            // Only an IOException becomes false; any other exception thrown by Save propagates to
            // the caller.
            try
            {
                book.Save(filename);
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load records from Excel datafile
        /// in: pathname of file
        /// Returns a new VScanTable if success,
        ///         an null otherwise
        ///
        /// On Conversion to records, the following events are fired:
        /// - OnXlsToRecProgress(INPROGRESS, curRecord, totalRecord, null)
        ///                     called each 100 records
        /// - OnXlsToRecProgress(FINISHED, null, null, newTable)
        ///                     called after OnRecToXlsProgress(INPROGRESS)
        /// - OnXlsToRecProgress(ERROR, newMessage, null, null)
        ///                     called when error occurred
        /// </summary>
        public void LoadRecordsFromXls(String filename)
        {
            // Returns at once. The loaded table arrives only with the FINISHED event, and the
            // worker reads m_filename when its thread body starts.
            m_filename = filename;
            Thread th = new Thread(LoadRecordsFromXlsThread);
            th.Name = "Converting Records from XLS";
            th.Start();
        }

        /// <summary>
        /// Save records of a VScanTable tab an Xls file
        /// in: name of excel filename to generate
        ///     table to save
        ///
        /// On Conversion of records, the following events are fired:
        /// - OnRecToXlsProgress(INPROGRESS, curRecord, totalRecord)
        ///                     called for each record
        /// - OnRecToXlsProgress(FINISHED, null, null)
        ///                     called after OnRecToXlsProgress(INPROGRESS)
        /// - OnRecToXlsProgress(ERROR, newMessage, null, null)
        ///                     called when error occurred
        /// </summary>
        public void SaveRecordsToXls(String filename, VScanTable table)
        {
            // Hands the file name and the table to the worker through m_filename and m_newtable,
            // then returns at once; completion and errors arrive only as OnRecToXlsProgress
            // events.
            m_filename = filename;
            m_newtable = table;
            Thread th = new Thread(SaveRecordsToXlsThread);
            th.Name = "Converting Records to XLS";
            th.Start();
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Check for Excel compatibility
        /// Returns true if compatible
        /// </summary>
        private bool isExcelInteropCompatible
        {
            get
            {
                String s = OfficeVersion.GetApplicationAsString(OfficeVersion.eOfficeApp.eOfficeApp_Excel);
                // Decides which ExcelFileIO implementation the workers create: version 10 or later
                // selects ExcelFileIOInterop, and anything lower, such as 9, selects
                // ExcelFileIOInvoked. Unlike ExcelVersion this property catches nothing, so a
                // failed lookup throws into the caller's catch and becomes an ERROR event.
                int excelVersion = OfficeVersion.GetVersionAsInt(OfficeVersion.GetApplicationVersion(OfficeVersion.eOfficeApp.eOfficeApp_Excel));
                if (excelVersion >= LAST_COMPATIBLE_EXCEL_VERSION)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Fire an event for OnXlsToRecProgress ERROR
        /// </summary>
        private void FireOnXlsToRecordsError(String message)
        {
            if (OnXlsToRecProgress != null)
            {
                // An error event carries the message in place of Converting, zero counts and a
                // null table, so handlers get no table with ERROR.
                OnXlsToRecProgress(ProgressStatus.ERROR, message, 0, 0, null);
            }
        }

        /// <summary>
        /// Fire an event for OnXlsToRecProgress (FINIHED, INPROGRESS, STARTING)
        /// </summary>
        private void FireOnXlsToRecordsProgress(ProgressStatus status, int total, int current, VScanTable table)
        {
            if (OnXlsToRecProgress != null)
            {
                // Progress events always carry the fixed text Converting. Only the FINISHED calls
                // of the load thread pass a non-null table.
                OnXlsToRecProgress(status, "Converting", total, current, table);
            }
        }

        /// <summary>
        /// Fire an event for OnRecToXlsProgress (FINIHED, INPROGRESS, STARTING)
        /// </summary>
        private void FireOnRecordsToXlsProgress(ProgressStatus status, int total, int current)
        {
            if (OnRecToXlsProgress != null)
            {
                OnRecToXlsProgress(status, "Converting", total, current);
            }
        }

        /// <summary>
        /// Fire an event for OnRecToXlsProgress ERROR
        /// </summary>
        private void FireOnRecordsToXlsError(String message)
        {
            if (OnRecToXlsProgress != null)
            {
                // Has the same shape as the load error event, without the table argument.
                OnRecToXlsProgress(ProgressStatus.ERROR, message, 0, 0);
            }
        }

        /// <summary>
        /// Fire an event for OnRecToXlsProgress (FINIHED, INPROGRESS, STARTING)
        /// fonction callback appelee par le thread "Converting"
        /// in: rien mais utilise m_newtable et m_filename
        /// out: rien
        /// </summary>
        private void SaveRecordsToXlsThread()
        {
            try
            {
                // Runs on the worker thread and reads m_newtable and m_filename as they stand at
                // that moment. Any exception, including one from the version check or the
                // ExcelFileIO calls, ends the conversion with a single ERROR event whose message
                // contains the exception text.
                int recordCount = m_newtable.Count;
                int templateCount = m_newtable.Template.Count;
                VScanColumnInfoBlock ux = m_newtable.Template.ColumnPropertyInfo;
                int recordDataColumn = m_newtable.Template.Count;
                // nProps is both the number of column properties and the number of rows reserved
                // above the records, so record i is written to row i + nProps.
                int nProps = ux.GetNumberOfProperties();
                VScanColumnInfoBlock.ColumnPropertyNumber[] propList;

                FireOnRecordsToXlsProgress(ProgressStatus.STARTING, 0, 0); //means STARTING
                ExcelFileIO excelIO;
                if (isExcelInteropCompatible)
                {
                    excelIO = new ExcelFileIOInterop();
                }
                else
                {
                    excelIO = new ExcelFileIOInvoked();
                }
                // The sheet is sized for the property rows plus one row per record. It has one
                // column per template column plus column 0, which holds property names in the
                // header rows and the record status in data rows.
                excelIO.Create(m_filename, recordCount + nProps, templateCount + 1);
                // Write UX Flags if applicable

                if (nProps >= 2)
                {
                    // Property rows are written only when there are at least two properties. With
                    // fewer, nothing is written above the records, but the data rows are still
                    // offset by nProps.
                    propList = ux.GetColumnPropertyList();
                    int propDisplayOffset = 1;
                    for (int i = 0; i < nProps; i++)
                    {
                        // Handle the special case of "name"
                        int printOffset;
                        // The name property always goes to row 0, and the others fill rows 1, 2
                        // and so on in list order. For the list [A, name, B], A lands on row 1,
                        // name on row 0 and B on row 2.
                        if (propList[i] == VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME)
                        {
                            printOffset = 0;
                        }
                        else
                        {
                            printOffset = propDisplayOffset;
                            ++propDisplayOffset;
                        }
                        excelIO.SetValue(printOffset, 0, ux.PropertyName(propList[i]));
                        for (int j = 0; j < recordDataColumn; j++)
                        {
                            // Each template column's property value goes one sheet column to the
                            // right of its index, because column 0 holds the property name.
                            excelIO.SetValue(printOffset, j + 1, m_newtable.Template.GetColumnPropertyValue(propList[i], j, false).ToString());
                        }
                    }
                }
                // Handle Header Styles
                excelIO.SetHeaderStyles(nProps);
                // Record i goes to row i + nProps, with its fields starting in column 1; with 3
                // properties, record 0 sits on row 3, below property rows 0 to 2.
                for (int i = 0; i < recordCount; i++)
                {
                    byte[] mods = null;
                    VScanRecord r = m_newtable.GetRecord(i);
                    string modString;
                    // Write one record to the worksheet row
                    for (int j = 0; j < templateCount; j++)
                    {
                        DBType dt = VScanComm.Types.DBTypes.GetDBType(m_newtable.Template.GetColumnType(j));
                        if (dt != null)
                        {
                            if ((dt is VScanTypeDate) || (dt is UserTypeDate))
                            {
                                // For the date, time, string and other known types, the whole
                                // column is formatted once, on the first record, from the first
                                // record row to the last. The SetFormat coordinates are one
                                // greater in both row and column than the SetValue coordinates
                                // used for the same field. An empty table therefore gets no column
                                // formats.
                                if (i == 0)
                                {
                                    excelIO.SetFormat(1 + nProps, j + 2, recordCount + nProps, j + 2, "@");
                                }
                                // Dates and times are written as their ToString text under the @
                                // text format, not as Excel date values as in WriteXml.
                                VScanDate date = (VScanDate)m_newtable.GetField(i, j);
                                String str = date.ToString();
                                excelIO.SetValue(i + nProps, j + 1, str);
                            }
                            else if ((dt is VScanTypeTime)
                                || (dt is UserTypeTime))
                            {
                                if (i == 0)
                                {
                                    excelIO.SetFormat(1 + nProps, j + 2, recordCount + nProps, j + 2, "@");
                                }
                                VScanTime time = (VScanTime)m_newtable.GetField(i, j);
                                excelIO.SetValue(i + nProps, j + 1, time.ToString());
                            }
                            else if ((dt is UserTypeString10)
                                || (dt is UserTypeString5)
                                || (dt is UserTypeString20))
                            {
                                if (i == 0)
                                {
                                    excelIO.SetFormat(nProps + 1, j + 2, recordCount + nProps, j + 2, "@");
                                }
                                excelIO.SetValue(i + nProps, j + 1, m_newtable.GetFieldAsString(i, j));
                            }
                            else if ((dt is UserTypeFloat))
                            {
                                // Floats are formatted cell by cell from the separator found in
                                // the text: "12,5" gets 0,00, "12.5" gets 0.00 and "12" gets 0.
                                // The comma is checked first, so a value containing both
                                // separators gets 0,00.
                                string val = m_newtable.GetFieldAsString(i, j);
                                if (val.Contains(","))
                                {
                                    excelIO.SetFormat(i + nProps + 1, j + 2, i + nProps + 1, j + 2, "0,00");
                                }
                                else if (val.Contains("."))
                                {
                                    excelIO.SetFormat(i + nProps + 1, j + 2, i + nProps + 1, j + 2, "0.00");
                                }
                                else
                                {
                                    excelIO.SetFormat(i + nProps + 1, j + 2, i + nProps + 1, j + 2, "0");
                                }
                                excelIO.SetValue(i + nProps, j + 1, val);
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    // Every other recognised type, UserTypeNumeric and the
                                    // activity types among them, gets the whole-column format 0.
                                    excelIO.SetFormat(1 + nProps, j + 2, recordCount + nProps, j + 2, "0");
                                }

                                excelIO.SetValue(i + nProps, j + 1, m_newtable.GetFieldAsString(i, j));
                            }
                        }
                        else
                        {
                            // A column whose type is not recognised is written from its string
                            // form and gets no format.
                            excelIO.SetValue(i + nProps, j + 1, m_newtable.GetFieldAsString(i, j));
                        }
                    }
                    // Write record status
                    if (r.IsRecordCreated)
                    {
                        // A created or a deleted record highlights the whole row through
                        // SetModStyle and gets + or - in the status column.
                        excelIO.SetModStyle(nProps + 1 + i);
                        modString = "+";
                    }
                    else if (r.IsRecordDeleted)
                    {
                        modString = "-";
                        excelIO.SetModStyle(nProps + 1 + i);
                    }
                    else
                    {
                        // For any other record, the modified field indexes are shown 1-based after
                        // #, and only those cells are highlighted, one column further right than
                        // SetValue uses. For example, mods {0, 3} give "#1,4" and styles on
                        // columns 2 and 5, while a record with no modifications gets =.
                        mods = r.GetModItemsList();
                        if (mods.Length > 0)
                        {
                            modString = "#";
                            for (int k = 0; k < mods.Length; k++)
                            {
                                if (k > 0)
                                {
                                    modString += ",";
                                }
                                modString += (mods[k] + 1);
                                int col = mods[k] + 2;
                                excelIO.SetModStyle(nProps + 1 + i, col);
                            }
                        }
                        else
                        {
                            modString = "=";
                        }
                    }
                    excelIO.SetValue(i + nProps, 0, modString);
                    // Progress is reported after every record as (recordCount, i), so the last
                    // INPROGRESS event carries recordCount - 1.
                    FireOnRecordsToXlsProgress(ProgressStatus.INPROGRESS, recordCount, i); //means un cours
                }
                // The file is saved and closed before FINISHED is raised, and FINISHED reports a
                // fixed 100 of 100 rather than the record count.
                excelIO.SaveData();
                excelIO.Close();
                FireOnRecordsToXlsProgress(ProgressStatus.FINISHED, 100, 100);
            }
            catch (Exception ex)
            {
                FireOnRecordsToXlsError("Failed to convert data to Excel: " + ex);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Fire an event for OnXlsToRecProgress (FINIHED, INPROGRESS, STARTING)
        /// fonction callback appelee par le thread "Converting"
        /// in: rien mais utilise m_filename
        /// out: rien
        /// </summary>
        private void LoadRecordsFromXlsThread()
        {
            int rowMax;
            int colMax;
            int row = 0;
            int col = 0;

            // A fresh table replaces m_newtable before anything is read, and its template is named
            // after the file without its extension, so loading "Plot7.xls" gives a template named
            // Plot7.
            m_newtable = new VScanTable();
            m_newtable.Template = new VScanTemplate();
            m_newtable.Template.Name = Path.GetFileNameWithoutExtension(m_filename);

            // STARTING carries no table; only FINISHED hands out m_newtable.
            FireOnXlsToRecordsProgress(ProgressStatus.STARTING, 0, 0, null);

            int startRow;
            int startCol;
            ExcelFileIO excelIO;

            try
            {
                if (isExcelInteropCompatible)
                {
                    excelIO = new ExcelFileIOInterop();
                }
                else
                {
                    excelIO = new ExcelFileIOInvoked();
                }
                excelIO.Open(m_filename);
                // RowCount and ColCount bound the scan, and both are narrowed below when the
                // header or the data ends earlier.
                rowMax = excelIO.RowCount;
                colMax = excelIO.ColCount;
                // The header layout is decided by cell (1,1). Text starting with i selects the
                // property-row layout; anything else selects the old two-row layout of names and
                // types.
                startRow = 0;
                startCol = 0;
                int gotTemplate = 0;

                //Open file as XLS file, definning new Excel type
                if (!excelIO.GetValue(1, 1).ToString().StartsWith("i"))
                {
                    //Support old type excel file
                    for (col = 1; col <= colMax; ++col)
                    {
                        // Old layout: row 1 gives the column names and row 2 the type codes. The
                        // first column with an empty or unrecognised type ends the header, and
                        // colMax is cut to the columns before it, so a blank type in column 3
                        // makes colMax 2.
                        Object name = excelIO.GetValue(1, col);
                        Object types = excelIO.GetValue(2, col);
                        if (types == null || types.ToString().Length == 0)
                        {
                            colMax = (col - 1);
                            break;
                        }
                        DBType dt = DBTypes.GetDBType(types.ToString());
                        if (dt == null)
                        {
                            colMax = (col - 1);
                            break;
                        }
                        VScanColumn c;
                        c = new VScanColumn((byte)dt.Index, name.ToString());
                        m_newtable.Template.AddColumn(c);
                    }
                    // Old-layout records start at row 3, column 1, directly below the two header
                    // rows.
                    startRow = 3; //start from row 3
                    startCol = 1; //start from col 1
                    if (colMax == 0)
                    {
                        // With no valid first column, the data loop below is skipped, and the
                        // caller gets FINISHED followed by an ERROR.
                        m_newtable.Status = VScanTable.TableStatus.TableHasNoHeader;
                    }
                    else
                    {
                        m_newtable.Status = VScanTable.TableStatus.TableHasOldTypeHeader;
                    }
                }
                else //Assume that if it's not XLS it's a XDB, only support that type
                {
                    // Property layout: each leading row whose first cell starts with i and names a
                    // known property sets that property for every column. The first row that fails
                    // either test ends the header and becomes the first record row.
                    for (row = 1; row <= rowMax; ++row)
                    {
                        Object name = excelIO.GetValue(row, 1);
                        if (!name.ToString().StartsWith("i"))
                        {
                            break;
                        }
                        VScanColumnInfoBlock.ColumnPropertyNumber prop = VScanColumnInfoBlock.ConvertStringToNumber(name.ToString());
                        if (prop == VScanColumnInfoBlock.ColumnPropertyNumber.CP_INVALID_PROPERTY)
                        {
                            break;
                        }
                        if (gotTemplate == 0)
                        {
                            // On the first property row the template gets colMax - 1 empty
                            // columns, because column 1 holds the property names; a sheet 5
                            // columns wide gives 4 template columns.
                            for (int i = 1; i < colMax; i++)
                            {
                                m_newtable.Template.AddColumn(new VScanColumn());
                                gotTemplate++;
                            }
                        }
                        if ((gotTemplate + 1) != colMax)
                        {
                            break;
                        }
                        for (col = 0; col < gotTemplate; col++)
                        {
                            // The value for template column col is read from sheet column col + 2,
                            // one past the property-name column.
                            m_newtable.Template.SetColumnPropertyValue(prop, col, excelIO.GetValue(row, col + 2).ToString());
                        }
                    }
                    // Records then start at the first row that is not a property row, in column 2.
                    startCol = 2; //start from col 2
                    startRow = row;
                }
                //If everything went fine, it means we get the full Table
                if (m_newtable.Status != VScanTable.TableStatus.TableHasNoHeader)
                {
                    // Each data row becomes one string array passed to AddRecordAsString. A
                    // missing first cell marks the end of the data by setting rowMax to the
                    // previous row, so a blank first cell on row 40 leaves row 39 as the last
                    // record. A missing later cell becomes an empty string.
                    for (row = startRow; row <= rowMax; ++row)
                    {
                        // The array has colMax entries, and the value of sheet column col is
                        // stored at index col - startCol.
                        string[] records = new string[colMax];
                        for (col = startCol; col <= colMax; ++col)
                        {
                            Object cellValue = excelIO.GetValue(row, col);
                            if (cellValue == null)
                            {
                                if (col == startCol)
                                {
                                    rowMax = (row - 1);
                                    records = null;
                                    break;
                                }
                                else
                                {
                                    cellValue = "";
                                }
                            }
                            records[col - startCol] = cellValue.ToString();
                        }
                        if (records != null)
                        {
                            m_newtable.AddRecordAsString(records);
                        }
                        // Progress is raised on every hundredth sheet row number, header rows
                        // included, with rowMax as the total.
                        if (row % 100 == 0)
                        {
                            FireOnXlsToRecordsProgress(ProgressStatus.INPROGRESS, rowMax, row, null);
                        }
                    }
                    FireOnXlsToRecordsProgress(ProgressStatus.FINISHED, 100, 100, m_newtable);
                }
                else
                {
                    // Without a header, FINISHED still delivers the table with its empty template
                    // before the ERROR event, so handlers receive both.
                    FireOnXlsToRecordsProgress(ProgressStatus.FINISHED, 100, 100, m_newtable);
                    FireOnXlsToRecordsError("Excel file has no template header");
                }
            }
            catch (Exception ex)
            {
                // The message includes the row and column that were being read when the exception
                // occurred. The return skips the Close step below.
                FireOnXlsToRecordsError("Error occurred during opening file as Excel-format, row=" +
                                        row + " column=" + col + "\r\nReason: " + ex);
                return;
            }
            try
            {
                // A failure while closing is reported as a separate ERROR, after FINISHED has
                // already been raised.
                excelIO.Close();
            }
            catch (Exception)
            {
                FireOnXlsToRecordsError("Error occurred during closing file");
            }
        }
        #endregion

        #region WORKSHEEBOOK FUNCTIONS

        /// <summary>
        /// Generate styles attributes of workbook
        /// in: styles of a workbook
        /// out: rien
        /// </summary>
        private void GenerateStyles(WorksheetStyleCollection styles)
        {
            // Defines the style IDs that the WriteXml cells refer to. The Default entry, renamed
            // Normal, sets the workbook's base alignment to right and bottom.
            WorksheetStyle styDefault = styles.Add("Default");
            styDefault.Name = "Normal";
            styDefault.Alignment.Horizontal = StyleHorizontalAlignment.Right;
            styDefault.Alignment.Vertical = StyleVerticalAlignment.Bottom;

            // nr is used for both header cells and numeric cells; its format 0 shows numbers
            // without decimals, so 12.7 shows as 13.
            WorksheetStyle styNumber = styles.Add("nr");
            styNumber.NumberFormat = "0";
            
            WorksheetStyle styShortDate = styles.Add("sd");
            styShortDate.Alignment.Horizontal = StyleHorizontalAlignment.Right;
            styShortDate.Alignment.Vertical = StyleVerticalAlignment.Bottom;
            styShortDate.NumberFormat = "Short Date";
            
            WorksheetStyle styShortTime = styles.Add("st");
            styShortTime.Alignment.Horizontal = StyleHorizontalAlignment.Right;
            styShortTime.Alignment.Vertical = StyleVerticalAlignment.Bottom;
            styShortTime.NumberFormat = "Short Time";
            
            WorksheetStyle styText = styles.Add("txt");
            // @ is Excel's text format, which keeps string-type cells exactly as entered.
            styText.NumberFormat = "@";
        }
        #endregion WORKSHEEBOOK FUNCTIONS

    } // fin classe ExcelFile


}//fin namespace VScanComm.Database
