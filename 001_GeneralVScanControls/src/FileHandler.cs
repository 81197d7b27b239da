/*
 * Runs the load and save flow for table files with .xls, .xml or .txt extensions, showing its
 * message boxes and file dialogs over a parent form. PrepareFileToSave checks the name, asks about
 * overwriting or picks another name through SelectFileToSave, and may make a numbered backup copy.
 * It returns a path or null. saveVScanTableToFile then deletes any existing file through
 * CheckFileCanBeAccessed and writes the table in the format its extension selects. The
 * autoOverwrite and backFile flags change the prompts and backups for the whole instance. It also
 * copies an examples folder into the user's documents.
 */
using System;
using System.Windows.Forms;
using System.IO;
using VScanComm.Database;

namespace General_V_Scan_Controls
{
    public class FileHandler
    {
        private Form m_parent;
        /// <summary>
        /// When true, PrepareFileToSave replaces an existing file without asking.
        /// </summary>
        private bool m_autoOverwrite;
        /// <summary>
        /// Gates CreateBackupFile completely, so even a "Yes, overwrite" answer makes no backup
        /// unless this is set.
        /// </summary>
        private bool m_backupFile;

        public FileHandler(Form parent)
        {
            m_parent = parent;
            m_autoOverwrite = false;
            m_backupFile = false;
        }

        public bool autoOverwrite
        {
            get { return m_autoOverwrite; }
            set { m_autoOverwrite = value; }
        }
        public bool backFile
        {
            get { return m_backupFile; }
            set { m_backupFile = value; }
        }

        /// <summary>
        /// The extension test ignores case, so "Data.XLS" passes. Null and any other extension
        /// fail.
        /// </summary>
        public bool isFilenameValid(string filename)
        {
            if (filename == null)
                return false;

            // for now only the extension is important..
            if (!filename.EndsWith(".xls", true, null) &&
                !filename.EndsWith(".xml", true, null) &&
                !filename.EndsWith(".txt", true, null))
                return false;

            return true;
        }
        /// <summary>
        /// For "C:\d\table.xls" the stem becomes "table.bk". Then "table.bk1", "table.bk2" and so
        /// on are tried until a free name is found, and the file is copied there. The name must
        /// contain a dot, or Substring throws. Names that passed isFilenameValid always have one.
        /// </summary>
        public void CreateBackupFile(string filename)
        {
            if (m_backupFile)
            {
                int i = 1;
                string filenamewithoutExtention = Path.GetFileName(filename);
                filenamewithoutExtention = filenamewithoutExtention.Substring(0, filenamewithoutExtention.LastIndexOf(".")) + ".bk";
                while (File.Exists(ReplaceFilename(filename, filenamewithoutExtention + i.ToString())))
                    i++;
                File.Copy(filename, ReplaceFilename(filename, filenamewithoutExtention + i.ToString())); ;
            }
        }
        public string ReplaceFilename(string fullFilename, string newFilename)
        {
            string filename = Path.GetFileName(fullFilename);
            // String.Replace swaps every occurrence of the name text in the whole path, not only
            // the last segment.
            return fullFilename.Replace(filename, newFilename);
        }
        // restore stupid old examples
        public void CopyExampleFiles()
        {
            // The source is relative to the process's current directory, and the target is under
            // the user's Personal (Documents) folder.
            string srcFolder = Environment.CurrentDirectory;
            srcFolder += "\\Examples";
            string dstFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dstFolder += "\\My V-Scan Files\\Examples";

            try
            {
                // copy new files
                copyDirectory(srcFolder, dstFolder);    // overwrite
            }
            catch (Exception)
            {
                // Any exception from the copy, including a missing source folder, ends up in this
                // one message.
                MessageBox.Show(m_parent, "Could not copy new examples files to \"My V-Scan File/Examples\", are previous examples files readonly?", "Initialisation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Copies recursively and overwrites existing files of the same name. A separator is
        /// appended to Dst so names can be concatenated directly. Src must exist, or
        /// GetFileSystemEntries throws.
        /// </summary>
        public void copyDirectory(string Src, string Dst)
        {
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar) Dst += Path.DirectorySeparatorChar;
            if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
            String[] Files = Directory.GetFileSystemEntries(Src);

            foreach (string Element in Files)
            {
                if (Directory.Exists(Element)) copyDirectory(Element, Dst + Path.GetFileName(Element));
                else File.Copy(Element, Dst + Path.GetFileName(Element), true);
            }

        }

        /// <summary>
        /// Tests access by deleting the existing file. A true result therefore means the old file
        /// is gone or was absent, and any backup must be made beforehand. On failure the user may
        /// retry indefinitely, and Cancel returns false.
        /// </summary>
        public bool CheckFileCanBeAccessed(string filename)
        {
            bool again = true;

            while (again)
            {
                try
                {
                    if (File.Exists(filename))
                        File.Delete(filename);
                    return true;
                }
                catch (Exception) // this handles both UnauthorizedAccess and FileNotFound
                {
                    DialogResult r = MessageBox.Show(m_parent, "Could not open file, is file openen in other application?",
                        "error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                    if (!r.Equals(DialogResult.Retry))
                        again = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the path to write, or null when the user cancels or ends with an invalid name.
        /// An invalid input name goes straight to the save dialog. An existing file is either
        /// overwritten silently, when autoOverwrite is set, or the user is asked: Yes backs it up,
        /// No picks another name, Cancel returns null.
        /// </summary>
        public string PrepareFileToSave(string filename, string message)
        {
            string tryfilename = filename;

            if (isFilenameValid(filename))
            {
                if (File.Exists(filename))
                {
                    if (m_autoOverwrite)
                    {
                        if (m_backupFile)
                            CreateBackupFile(filename);
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show(m_parent, message + "\r\n\r\nDo you want to overwrite the selected file "
                            + Path.GetFileName(filename) + "?\nPress No to select another file"
                            , "overwrite", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dr.Equals(DialogResult.No))
                            tryfilename = SelectFileToSave(filename);
                        else if (dr.Equals(DialogResult.Yes))
                            CreateBackupFile(filename);
                        else if (dr.Equals(DialogResult.Cancel))
                            return null;
                    }
                }
            }
            else
                tryfilename = SelectFileToSave(filename);

            // Catches the null that SelectFileToSave returns when its dialog is cancelled.
            if (!isFilenameValid(tryfilename))
                return null;

            return tryfilename;
        }

        public string SelectFileToSave(string filename)
        {

            SaveFileDialog of = new SaveFileDialog();

            if (filename == null)
                filename = "file.txt";
            of.AddExtension = true;
            of.CheckFileExists = false;
            of.CheckPathExists = true;

            of.FileName = Path.GetFileName(filename);
            of.InitialDirectory = Path.GetDirectoryName(filename);
            of.Filter = "Excel Files (*.xls)|*.xls|" +
                "ASCII Files (*.txt)|*.txt|" +
                "XML Files (*.xml)|*.xml";
            // Unknown extensions fall back to the TXT filter.
            if (filename.EndsWith(".xls", true, null))
                of.FilterIndex = (int)FileTypeIndex.XLS;
            else if (filename.EndsWith(".txt", true, null))
                of.FilterIndex = (int)FileTypeIndex.TXT;
            else if (filename.EndsWith(".xml", true, null))
                of.FilterIndex = (int)FileTypeIndex.XML;
            else
                of.FilterIndex = (int)FileTypeIndex.TXT;

            DialogResult dr = of.ShowDialog(m_parent);
            if (dr.Equals(DialogResult.OK))
            {
                // The extension is forced to match the chosen filter, so "report.dat" saved with
                // the ASCII filter becomes "report.txt".
                string filterfilename = of.FileName;
                if (of.FilterIndex == (int)FileTypeIndex.XLS)
                    filterfilename = Path.ChangeExtension(filterfilename, ".xls");
                else if (of.FilterIndex == (int)FileTypeIndex.TXT)
                    filterfilename = Path.ChangeExtension(filterfilename, ".txt");
                else if (of.FilterIndex == (int)FileTypeIndex.XML)
                    filterfilename = Path.ChangeExtension(filterfilename, ".xml");
                return filterfilename;
            }
            else
                return null;
        }

        /// <summary>
        /// Unlike SelectFileToSave, Cancel returns the name passed in, not null. For an unknown
        /// extension FilterIndex keeps the dialog's default.
        /// </summary>
        public string SelectFile(string filename, bool mustexist)
        {

            OpenFileDialog of = new OpenFileDialog();
            of.InitialDirectory = Path.GetDirectoryName(filename);
            of.FileName = Path.GetFileName(filename);
            of.CheckFileExists = mustexist;
            of.Filter = "Excel Files (*.xls)|*.xls|" +
                "ASCII Files (*.txt)|*.txt|" +
                "XML Files (*.xml)|*.xml";
            if (filename == null)
                of.FilterIndex = (int)FileTypeIndex.XLS;
            else if (filename.EndsWith(".xls", true, null))
                of.FilterIndex = (int)FileTypeIndex.XLS;
            else if (filename.EndsWith(".txt", true, null))
                of.FilterIndex = (int)FileTypeIndex.TXT;
            else if (filename.EndsWith(".xml", true, null))
                of.FilterIndex = (int)FileTypeIndex.XML;

            DialogResult dr = of.ShowDialog(m_parent);
            if (dr.Equals(DialogResult.OK))
            {
                string filterfilename = of.FileName;
                if (of.FilterIndex == (int)FileTypeIndex.XLS)
                    filterfilename = Path.ChangeExtension(filterfilename, ".xls");
                else if (of.FilterIndex == (int)FileTypeIndex.TXT)
                    filterfilename = Path.ChangeExtension(filterfilename, ".txt");
                else if (of.FilterIndex == (int)FileTypeIndex.XML)
                    filterfilename = Path.ChangeExtension(filterfilename, ".xml");
                return filterfilename;
            }
            else
                return filename;
        }

        /// <summary>
        /// The existing file is deleted before the format is chosen, so even an unknown extension
        /// loses the old file. For .xml and .txt the delete check runs a second time before
        /// writing.
        /// </summary>
        public void saveVScanTableToFile(Form form, string filename, VScanTable table)
        {
            bool ret = false;
            if (CheckFileCanBeAccessed(filename))
            {
                if (filename.EndsWith(".xls", true, null))
                {
                    ProgressDialog pd = new ProgressDialog();
                    pd.Filename = filename;
                    pd.ProgressObject = table;
                    if (!pd.ShowDialog(form, ProgressTypes.RECORDS_TO_XLS).Equals(DialogResult.OK))
                        MessageBox.Show(form, "Failed to convert data to file " + Path.GetFileName(filename), "error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                   // The XLS branch always counts as done, so a failed progress dialog shows only
                   // its own message and not the conversion error below.
                   ret = true;
                }
                else if (filename.EndsWith(".xml", true, null))
                {
                    if (CheckFileCanBeAccessed(filename))
                        ret = new TableFile().SaveRecordsToXml(filename, table);
                }
                else if (filename.EndsWith(".txt", true, null))
                {
                    if (CheckFileCanBeAccessed(filename))
                        ret = new TableFile().SaveRecordsToText(filename, table);
                }
                else
                    MessageBox.Show(m_parent, "Unknown file type", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Also shown after "Unknown file type", because ret stays false on that path.
                if (!ret)
                    MessageBox.Show(m_parent, "Error during data conversion","error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Values match the order of entries in the dialog filter strings, because
        /// FileDialog.FilterIndex starts at 1.
        /// </summary>
        private enum FileTypeIndex
        {
            XLS = 1,
            TXT = 2,
            XML = 3
        }
    }
}
