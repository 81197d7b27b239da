// Small working replacement of CarlosAg.ExcelXmlWriter, which is not served: the members that
// ExcelFile.WriteXml calls, writing the workbook as a SpreadsheetML 2003 file.
using System;
using System.Collections.Generic;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public enum DataType { String, Number, DateTime, Boolean }
    public enum StyleHorizontalAlignment { Automatic, Left, Center, Right }
    public enum StyleVerticalAlignment { Automatic, Top, Center, Bottom }

    public class DocumentProperties
    {
        public string Author;
        public string LastAuthor;
        public DateTime Created;
        public DateTime LastSaved;
    }

    public class ExcelWorkbook
    {
        public int WindowHeight;
        public int WindowWidth;
        public int WindowTopX;
        public int WindowTopY;
        public bool ProtectWindows;
        public bool ProtectStructure;
    }

    public class StyleAlignment
    {
        public StyleHorizontalAlignment Horizontal;
        public StyleVerticalAlignment Vertical;
    }

    public class WorksheetStyle
    {
        public readonly string ID;
        public string Name;
        public string NumberFormat;
        public readonly StyleAlignment Alignment = new StyleAlignment();

        public WorksheetStyle(string id)
        {
            ID = id;
        }
    }

    public class WorksheetStyleCollection : List<WorksheetStyle>
    {
        public WorksheetStyle Add(string id)
        {
            WorksheetStyle style = new WorksheetStyle(id);
            Add(style);
            return style;
        }
    }

    public class WorksheetCell
    {
        public string Text;
        public DataType Type;
        public string StyleID;
    }

    public class WorksheetCellCollection : List<WorksheetCell>
    {
        public WorksheetCell Add(string text, DataType type, string styleId)
        {
            WorksheetCell cell = new WorksheetCell { Text = text, Type = type, StyleID = styleId };
            Add(cell);
            return cell;
        }
    }

    public class WorksheetRow
    {
        public readonly WorksheetCellCollection Cells = new WorksheetCellCollection();
    }

    public class WorksheetRowCollection : List<WorksheetRow>
    {
        public WorksheetRow Add()
        {
            WorksheetRow row = new WorksheetRow();
            Add(row);
            return row;
        }
    }

    public class WorksheetColumnCollection : List<int>
    {
    }

    public class WorksheetTable
    {
        public int ExpandedColumnCount;
        public int ExpandedRowCount;
        public int FullColumns;
        public int FullRows;
        public readonly WorksheetRowCollection Rows = new WorksheetRowCollection();
        public readonly WorksheetColumnCollection Columns = new WorksheetColumnCollection();
    }

    public class WorksheetOptions
    {
        public bool Selected;
        public bool ProtectObjects;
        public bool ProtectScenarios;
    }

    public class Worksheet
    {
        public readonly string Name;
        public readonly WorksheetTable Table = new WorksheetTable();
        public readonly WorksheetOptions Options = new WorksheetOptions();

        public Worksheet(string name)
        {
            Name = name;
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            Add(sheet);
            return sheet;
        }
    }

    public class Workbook
    {
        public const string NS = "urn:schemas-microsoft-com:office:spreadsheet";

        public readonly DocumentProperties Properties = new DocumentProperties();
        public readonly ExcelWorkbook ExcelWorkbook = new ExcelWorkbook();
        public readonly WorksheetStyleCollection Styles = new WorksheetStyleCollection();
        public readonly WorksheetCollection Worksheets = new WorksheetCollection();

        public void Save(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", NS);
                w.WriteAttributeString("xmlns", "ss", null, NS);
                // Only Author and LastAuthor are written; Created and LastSaved are kept but left
                // out, while the library writes them too.
                w.WriteStartElement("DocumentProperties", "urn:schemas-microsoft-com:office:office");
                w.WriteElementString("Author", Properties.Author);
                w.WriteElementString("LastAuthor", Properties.LastAuthor);
                w.WriteEndElement();
                // The ExcelWorkbook window and protection settings are never written here, unlike
                // the library, which puts them in an ExcelWorkbook element.
                w.WriteStartElement("Styles", NS);
                foreach (WorksheetStyle style in Styles)
                {
                    w.WriteStartElement("Style", NS);
                    w.WriteAttributeString("ID", NS, style.ID);
                    if (style.Name != null) w.WriteAttributeString("Name", NS, style.Name);
                    w.WriteStartElement("Alignment", NS);
                    if (style.Alignment.Horizontal != StyleHorizontalAlignment.Automatic)
                        w.WriteAttributeString("Horizontal", NS, style.Alignment.Horizontal.ToString());
                    if (style.Alignment.Vertical != StyleVerticalAlignment.Automatic)
                        w.WriteAttributeString("Vertical", NS, style.Alignment.Vertical.ToString());
                    w.WriteEndElement();
                    if (style.NumberFormat != null)
                    {
                        w.WriteStartElement("NumberFormat", NS);
                        w.WriteAttributeString("Format", NS, style.NumberFormat);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in Worksheets)
                {
                    w.WriteStartElement("Worksheet", NS);
                    w.WriteAttributeString("Name", NS, sheet.Name);
                    w.WriteStartElement("Table", NS);
                    // FullColumns and FullRows are kept but not written as attributes, as the
                    // library writes them.
                    w.WriteAttributeString("ExpandedColumnCount", NS, sheet.Table.ExpandedColumnCount.ToString());
                    w.WriteAttributeString("ExpandedRowCount", NS, sheet.Table.ExpandedRowCount.ToString());
                    foreach (int width in sheet.Table.Columns)
                    {
                        w.WriteStartElement("Column", NS);
                        w.WriteAttributeString("Width", NS, width.ToString());
                        w.WriteEndElement();
                    }
                    foreach (WorksheetRow row in sheet.Table.Rows)
                    {
                        w.WriteStartElement("Row", NS);
                        foreach (WorksheetCell cell in row.Cells)
                        {
                            w.WriteStartElement("Cell", NS);
                            if (cell.StyleID != null) w.WriteAttributeString("StyleID", NS, cell.StyleID);
                            w.WriteStartElement("Data", NS);
                            w.WriteAttributeString("Type", NS, cell.Type.ToString());
                            w.WriteString(cell.Text);
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    // Only Selected is written; ProtectObjects and ProtectScenarios are kept but
                    // dropped, while the library writes them as well.
                    w.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
                    if (sheet.Options.Selected) w.WriteElementString("Selected", "");
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }
}
