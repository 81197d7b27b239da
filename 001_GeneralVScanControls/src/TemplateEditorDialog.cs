/*
 * Shows a VScan table template in a DataGridView for editing, and hands the edited template back
 * through the VScanTable property. Grid column 0 holds the column-property names, and each further
 * grid column is one template column. The property rows live in m_dataGridRow: SetFirstColumn,
 * AddColumn and InsertNewColumn fill them cell by cell, SetView puts them into the grid, and any
 * records go below them as read-only rows. The m_modified flag enables Save and makes Cancel ask
 * before discarding. Save builds a new template from the property rows and closes with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using VScanComm.Database;
using VScanComm.Types;

namespace General_V_Scan_Controls
{
    /// <summary>
    /// Summary description for TemplateEditorDialog.
    /// </summary>
    public class TemplateEditorDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Standard header strings of all DB types, in GetDBTypes order. Every type combo box gets
        /// these as its items, so an item's position equals the type's list index.
        /// </summary>
        private ArrayList m_typeTable;
        private System.Windows.Forms.Button m_btnSaveTemplate;
        private System.Windows.Forms.DataGridView m_dgvTemplate;
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
        private System.Windows.Forms.Button m_btnCancel;
        /// <summary>
        /// Full path of the template file. Like m_Pathname, it stays null until the Filename
        /// property is set.
        /// </summary>
        private string m_Filename;
        /// <summary>
        /// Directory part of m_Filename. While it is null, typing in the filename box changes
        /// nothing.
        /// </summary>
        private string m_Pathname;
        /// <summary>
        /// One detached row per column property of the template, in property-list order. Cell k of
        /// each row belongs to grid column k, so every column added or inserted must add or insert
        /// a cell in each of these rows at the same position.
        /// </summary>
        private System.Windows.Forms.DataGridViewRow[] m_dataGridRow;
        /// <summary>
        /// Table being edited. ClearGrid, the VScanTable setter and a Save with changes each
        /// replace it with a new object.
        /// </summary>
        private VScanTable m_VScanTable;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Written only through SetModificationStatus, so the Save button's Enabled state always
        /// matches it.
        /// </summary>
        private bool m_modified;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_LblName;
        private System.Windows.Forms.TextBox m_TxtBoxTemplateName;
        private System.Windows.Forms.Label m_LblFilename;
        private System.Windows.Forms.TextBox m_TxtBoxFilename;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_BtnInsertColumn;
        private System.Windows.Forms.ToolStripButton m_BtnDeleteColumn;
        private System.Windows.Forms.ToolStripButton m_BtnClearAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Longest text a user can type into a name cell.
        /// </summary>
        private static int MAX_NR_OF_COLUMN_CHARS = 10;
        private static int LAST_COLUMN_NR = 9000;

        /// <summary>
        /// Builds the controls, collects the type headers for the combo cells, and starts
        /// unmodified with Save disabled. It also starts with an empty table, so m_VScanTable is
        /// never null in the shown code.
        /// </summary>
        public TemplateEditorDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = "Template Editor";

            // Create a list of DBType stdHeaders to show in the dropdown

            DBType[] listOfTypes = DBTypes.GetDBTypes();

            m_typeTable = new ArrayList(listOfTypes.Length);
            for (int i = 0; i < listOfTypes.Length; i++)
            {
                m_typeTable.Add(listOfTypes[i].StdHeader);
            }

            // This has to come after InitializeComponent, because it sets the Save button's
            // Enabled property.
            SetModificationStatus(false);

            InitNewTable();
        }

        /// <summary>
        /// Set a new, empty table
        /// </summary>
        private void InitNewTable()
        {
            // Gives InsertColumn a template to read the property info from before any caller sets
            // a table.
            m_VScanTable = new VScanTable();
            m_VScanTable.Template = new VScanTemplate();
        }

        /// <summary>
        /// User canceled dialog box.
        /// Exit the template editor and see if user
        /// want to save the effort.
        /// </summary>
        private void m_btnCancel_Click(object sender,
                                       System.EventArgs e)
        {
            // save?
            if (m_modified)
            {
                // Only Yes closes the dialog with Cancel. No leaves it open with the edits in
                // place.
                DialogResult res =
                    MessageBox.Show("Changes are made and not saved, lose changes?",
                                    "Exit Template editor",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);

                if (res.Equals(DialogResult.Yes))
                {

                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Save the VScanTemplate to file in pathname
        /// change the state of the modified flags
        /// </summary>
        private void m_btnSaveTemplate_Click(object sender,
                                             System.EventArgs e)
        {
            // Save the template:
            // if no actions were taken, then
            //     leave the template as it was
            // else
            //     save the new template
            // end if

            // from grid to vscantable:
            // columns
            // for each column
            //    read info categories
            // next column

            if (m_modified)
            {
                // A fresh template is filled from the grid, so columns that were deleted in the
                // grid do not survive.
                VScanTemplate template = new VScanTemplate();
                int nrofcolumns = 0;
                int gridcols = m_dgvTemplate.Columns.Count;
                int nrofrows = m_dgvTemplate.Rows.Count;

                for (int row = 0; row < nrofrows; row++)
                {
                    // Rows are read from the top. The loop stops at the first row whose name cell
                    // does not start with "i" or does not convert to a known property. Record rows
                    // from AddRow start with "=", so they end the loop and never become
                    // properties.
                    string name = m_dgvTemplate[0, row].FormattedValue.ToString();

                    if (!name.StartsWith("i")) break;

                    VScanColumnInfoBlock.ColumnPropertyNumber propertyNumber = VScanColumnInfoBlock.ConvertStringToNumber(name);

                    if (propertyNumber == VScanColumnInfoBlock.ColumnPropertyNumber.CP_INVALID_PROPERTY) break;

                    // This runs on the first property row only.
                    if (nrofcolumns == 0)
                    {
                        // Grid column 0 holds the property names, so N grid columns give N - 1
                        // template columns; for example, 4 grid columns give 3 VScanColumns.
                        for (int i = 1; i < gridcols; i++)
                        {
                            template.AddColumn(new VScanColumn());
                            nrofcolumns++;
                        }
                    }
                    for ( int templatecol = 0; templatecol < nrofcolumns; templatecol++)
                    {
                        // Template column k is read from grid column k + 1, as shown text.
                        string value = m_dgvTemplate[templatecol + 1, row].FormattedValue.ToString();
                        template.SetColumnPropertyValue(propertyNumber, templatecol, value);
                    }
                }
                // The name is read from the text box at save time, whether or not it was edited.
                template.Name = m_TxtBoxTemplateName.Text;
                // The new table carries only the template; records of the previous table are not
                // copied into it.
                m_VScanTable = new VScanTable();
                m_VScanTable.Template = template;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Nothing changed, so m_VScanTable is left as it was.
                DialogResult = DialogResult.Cancel;
            }
            // The dialog closes either way. DialogResult tells the caller whether VScanTable holds
            // a new template.
            Close();
        }

        /// <summary>
        /// A new column will be inserted on the selected column position
        /// </summary>
        private void toolStripBtnInsertColumn_Click(object sender, System.EventArgs e)
        {
            // An insert always counts as a change.
            SetModificationStatus(true);
            InsertColumn();
        }

        /// <summary>
        /// Delete the selected column(s)
        /// </summary>
        private void m_BtnDeleteColumn_Click(object sender, System.EventArgs e)
        {
            // DeleteColumn marks the dialog modified only when a column is actually removed.
            DeleteColumn();
        }

        /// <summary>
        /// Clear all columns, rows and the recordlist
        /// </summary>
        private void m_BtnClearAll_Click(object sender, System.EventArgs e)
        {
            // ClearGrid marks the dialog modified even when the grid was already empty.
            ClearGrid();
        }

        /// <summary>
        /// Filename is changed, change the modificator status
        /// </summary>
        private void m_TxtBoxFilename_TextChanged(object sender, System.EventArgs e)
        {
            // This handler acts only after the Filename setter has stored a directory; before
            // that, text changes are ignored.
            if (m_Pathname != null)
            {
                Console.WriteLine("Filename text changed: " + m_TxtBoxFilename.Text);

                // The typed text is joined to the stored directory, so only the name part can be
                // changed here.
                string filename = Path.Combine(m_Pathname, m_TxtBoxFilename.Text);

                // Only a real change of the combined path marks the dialog modified; retyping the
                // same name does not.
                if (!m_Filename.Equals(filename))
                {
                    m_Filename = filename;
                    SetModificationStatus(true);
                }
            }
        }

        /// <summary>
        /// Template editor gets loaded
        /// </summary>
		private void TemplateEditorDialog_Load(object sender, System.EventArgs e)
		{

		}
        /// <summary>
        /// DataGridView got changed - update modification status
        /// </summary>
        private void m_dgvTemplate_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Starting an edit marks the dialog modified, even if the edit is cancelled or leaves
            // the value unchanged.
            SetModificationStatus(true);
        }

        /// <summary>
        /// Set the modification flag,
        /// the save button is disabled (enabled)
        /// if the flag is false (true)
        /// </summary>
        private void SetModificationStatus(bool modified)
        {
            m_modified = modified;
            // Save can only be pressed while the flag is true.
            m_btnSaveTemplate.Enabled = modified;
        }

        // Make a type column cell

        private DataGridViewCell createColumnTypeCell(int initindex)
        {
            // initindex is a DB type index, not an item position. GetDBType maps it to a type, and
            // GetDBTypesListIndex maps that type to the position of its header among the items,
            // which come from m_typeTable in the same order.
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            DataGridViewCellStyle style = new DataGridViewCellStyle();

            // set style
            cell.Style = style;
            cell.DropDownWidth = 200;
            cell.Items.AddRange(m_typeTable.ToArray());

            DBType type = DBTypes.GetDBType(initindex);
            int ix = DBTypes.GetDBTypesListIndex(type);
            cell.Value = cell.Items[ix];
            cell.ReadOnly = false;
            return cell;
        }
        // Make a boolean column cell

        private DataGridViewCell createColumnBooleanCell(bool value)
        {
            // Check box cell used for the read-only property.
            DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();

            cell.Value = value;
            cell.ReadOnly = false;
            return cell;
        }

        // Make a name column cell

        private DataGridViewCell createColumnNameCell(string headername)
        {
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();

            // Limits what the user can type into the cell to 10 characters.
            cell.MaxInputLength = MAX_NR_OF_COLUMN_CHARS;

            if (headername != null)
            {
                cell.Value = headername;
            }
            else
            {
                // A null header shows the first DB type's standard header instead.
                cell.Value = DBTypes.GetDBTypes()[0].StdHeader;
            }
            return cell;
        }

        // Make a data cell

        private DataGridViewCell createDataCell(object value)
        {
            // Grey styling marks data cells. A null value leaves the value and its type unset,
            // which is how NewColumn uses this cell as a column's cell template.
            DataGridViewCell cell = new DataGridViewTextBoxCell();

            cell.Style.BackColor = Color.FromArgb(200, 200, 200);
            cell.Style.ForeColor = Color.FromArgb(50, 50, 50);

            if (value != null)
            {
                cell.ValueType = value.GetType();
                cell.Value = value;
            }

            return cell;
        }

        /// <summary>
        /// add a row in the grid from the given record and template info
        /// </summary>
        private void AddRow(VScanTemplate template,
                            VScanRecord record)
        {
            // Record bytes are laid out field after field in template column order, each as long
            // as its column type's DataLength, and index is the running offset. For example, types
            // of length 4 then 2 take bytes 0–3 and then 4–5.
            DataGridViewRow gridrow = new DataGridViewRow();
            int index = 0;

            // Start with a key column
            gridrow.Cells.Add(createDataCell("="));

            for (int i = 0; i < template.Count; i++)
            {
                DBType dbtype = DBTypes.GetDBType(template.GetColumnType(i));

                byte[] data = new byte[dbtype.DataLength];

                for (int n = index; n < index + dbtype.DataLength; n++)
                {
                    data[n - index] = record.RecordData[n];
                }
                index += dbtype.DataLength;
                // FromRecordData turns the field's bytes into the value that is shown.
                DataGridViewCell cell = createDataCell(dbtype.FromRecordData(data));

                gridrow.Cells.Add(cell);
            }
            // Record rows are for display only and cannot be edited.
            gridrow.ReadOnly = true;

            m_dgvTemplate.Rows.Add(gridrow);
        }

        /// <summary>
        /// Programmatic sort mode is needed because the grid uses ColumnHeaderSelect, which
        /// DataGridView refuses while a column sorts automatically. It also keeps header clicks
        /// from sorting.
        /// </summary>
        private DataGridViewColumn NewColumn(string name)
        {
            DataGridViewColumn col = new DataGridViewColumn();

            col.CellTemplate = createDataCell(null);
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Name = name;
            col.HeaderText = name;
            return col;
        }

        /// <summary>
        /// RenumberColumns later overwrites names made from a number.
        /// </summary>
        private DataGridViewColumn NewColumn(int nr)
        {
            return NewColumn(nr.ToString());
        }

        /// <summary>
        /// Starts the property rows from scratch, with one new row per property, and adds the first
        /// grid column holding each property's name. The callers run it only on a grid with no
        /// columns, so that column is named "1".
        /// </summary>
        private void SetFirstColumn(VScanColumnInfoBlock colpropinfo)
        {
            VScanColumnInfoBlock.ColumnPropertyNumber[] proplist = colpropinfo.GetColumnPropertyList();

            int nrofpropertyinfo = proplist.Length;
            m_dataGridRow = new DataGridViewRow[nrofpropertyinfo];

            for (int i = 0; i < nrofpropertyinfo; i++)
            {
                m_dataGridRow[i] = new DataGridViewRow();
            }

            // Column-header selection lets whole columns be selected for insert and delete.
            m_dgvTemplate.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            m_dgvTemplate.AllowUserToOrderColumns = true;
            m_dgvTemplate.AllowDrop = true;

            // The name cells go into the detached rows, which SetView adds to the grid later.
            m_dgvTemplate.Columns.Add(NewColumn(m_dgvTemplate.Columns.Count + 1));

            for ( int i = 0; i < nrofpropertyinfo; i++)
            {
                DataGridViewCell cell = createColumnNameCell(colpropinfo.PropertyName(proplist[i]));
                m_dataGridRow[i].Cells.Add(cell);
                // Frozen rows stay in view when the grid scrolls.
                m_dataGridRow[i].Frozen = true;
            }
        }

        /// <summary>
        /// The first insert on an empty grid builds the property-name column from the current
        /// template's info block.
        /// </summary>
        private void InsertColumn()
        {
            if (m_dgvTemplate.Columns.Count == 0)
            {
                SetFirstColumn(m_VScanTable.Template.ColumnPropertyInfo);
            }

            int selectedgridcol;

            if (m_dgvTemplate.SelectedColumns.Count > 0)
            {
                // The new column goes at the first selected column's index. For example, with 4
                // columns and index 2 selected, it becomes index 2 and the old columns 2 and 3
                // move to 3 and 4; with nothing selected, it goes after the last column.
                selectedgridcol = m_dgvTemplate.SelectedColumns[0].Index;
            }
            else
            {
                selectedgridcol = m_dgvTemplate.Columns.Count;
            }
            // The grid rows are removed first, so the stored property rows are out of the grid
            // while a cell is inserted into each. SetView then adds them back.
            m_dgvTemplate.Rows.Clear();
            InsertNewColumn(m_VScanTable.Template, selectedgridcol);
            // After the insert, every column gets its position number again, and the property rows
            // are shown.
            RenumberColumns();
            SetView();
        }

        /// <summary>
        /// Defaults for a new column are name "New", the type with DB index 0, not read-only, and
        /// "0" for any other property. A cell factory that throws gives "??" instead.
        /// </summary>
        private void InsertNewColumn(VScanTemplate template,
                                     int destingrid)
        {
            VScanColumnInfoBlock.ColumnPropertyNumber[] propertylist = template.ColumnPropertyInfo.GetColumnPropertyList();

            int nrofpropertyinfo = propertylist.Length;

            m_dgvTemplate.Columns.Insert(destingrid, NewColumn(destingrid));

            DataGridViewCell cell = null;

            for (int i = 0; i < nrofpropertyinfo; i++)
            {
                try
                {
                    switch (propertylist[i])
                    {
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME:
                            cell = createColumnNameCell("New"); break;
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE:
                            cell = createColumnTypeCell(0); break;
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY:
                            cell = createColumnBooleanCell(false); break;
                        default: cell = createColumnNameCell("0"); break;
                    }
                }
                catch ( Exception )
                {
                    cell = createColumnNameCell("??");
                }
                // Inserting at destingrid keeps each row's cells lined up with the grid columns.
                m_dataGridRow[i].Cells.Insert(destingrid, cell);
                m_dataGridRow[i].Frozen = true;
            }
        }

        /// <summary>
        /// Appends a grid column that shows template column templatesourcecolnr, with one cell per
        /// property row built from the value's string form.
        /// </summary>
        private void AddColumn(VScanTemplate template,
                               int    templatesourcecolnr)
        {
            VScanColumnInfoBlock.ColumnPropertyNumber[] propertylist = template.ColumnPropertyInfo.GetColumnPropertyList();

            int nrofpropertyinfo = propertylist.Length;

            m_dgvTemplate.Columns.Add(NewColumn(m_dgvTemplate.Columns.Count + 1));

            DataGridViewCell cell = null;

            for (int i = 0; i < nrofpropertyinfo; i++)
            {
                try
                { 
                    object obj = template.GetColumnPropertyValue(propertylist[i], templatesourcecolnr, false);

                    string value = obj.ToString();

                    switch(propertylist[i])
                    {
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_NAME :
                            cell = createColumnNameCell(value); break;
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_TYPE :
                                // The type is looked up by the stored name; an unknown name is
                                // shown as the text "??" rather than a combo box.
                                DBType type = DBTypes.GetDBType(value);
                                if (type != null)
                                {
                                    cell = createColumnTypeCell(type.Index);
                                }
                                else
                                {
                                    cell = createColumnNameCell("??");
                                }
                                break;
                        case VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY :
                            bool bval = bool.Parse(value);
                                cell = createColumnBooleanCell(bval);
                                break;
                    default : cell = createColumnNameCell(value); break;
                   }
                }
                catch ( Exception )
                {
                    // A null property value, or a mandatory flag that bool.Parse rejects, throws
                    // here and shows "??" instead, as an unknown type name does above.
                    cell = createColumnNameCell("??");
                }
                m_dataGridRow[i].Cells.Add(cell);
                m_dataGridRow[i].Frozen = true;
            }
        }

        /// <summary>
        /// Every row is removed, including record rows, and the stored property rows are added back
        /// in property order.
        /// </summary>
        private void SetView()
        {
            m_dgvTemplate.Rows.Clear();

            for (int i = 0; i < m_dataGridRow.Length; i++)
            {
                m_dgvTemplate.Rows.Add(m_dataGridRow[i]);
            }
            m_dgvTemplate.ClearSelection();

            // Must go after clear selection...Otherwise the
            // last */first modified datacell will be highlighted
            m_dgvTemplate[m_dgvTemplate.ColumnCount - 1, 0].Selected = true;
        }

        /// <summary>
        /// Keeps the grid's top two rows as frozen header rows while it appends a column at the
        /// end. With no columns or fewer than two rows, two new empty rows are used; otherwise the
        /// top two are taken out of the grid and put back after the column is added.
        /// </summary>
        private void CreateNewColumn()
        {
            // If the row[0] and row[1] are none then create a new row
            // else pick up row(0) and row(1)

            DataGridViewRow row0;
            DataGridViewRow row1;

            if (m_dgvTemplate.Columns.Count == 0 || m_dgvTemplate.Rows.Count < 2)
            {
                row0 = new DataGridViewRow();
                row1 = new DataGridViewRow();

                m_dgvTemplate.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                m_dgvTemplate.AllowUserToOrderColumns = true;
                m_dgvTemplate.AllowDrop = true;
            }
            else
            {
                row0 = m_dgvTemplate.Rows[0];
                m_dgvTemplate.Rows.RemoveAt(0);
                row1 = m_dgvTemplate.Rows[0];
                m_dgvTemplate.Rows.RemoveAt(0);
            }

            m_dgvTemplate.Columns.Add(NewColumn(m_dgvTemplate.Columns.Count + 1));

            // first two rows cannot be maanged by the user

            row0.Frozen = true;
            row1.Frozen = true;

            // Inserting row1 at index 0 and then row0 at index 0 leaves row0 on top.
            m_dgvTemplate.Rows.Insert(0, row1);
            m_dgvTemplate.Rows.Insert(0, row0);

            m_dgvTemplate.ClearSelection();
            m_dgvTemplate[m_dgvTemplate.ColumnCount - 1, 0].Selected = true;
        }

        #region Accessors
        /// <summary>
        /// Clear the display grid
        /// </summary>
        private void ClearGrid()
        {
            // Empties the grid and starts a new table whose template has only the read-only and
            // default properties, in that order. The next InsertColumn sees no columns and builds
            // the property rows from this block.
            m_dgvTemplate.Rows.Clear();
            m_dgvTemplate.Columns.Clear();

            m_VScanTable = new VScanTable();
            m_VScanTable.Template = new VScanTemplate();
            VScanColumnInfoBlock cib = new VScanColumnInfoBlock();
            cib.AddProperty(VScanColumnInfoBlock.ColumnPropertyNumber.CP_READONLY);
            cib.AddProperty(VScanColumnInfoBlock.ColumnPropertyNumber.CP_DEFAULT);
            m_VScanTable.Template.ColumnPropertyInfo = cib;

            SetModificationStatus(true);
        }

        /// <summary>
        /// Collects the property numbers named in the grid's first column, top down, using the same
        /// stop rules as the save loop. With fewer than two rows, the block is empty.
        /// </summary>
        private VScanColumnInfoBlock GetColumnInfo(int colnr)
        {
            VScanColumnInfoBlock cib = new VScanColumnInfoBlock();

            if (m_dgvTemplate.Rows.Count >= 2)
            {
                for ( int row = 0; row < m_dgvTemplate.RowCount; row++ )
                {
                    DataGridViewCell cell = m_dgvTemplate[0, row];

                    string name = cell.FormattedValue.ToString();

                    if (!name.StartsWith("i")) break;

                    VScanColumnInfoBlock.ColumnPropertyNumber propertyNumber = VScanColumnInfoBlock.ConvertStringToNumber(name);

                    if (propertyNumber == VScanColumnInfoBlock.ColumnPropertyNumber.CP_INVALID_PROPERTY) break;

                    cib.AddProperty(propertyNumber);
                }
                return cib;
            }
            return new VScanColumnInfoBlock();
        }

        /// <summary>
        /// Renumber the columns using the column name
        /// </summary>
        private void RenumberColumns()
        {
            // Each column gets its 1-based position as name and header, and the second also gets "
            // (key)"; for example, 3 columns become "1", "2 (key)", "3".
            for (int i = 0; i < m_dgvTemplate.ColumnCount; i++)
            {
                string name = (i + 1).ToString();
                if (i == 1) name += " (key)";
                m_dgvTemplate.Columns[i].Name = name;
                m_dgvTemplate.Columns[i].HeaderText = name;
            }
        }

        private void DeleteColumn()
        {
            if (m_dgvTemplate.SelectedColumns.Count > 0)
            {
                // SelectedColumns shrinks after each removal, so its first entry is read again
                // until none are left.
                while (m_dgvTemplate.SelectedColumns.Count > 0)
                {
                    int gridcol = m_dgvTemplate.SelectedColumns[0].Index;

                    m_dgvTemplate.Columns.RemoveAt(gridcol);
                }
                RenumberColumns();
                SetModificationStatus(true);
            }
            else
            {
                // Without a selection nothing is removed, and the modification flag stays as it
                // was.
                MessageBox.Show(this,
                                "Please select a column to remove.",
                                "Column remove",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Property for the VScanTable
        /// </summary>
        public VScanTable VScanTable
        {
            get
            {
                // After an OK Save, this is a new table with the edited template and no records.
                return m_VScanTable;
            }
            set
            {
                if (value == null)
                {
                    // A null value resets the dialog to an empty template, and ClearGrid also
                    // marks it modified.
                    ClearGrid();
                }
                else
                {
                    m_VScanTable = value;

                    // A null template name leaves the name box unchanged.
                    if (m_VScanTable.Template.Name != null)
                    {
                        m_TxtBoxTemplateName.Text = m_VScanTable.Template.Name;
                    }

                    if ( m_VScanTable != null )
                    {
                        // remove previous objects
                        m_dgvTemplate.Rows.Clear();
                        // The grid is rebuilt in order: the property-name column, one column per
                        // template column, the property rows, and then one read-only row per
                        // record. SetView clears all rows, so records must be added after it.
                        m_dgvTemplate.Columns.Clear();

                        // create new objects
                        SetFirstColumn(m_VScanTable.Template.ColumnPropertyInfo);
                        for (int i = 0; i < m_VScanTable.Template.Count; i++)
                        {
                            AddColumn(m_VScanTable.Template, i);
                        }
                        SetView();

                        for (int i = 0; i < m_VScanTable.Count; i++)
                        {
                            AddRow(m_VScanTable.Template,
                                   m_VScanTable.GetRecord(i));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property for the filename
        /// </summary>
        public string Filename
        {
            get
            {
                return m_Filename;
            }
            set
            {
                m_Filename = value;
                // The title shows only the file name part of the path.
                this.Text = "Template Editor (" + Path.GetFileName(m_Filename) + ")";

                // Only the directory is kept here, and the filename box handler combines it with
                // the typed name. It is set before the text box, so the handler combines the new
                // directory and name into this filename and does not flag a modification.
                m_Pathname = Path.GetDirectoryName(m_Filename);
                m_TxtBoxFilename.Text = Path.GetFileName(m_Filename);
            }
        }
        #endregion

        private void m_TxtBoxTemplateName_Enter(object sender, EventArgs e)
        {
            // Just entering the name box marks the dialog modified and enables Save, even if
            // nothing is typed.
            SetModificationStatus(true);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer's container is disposed here; the base Form disposes the rest.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditorDialog));
            this.m_btnSaveTemplate = new System.Windows.Forms.Button();
            this.m_dgvTemplate = new System.Windows.Forms.DataGridView();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_LblName = new System.Windows.Forms.Label();
            this.m_TxtBoxTemplateName = new System.Windows.Forms.TextBox();
            this.m_LblFilename = new System.Windows.Forms.Label();
            this.m_TxtBoxFilename = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_BtnInsertColumn = new System.Windows.Forms.ToolStripButton();
            this.m_BtnDeleteColumn = new System.Windows.Forms.ToolStripButton();
            this.m_BtnClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvTemplate)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnSaveTemplate
            // 
            this.m_btnSaveTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSaveTemplate.Location = new System.Drawing.Point(715, 370);
            this.m_btnSaveTemplate.Name = "m_btnSaveTemplate";
            this.m_btnSaveTemplate.Size = new System.Drawing.Size(65, 23);
            this.m_btnSaveTemplate.TabIndex = 3;
            this.m_btnSaveTemplate.Text = "Save";
            this.toolTip1.SetToolTip(this.m_btnSaveTemplate, "Saves the template to file WITHOUT the records");
            this.m_btnSaveTemplate.UseVisualStyleBackColor = true;
            this.m_btnSaveTemplate.Click += new System.EventHandler(this.m_btnSaveTemplate_Click);
            // 
            // m_dgvTemplate
            // 
            this.m_dgvTemplate.AllowUserToDeleteRows = false;
            this.m_dgvTemplate.AllowUserToOrderColumns = true;
            this.m_dgvTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dgvTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvTemplate.Location = new System.Drawing.Point(94, 99);
            this.m_dgvTemplate.Name = "m_dgvTemplate";
            this.m_dgvTemplate.Size = new System.Drawing.Size(685, 259);
            this.m_dgvTemplate.TabIndex = 6;
            this.m_dgvTemplate.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.m_dgvTemplate_CellBeginEdit);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnCancel.Location = new System.Drawing.Point(93, 370);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.m_btnCancel.Size = new System.Drawing.Size(69, 23);
            this.m_btnCancel.TabIndex = 9;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_LblName
            // 
            this.m_LblName.AutoSize = true;
            this.m_LblName.Location = new System.Drawing.Point(12, 77);
            this.m_LblName.Name = "m_LblName";
            this.m_LblName.Size = new System.Drawing.Size(88, 13);
            this.m_LblName.TabIndex = 10;
            this.m_LblName.Text = "Template Name: ";
            // 
            // m_TxtBoxTemplateName
            // 
            this.m_TxtBoxTemplateName.Location = new System.Drawing.Point(94, 73);
            this.m_TxtBoxTemplateName.Name = "m_TxtBoxTemplateName";
            this.m_TxtBoxTemplateName.Size = new System.Drawing.Size(125, 20);
            this.m_TxtBoxTemplateName.TabIndex = 11;
            this.m_TxtBoxTemplateName.Enter += new System.EventHandler(this.m_TxtBoxTemplateName_Enter);
            // 
            // m_LblFilename
            // 
            this.m_LblFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LblFilename.AutoSize = true;
            this.m_LblFilename.Location = new System.Drawing.Point(475, 375);
            this.m_LblFilename.Name = "m_LblFilename";
            this.m_LblFilename.Size = new System.Drawing.Size(52, 13);
            this.m_LblFilename.TabIndex = 12;
            this.m_LblFilename.Text = "Filename:";
            // 
            // m_TxtBoxFilename
            // 
            this.m_TxtBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TxtBoxFilename.Location = new System.Drawing.Point(533, 372);
            this.m_TxtBoxFilename.Name = "m_TxtBoxFilename";
            this.m_TxtBoxFilename.Size = new System.Drawing.Size(144, 20);
            this.m_TxtBoxFilename.TabIndex = 13;
            this.m_TxtBoxFilename.TextChanged += new System.EventHandler(this.m_TxtBoxFilename_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BtnInsertColumn,
            this.m_BtnDeleteColumn,
            this.m_BtnClearAll,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(792, 53);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_BtnInsertColumn
            // 
            this.m_BtnInsertColumn.AutoSize = false;
            this.m_BtnInsertColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BtnInsertColumn.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnInsertColumn.Image")));
            this.m_BtnInsertColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_BtnInsertColumn.Name = "m_BtnInsertColumn";
            this.m_BtnInsertColumn.Size = new System.Drawing.Size(80, 50);
            this.m_BtnInsertColumn.Text = "Insert column";
            this.m_BtnInsertColumn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_BtnInsertColumn.ToolTipText = "Insert Column";
            this.m_BtnInsertColumn.Click += new System.EventHandler(this.toolStripBtnInsertColumn_Click);
            // 
            // m_BtnDeleteColumn
            // 
            this.m_BtnDeleteColumn.AutoSize = false;
            this.m_BtnDeleteColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BtnDeleteColumn.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnDeleteColumn.Image")));
            this.m_BtnDeleteColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_BtnDeleteColumn.Name = "m_BtnDeleteColumn";
            this.m_BtnDeleteColumn.Size = new System.Drawing.Size(80, 50);
            this.m_BtnDeleteColumn.Text = "Delete Column";
            this.m_BtnDeleteColumn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_BtnDeleteColumn.ToolTipText = "Remove column";
            this.m_BtnDeleteColumn.Click += new System.EventHandler(this.m_BtnDeleteColumn_Click);
            // 
            // m_BtnClearAll
            // 
            this.m_BtnClearAll.AutoSize = false;
            this.m_BtnClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BtnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnClearAll.Image")));
            this.m_BtnClearAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_BtnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_BtnClearAll.Name = "m_BtnClearAll";
            this.m_BtnClearAll.Size = new System.Drawing.Size(80, 50);
            this.m_BtnClearAll.Text = "Clear all";
            this.m_BtnClearAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_BtnClearAll.ToolTipText = "Clear template";
            this.m_BtnClearAll.Click += new System.EventHandler(this.m_BtnClearAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 53);
            // 
            // TemplateEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 405);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.m_TxtBoxFilename);
            this.Controls.Add(this.m_LblFilename);
            this.Controls.Add(this.m_TxtBoxTemplateName);
            this.Controls.Add(this.m_LblName);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_dgvTemplate);
            this.Controls.Add(this.m_btnSaveTemplate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TemplateEditorDialog";
            this.Text = "TemplateEditorDialog";
            this.Load += new System.EventHandler(this.TemplateEditorDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvTemplate)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
