// Plain stand-in of Excel (Microsoft.Office.Interop.Excel), a host program: the members that
// ExcelFileIOInterop calls. A workbook holds the cells of its sheets, is saved as a SpreadsheetML
// file and opens such files; style calls are only accepted. register-excel.sh registers it as
// Excel 12 in Mono's registry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    public enum XlPattern { xlPatternSolid = 1, xlSolid = 1 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlThick = 4 }
    public enum XlHAlign { xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public class Application
    {
        public readonly Workbooks Workbooks = new Workbooks();
        public bool UserControl;

        public void Quit()
        {
            // Quit only drops the workbooks, and their unsaved cells with them; Excel also ends
            // its own process.
            Workbooks.Clear();
        }
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Add(object template)
        {
            // The template is ignored and each new workbook gets the one sheet Sheet1, as Excel
            // gives for xlWBATWorksheet.
            Workbook book = new Workbook();
            book.Worksheets.Add(new Worksheet { Name = "Sheet1" });
            base.Add(book);
            return book;
        }

        /// <summary>Opens a SpreadsheetML file; the other arguments are accepted.</summary>
        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            Workbook book = new Workbook();
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", Workbook.NS);
            foreach (XmlElement sheetNode in doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                Worksheet sheet = new Worksheet { Name = sheetNode.GetAttribute("Name", Workbook.NS) };
                int row = 0;
                foreach (XmlElement rowNode in sheetNode.SelectNodes("ss:Table/ss:Row", ns))
                {
                    row++;
                    int col = 0;
                    // Rows and cells are placed by their order alone; an ss:Index attribute, which
                    // Excel uses to skip ahead, is ignored.
                    foreach (XmlElement cellNode in rowNode.SelectNodes("ss:Cell", ns))
                    {
                        col++;
                        XmlElement data = (XmlElement)cellNode.SelectSingleNode("ss:Data", ns);
                        if (data == null) continue;
                        object value = data.InnerText;
                        // Only Number data becomes a double; DateTime and Boolean stay strings,
                        // where Excel's Value2 gives a double and a bool.
                        if (data.GetAttribute("Type", Workbook.NS) == "Number")
                            value = double.Parse(data.InnerText, CultureInfo.InvariantCulture);
                        sheet.SetCell(row, col, value);
                    }
                }
                book.Worksheets.Add(sheet);
            }
            base.Add(book);
            return book;
        }
    }

    public class Sheets : List<Worksheet>
    {
        /// <summary>1-based, as in Excel.</summary>
        public object get_Item(object index)
        {
            // A sheet name as index throws here, since only an int is cast; Excel also takes
            // names.
            return this[(int)index - 1];
        }
    }

    public class Workbook
    {
        public const string NS = "urn:schemas-microsoft-com:office:spreadsheet";

        public readonly Sheets Worksheets = new Sheets();
        public readonly Styles Styles = new Styles();

        public Sheets Sheets
        {
            get { return Worksheets; }
        }

        /// <summary>Saves the cells to the file as SpreadsheetML when saveChanges is true.</summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            if (!(bool)saveChanges) return;
            // The file is SpreadsheetML whatever its extension, where Excel writes the workbook's
            // own file format.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create((string)filename, settings))
            {
                w.WriteStartElement("Workbook", NS);
                w.WriteAttributeString("xmlns", "ss", null, NS);
                foreach (Worksheet sheet in Worksheets)
                {
                    w.WriteStartElement("Worksheet", NS);
                    w.WriteAttributeString("Name", NS, sheet.Name);
                    w.WriteStartElement("Table", NS);
                    for (int row = 1; row <= sheet.RowCount; row++)
                    {
                        w.WriteStartElement("Row", NS);
                        for (int col = 1; col <= sheet.ColCount; col++)
                        {
                            object value = sheet.GetCell(row, col);
                            w.WriteStartElement("Cell", NS);
                            if (value != null)
                            {
                                bool number = value is double || value is int;
                                w.WriteStartElement("Data", NS);
                                w.WriteAttributeString("Type", NS, number ? "Number" : "String");
                                w.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
                                w.WriteEndElement();
                            }
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    public class Styles
    {
        private readonly Dictionary<string, Style> m_Styles = new Dictionary<string, Style>();

        /// <summary>Throws for a name that was not added, as Excel does.</summary>
        public Style this[object name]
        {
            get { return m_Styles[(string)name]; }
        }

        public Style Add(string name, object basedOn)
        {
            return m_Styles[name] = new Style();
        }
    }

    public class Style
    {
        public readonly Font Font = new Font();
        public readonly Interior Interior = new Interior();
        public readonly Borders Borders = new Borders();
        public object HorizontalAlignment;
        public object NumberFormat;
    }

    public class Font
    {
        public object Name;
        public object Size;
        public object Color;
    }

    public class Interior
    {
        public object Color;
        public object Pattern;
    }

    public class Border
    {
        public object LineStyle;
        public object Weight;
        public object ColorIndex;
    }

    public class Borders
    {
        private readonly Dictionary<XlBordersIndex, Border> m_Borders = new Dictionary<XlBordersIndex, Border>();

        public Border this[XlBordersIndex index]
        {
            get
            {
                Border border;
                if (!m_Borders.TryGetValue(index, out border)) m_Borders[index] = border = new Border();
                return border;
            }
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<long, object> m_Cells = new Dictionary<long, object>();
        public string Name;
        public int RowCount;
        public int ColCount;

        internal object GetCell(int row, int col)
        {
            object value;
            return m_Cells.TryGetValue(((long)row << 32) | (uint)col, out value) ? value : null;
        }

        internal void SetCell(int row, int col, object value)
        {
            m_Cells[((long)row << 32) | (uint)col] = value;
            if (value == null) return;
            RowCount = Math.Max(RowCount, row);
            ColCount = Math.Max(ColCount, col);
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        public Range UsedRange
        {
            get { return new Range(this, 1, 1, RowCount, ColCount); }
        }

        public Range get_Range(object cell1, object cell2)
        {
            // Both corners must be Range objects; Excel also takes address strings such as A1.
            Range from = (Range)cell1;
            Range to = (Range)cell2;
            return new Range(this, from.Row, from.Column, to.Row, to.Column);
        }
    }

    /// <summary>A rectangle of cells, rows and columns 1-based and inclusive.</summary>
    public class Range
    {
        private readonly Worksheet m_Sheet;
        public readonly int Row;
        public readonly int Column;
        private readonly int m_LastRow;
        private readonly int m_LastColumn;
        public object Style;
        public object NumberFormat = "General";

        public Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            m_Sheet = sheet;
            Row = row;
            Column = column;
            m_LastRow = lastRow;
            m_LastColumn = lastColumn;
        }

        public Range this[object row, object column]
        {
            get
            {
                int r = Row + (int)row - 1;
                int c = Column + (int)column - 1;
                return new Range(m_Sheet, r, c, r, c);
            }
        }

        /// <summary>
        /// A single cell gives its value; more cells give a 1-based object[,]. A set takes an array of
        /// any lower bounds and writes it from the range's first cell.
        /// </summary>
        public object Value2
        {
            get
            {
                if (Row == m_LastRow && Column == m_LastColumn) return m_Sheet.GetCell(Row, Column);
                int rows = m_LastRow - Row + 1;
                int cols = m_LastColumn - Column + 1;
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, cols }, new[] { 1, 1 });
                for (int r = 1; r <= rows; r++)
                    for (int c = 1; c <= cols; c++)
                        values[r, c] = m_Sheet.GetCell(Row + r - 1, Column + c - 1);
                return values;
            }
            set
            {
                object[,] values = value as object[,];
                if (values == null)
                {
                    // A single value fills only the first cell, where Excel writes it into every
                    // cell of the range.
                    m_Sheet.SetCell(Row, Column, value);
                    return;
                }
                int r0 = values.GetLowerBound(0), c0 = values.GetLowerBound(1);
                for (int r = r0; r <= values.GetUpperBound(0); r++)
                    for (int c = c0; c <= values.GetUpperBound(1); c++)
                        m_Sheet.SetCell(Row + r - r0, Column + c - c0, values[r, c]);
            }
        }

        public Range Columns
        {
            // Gives this same range, where Excel widens it to whole columns.
            get { return this; }
        }

        public Range EntireColumn
        {
            get { return this; }
        }

        public Range CurrentRegion
        {
            // The sheet's used range; Excel gives the filled block around the range, up to empty
            // rows and columns.
            get { return m_Sheet.UsedRange; }
        }

        public object Select()
        {
            return true;
        }

        public object AutoFit()
        {
            return true;
        }
    }
}
