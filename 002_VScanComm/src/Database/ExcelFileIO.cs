/*
 * Declares what an implementation must supply to open or create a spreadsheet file, read and write
 * cell values by row and column, apply styles and formats, and save and close it.
 */
namespace VScanComm.Database
{
    /// <summary>
    /// Defines interface to access an excel file.
    /// </summary>
    internal interface ExcelFileIO
    {
        void Open(string filename);
        void Create(string filename, int rows, int cols);
        void SaveData();
        void Close();
        void SetValue(int row, int col, object value);
        object GetValue(int row, int col);
        int RowCount { get; }
        int ColCount { get; }
        void SetHeaderStyles(int nrofcolumnproperties);
        void SetModStyle(int row, int col);
        void SetModStyle(int row);
        void SetFormat(int startrow, int startcol, int endrow, int endcol, string format);
    }
}
