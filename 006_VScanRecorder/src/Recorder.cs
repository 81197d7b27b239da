/*
 * Reads framed ASCII messages from a serial port and shows them as tag IDs, an activity table and
 * a snapshot graph. Each serial read is split into frames by DisplayData, which port_DataReceived
 * calls on the port's thread and which re-runs itself on the UI thread before touching any
 * control. ID and activity frames go through StoreVScanData into the bound DataTable, snapshot
 * frames are gathered in a SnapshotData until it reports complete and are then plotted, and every
 * frame is written to the colored message log. The Open/Close button and FormClosing own the
 * port's lifetime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.IO;
namespace V_Scan_Recorder
{
    public partial class Recorder : Form
    {
        /// <summary>
        /// Builds the form, loads the port list, sets control enabling for a closed port and binds
        /// the activity grid before the serial events are hooked, so no handler can run against an
        /// unbuilt table or grid.
        /// </summary>
        public Recorder()
        {
            InitializeComponent();
            InitializeComportComboxValues();
            EnableControls();
            InitVScanDataTable();
            m_comport.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
            m_comport.ErrorReceived += new SerialErrorReceivedEventHandler(port_ComportError);
            m_comport.Disposed += new EventHandler(port_DisposedEventHandler);
            // The type field is shown only after a frame that carries a tag type, and is hidden
            // again by each frame that begins with 0x02.
            m_txtType.Visible = false;
            m_lblTagType.Visible = false;
        }

        /// <summary>
        /// Save user selected preferences and settings on close.
        /// </summary>
        private void SaveSettings()
        {
            // Keeps the port name as text, so the next start selects it again only if a port of
            // that name still exists.
            Properties.Settings.Default.PortName = m_cmbPortName.Text;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Populate dropdown with current comport names.
        /// </summary>
        private void InitializeComportComboxValues()
        {
            // Rebuilt on every click of the dropdown, so ports added or removed since the last
            // click show up.
            m_cmbPortName.Items.Clear();
            foreach (string port in SerialPort.GetPortNames())
            {
                m_cmbPortName.Items.Add(port);
            }

            // The saved name wins; otherwise the first detected port is taken, and with none at
            // all the form reports it and closes.
            if (m_cmbPortName.Items.Contains(Properties.Settings.Default.PortName))
            {
                m_cmbPortName.Text = Properties.Settings.Default.PortName;
            }
            else if (m_cmbPortName.Items.Count > 0)
            {
                m_cmbPortName.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this, "There are no COM Ports detected on this computer." +
                    "\nPlease install a COM Port and restart this app.", 
                    "No COM Ports Installed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Creates the in-memory table behind the Record tab: ID, Date, Time, Act, Per, A, B and A1
        /// to A14, 21 string columns, matching the 21-entry row built by StoreVScanData.
        /// </summary>
        private void InitVScanDataTable()
        {
            ds = new DataSet("V-ScanRecording");
            // Declare DataTable and DataColumn variables.
            dt = new DataTable("Tags");
            DataColumn column;

            // Create new DataColumn, set DataType,
            // ColumnName and add to DataTable.
            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "ID";
            // ID is the primary key, which lets StoreVScanData find and replace an earlier row for
            // the same tag with Rows.Find.
            column.Unique = true;
            dt.Columns.Add(column);
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = column;
            dt.PrimaryKey = PrimaryKeyColumns;
            dt.Columns.Add("Date", typeof(string));
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Act", typeof(string));
            dt.Columns.Add("Per", typeof(string));
            dt.Columns.Add("A", typeof(string));
            dt.Columns.Add("B", typeof(string));
            for (int i = 1; i <= 14; i++)
            {
                dt.Columns.Add("A" + i, typeof(string));
            }
            // Add DataTable to DataSet.
            ds.Tables.Add(dt);

            // Binding through the DataSet with the table name as DataMember makes the grid
            // generate one column per table column; the loop below relies on those generated
            // columns.
            m_dgvActivityData.DataSource = ds;
            m_dgvActivityData.DataMember = ds.Tables[0].TableName;

            // ID, Date, Time and Act get fixed widths; the Per column and every sample column get
            // 35 pixels.
            foreach (DataGridViewColumn gridColumn in m_dgvActivityData.Columns)
            {
                gridColumn.ReadOnly = true;
                if (gridColumn.Name.Equals("ID"))
                {
                    gridColumn.Width = 100;
                }
                else if (gridColumn.Name.Equals("Date"))
                {
                    gridColumn.Width = 70;
                }
                else if (gridColumn.Name.Equals("Time"))
                {
                    gridColumn.Width = 55;
                }
                else if (gridColumn.Name.Equals("Act"))
                {
                    gridColumn.Width = 50;
                }
                else
                {
                    gridColumn.Width = 35;
                }
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Style.BackColor = Color.White;
                gridColumn.CellTemplate = cell;
            }
            m_dgvActivityData.RowHeadersVisible = false;
        }

        /// <summary>
        /// Appends one line to the message log in the color chosen by the tag type, whose int value
        /// indexes LogMsgTypeColor.
        /// </summary>
        private void Log(TagType msgtype, string msg)
        {
            if (m_rtbLog != null)
            {
                // Invoke moves the work to the UI thread, since Log is reached from DisplayData
                // and may be called while handling serial data.
                m_rtbLog.Invoke(new EventHandler(delegate
                {
                    m_rtbLog.SelectedText = string.Empty;
                    m_rtbLog.SelectionFont = new Font(m_rtbLog.SelectionFont, FontStyle.Bold);
                    m_rtbLog.SelectionColor = LogMsgTypeColor[(int)msgtype];
                    m_rtbLog.AppendText(msg);
                    // A line break is added only when the message does not already end in one, so
                    // each message starts on its own line.
                    if(!msg.EndsWith("\r") && !msg.EndsWith("\r\n"))
                        m_rtbLog.AppendText("\r\n");
                    m_rtbLog.ScrollToCaret();
                }));
            }
        }

        /// <summary>
        /// Ties the button text and the three group boxes to the port's real open state; it is
        /// called after every open or close attempt, including failed ones.
        /// </summary>
        private void EnableControls()
        {
            if (m_comport.IsOpen)
            {
                m_btnStart.Text = "&Close";
                m_grpBoxTagInfo.Enabled = true;
                m_grpBoxIdLogging.Enabled = true;
                m_grpActivity.Enabled = true;
            }
            else
            {
                m_btnStart.Text = "&Open";
                m_grpBoxTagInfo.Enabled = false;
                m_grpBoxIdLogging.Enabled = false;
                m_grpActivity.Enabled = false;
            }
            m_btnStart.Select();
        }

        /// <summary>
        /// Turns one message into a 21-entry row and stores it, replacing any earlier row with the
        /// same ID. Fields the message is too short to reach stay empty strings.
        /// </summary>
        private void StoreVScanData(string str)
        {
            string[] row = new string[3 + 14 + 4];
            for (int i = 0; i < row.Length; i++)
            {
                row[i] = "";
            }

            // Frames starting with "O04" carry no date or time; their fields are placed one column
            // earlier than in the 0x02 layout below.
            if (str.StartsWith("O04"))
            {
                // Fifteen characters from index 7: the 3-character country code followed by the
                // 12-digit ID, the same span DisplayData shows in two boxes.
                row[0] = str.Substring(7, 15);
                if (str.Length >= 28)
                {
                    // In this layout the Date column receives characters 23 to 27 and the Time
                    // column characters 31 and 32, and the sixteen scaled values fill Act through
                    // A12.
                    row[1] = str.Substring(23, 5);

                    if (str.Length > 33)
                    {
                        try
                        {
                            // Each stored value is a 3-digit field times this 3-digit scale; for
                            // example a scale of "002" and a field of "050" store "100".
                            int scale = int.Parse(str.Substring(28, 3));
                            int timecons = int.Parse(str.Substring(31, 2));
                            row[2] = str.Substring(31, 2);

                            for (int i = 0; i < 16; i++)
                            {
                                int value = int.Parse(str.Substring(33+i*3, 3)) * scale;
                                row[i + 3] = value.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any parse or length failure inside the block marks all sixteen value
                            // cells with "?" rather than dropping the row.
                            for (int i = 0; i < 16; i++)
                            {
                                row[i + 3] = "?";
                            }
                        }
                    }
                }
            }
            else
            {
                // In the 0x02 layout the country code starts at index 8, so the 15-character ID
                // starts one position later than in the O04 layout.
                row[0] = str.Substring(8, 15);
                // Six digits YYMMDD become "20YY-MM-DD" by inserting "20" in front and dashes
                // after the year and month.
                string date = str.Substring(23, 6);
                date = date.Insert(0, "20");
                date = date.Insert(4, "-");
                date = date.Insert(7, "-");
                row[1] = date;
                // Six digits hhmmss become "hh:mm:ss"; "123456" becomes "12:34:56".
                string time = str.Substring(29, 6);
                time = time.Insert(2, ":");
                time = time.Insert(5, ":");
                row[2] = time;

                // Act needs at least 40 characters and the scaled values need at least 86; a
                // shorter message keeps only ID, date and time.
                if (str.Length >= 40)
                {
                    row[3] = str.Substring(35, 5);

                    if (str.Length >= 86)
                    {
                        try
                        {
                            int scale = int.Parse(str.Substring(40, 3));
                            int timecons = int.Parse(str.Substring(43, 2));
                            row[4] = str.Substring(43, 2);

                            for (int i = 0; i < 16; i++)
                            {
                                // The sixteen values start at index 45, three characters each, and
                                // go to columns A, B and A1 to A14.
                                int value = int.Parse(str.Substring(45 + i * 3, 3)) * scale;
                                row[i + 5] = value.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            for (int i = 0; i < 16; i++)
                            {
                                row[i + 5] = "?";
                            }
                        }
                    }
                }
            }

            DataRow dr;
            try
            {
                // Any error from the lookup is treated as no earlier row, so the new row is still
                // added.
                dr = dt.Rows.Find(row[0]);
            }
            catch (Exception ex)
            {
                dr = null;
            }
            // Removing before adding keeps one row per ID and moves the latest reading for a tag
            // to the end of the grid.
            if (dr != null)
             dt.Rows.Remove(dr);
            
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Parses one frame starting at startindex and returns how many bytes it used; 0 tells the
        /// caller to stop reading this buffer. A 0x02 frame always returns 0, so it takes the rest
        /// of the read.
        /// </summary>
        private int DisplayData(byte[] buffer, int startindex)
        {
            string Datastr = null;
            int retvalue = 0;

            // Called from the serial thread; the call is re-run on the UI thread with the same
            // arguments and its count is passed back to the caller.
            if (m_txtIdCountryCode.InvokeRequired || m_dgvActivityData.InvokeRequired ||
                m_NTGrphSnapshot.InvokeRequired)
            {
                DisplayDataCallback delg = new DisplayDataCallback(DisplayData);
                return (int)this.Invoke(delg, new object[] { buffer, startindex });
            }
            else
            {
                TagType msgtype = TagType.NoId;
                string strbuff = "";
                // Every byte becomes one char, so string indices below equal byte offsets from
                // startindex.
                for (int i = startindex; i < buffer.Length; i++)
                {
                    strbuff += (char)buffer[i];
                }

                int length = strbuff.Length;

                if (buffer[startindex] == 0x02)  // Start of a message
                {
                    Datastr = strbuff;
                    m_txtType.Visible = false; 
                    m_lblTagType.Visible = false;

                    // A read can end inside the message. One that does not reach the end of the
                    // ID, date and time is only logged.
                    if (Datastr.Length >= 35)
                    {
                        // Country code at 8 to 10 and ID at 11 to 22; an all-zero ID is shown but
                        // never stored.
                        m_txtIdCountryCode.Text = Datastr.Substring(8, 3);
                        string id = Datastr.Substring(11, 12);
                        m_txtIdNumber.Text = id;
                        if (!id.Equals("000000000000"))
                            StoreVScanData(Datastr);
                    }

                    // 0x02 frames are logged with TagType.NoId, whatever the tag.
                    Log(msgtype, Datastr);
                }
                else if(strbuff.StartsWith("L"))  
                {
                    // Looking for length byte
                    try
                    {
                        // Frame layout is "L", two decimal digits giving the payload length, the
                        // payload, then CR. For "L05ABCDE" followed by CR: len is 5, index 8 holds
                        // CR, the payload is "ABCDE" and 9 bytes are used.
                        int len = int.Parse(strbuff.Substring(1, 2));
                        // If the CR is not where the length says, the payload stays null, 0 is
                        // returned and the frame is logged as wrong format; an index past the end
                        // is caught below the same way.
                        if (strbuff[len + 3] == 0x0d)
                        {
                            Datastr = strbuff.Substring(3, len);
                            retvalue = (len + 3 + 1);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Length wasn't found in the first 3 character of the string
                        retvalue = 0;
                    }
                        if (Datastr != null)
                        {
                            if (Datastr.StartsWith("O04"))
                            {
                                // The payload after "O04" selects the handling: "P0" is an ID
                                // message, "P16" a snapshot part, anything else is only logged.
                                string opcodetemp = Datastr.Substring(3);
                                if (opcodetemp.StartsWith("P0"))
                                {
                                    // This is a VScan ID message 
                                    m_txtIdCountryCode.Text = Datastr.Substring(7, 3);
                                    m_txtIdNumber.Text = Datastr.Substring(10, 12);
                                    // The tag type is the ASCII digit at payload index 22; '0'
                                    // gives 0, which is shown but not stored.
                                    byte typeIndex = (byte)(Datastr[22] - 0x30);
                                    msgtype = (TagType)typeIndex;
                                    m_txtType.Visible = true;
                                    m_lblTagType.Visible = true;
                                    m_txtType.Text = TagTypeStrings[typeIndex];
                                    if(typeIndex > 0)
                                        StoreVScanData(Datastr);

                                    Log(msgtype, Datastr);
                                }
                                else if (opcodetemp.StartsWith("P16"))
                                {
                                    const byte SNAPSHOT_ID = 9;
                                    // The snapshot id is byte 9 of the frame. The sample bytes
                                    // run from byte 10 and leave out the frame's last byte, the
                                    // CR. Example: a 30-byte frame gives size 19, bytes 10 to 28.
                                    int size = retvalue > 10 ? retvalue - 11 : 0;

                                    // Read from the raw buffer because snapshot bytes are binary;
                                    // the sample copy depends on retvalue having been set by the
                                    // length check above.
                                    byte id = buffer[startindex + SNAPSHOT_ID];
                                    byte[] snap = new byte[size];
                                    Array.Copy(buffer, startindex + SNAPSHOT_ID + 1, snap, 0, size);
                                    // Parts build up in one SnapshotData across calls until
                                    // AddValues reports complete; then the graph is drawn and the
                                    // collected data cleared for the next snapshot.
                                    if (m_SnapshotData == null)
                                        m_SnapshotData = new SnapshotData();
                                    if (m_SnapshotData.AddValues(snap, id))
                                    {
                                        HandleSnapshotData(m_SnapshotData.GetSnapshot);
                                        m_SnapshotData.Clear();
                                    }
                                    // The whole frame, from "L" to the CR, is logged in hex.
                                    byte[] frame = new byte[retvalue];
                                    Array.Copy(buffer, startindex, frame, 0, retvalue);
                                    Log(msgtype, "Snapshot: " + ByteArrayToHexString(frame));
                                }
                                else
                                {
                                    Log(msgtype, "Unexpected message property: " + strbuff);
                                }
                            }
                            else
                            {
                                Log(msgtype, "Unexpected message object: " + strbuff);
                            }
                        }
                        else
                        {
                            Log(msgtype, "Wrong format message: " + strbuff);
                        }   
                }
            }

            return retvalue;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits and a space, so {0x0D, 0x4C} gives "0D 4C "
        /// with a trailing space.
        /// </summary>
        private string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return sb.ToString().ToUpper();
        }

        #region Event handlers

        /// <summary>
        /// Errors from closing the port are ignored so that the port name is still saved.
        /// </summary>
        private void Recorder_FormClosing(object sender, FormClosingEventArgs e)
        {
            try{
                m_comport.Close();
            }
            catch 
            {
            }
            SaveSettings();
        }

        private void m_cmbPortName_MouseClick(object sender, MouseEventArgs e)
        {
            InitializeComportComboxValues();
        }

        /// <summary>
        /// Toggles the port: closes it when open, otherwise opens the selected port at 115200 baud,
        /// 8 data bits, even parity and one stop bit.
        /// </summary>
        private void m_btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_comport.IsOpen)
                {
                    try
                    {
                        m_comport.Close();
                    }
                    catch (IOException)
                    { }
                }
                else
                {
                    m_comport.BaudRate = 115200;
                    m_comport.DataBits = 8;
                    m_comport.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    m_comport.Parity = (Parity)Enum.Parse(typeof(Parity), "Even");
                    m_comport.PortName = m_cmbPortName.Text;

                    m_comport.Open();
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or closing lands here with the same message.
                MessageBox.Show("Could not open comport", "Comport error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after success or failure so the controls match IsOpen.
            EnableControls();           
        }

        private void port_ComportError(object sender, SerialErrorReceivedEventArgs e)
        {
            Console.WriteLine("Comport Error");
        }

        private void port_DisposedEventHandler(object sender, EventArgs e)
        {
            Console.WriteLine("Comport disposed");
        }

        /// <summary>
        /// Runs on the serial port's thread. Takes all bytes available now and hands them frame by
        /// frame to DisplayData.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int buffsize = m_comport.BytesToRead;
            byte[] buffer = new byte[buffsize];
            m_comport.Read(buffer, 0, buffsize);

            int retvalue = 0;
            int buffindex = 0;
            int buffmax = buffer.Length;
            // The buffer is local, so once DisplayData returns 0 the remaining bytes of this read
            // are not kept for the next event.
            while (buffindex < buffmax)
            {
                retvalue = DisplayData(buffer, buffindex);
                if (retvalue == 0)
                    return;
                buffindex += retvalue;
            }
        }          

        private void m_BtnClearLog_Click(object sender, EventArgs e)
        {
            m_rtbLog.Clear();
        }

        /// <summary>
        /// Offers a default of VscanRecord.xml in a "My V-Scan Files" folder under the user's
        /// documents, creating the folder first so the dialog can open in it.
        /// </summary>
        private void m_BtnSave_Click(object sender, EventArgs e)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dir = Path.Combine(dir, "My V-Scan Files");
            const string filename = "VscanRecord.xml";
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            string full = Path.Combine(dir, filename);

            m_saveFileDialog.FileName = full;
            m_saveFileDialog.Filter = "XML Files (*.xml)|*.xml";

            if (m_saveFileDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // Writes the table rows as XML to the file the user chose; the grid shows the same
                // data.
                dt.WriteXml(m_saveFileDialog.FileName, false);
            }
        }

        /// <summary>
        /// Plots one finished snapshot as a single line, with x the sample index and y the byte
        /// value 0 to 255.
        /// </summary>
        private void HandleSnapshotData(byte[] snapshot)
        {
            int items = 1;

            Log(TagType.NoId, "Yes!! new snapshot (" + snapshot.Length + ")");

            Color color;
            // Only an exact FDX-size snapshot is drawn in the FDX color; any other length uses the
            // HDX color.
            if (snapshot.Length == SnapshotData.SNAPSHOT_FDX_SIZE)
                color = FDX_LINE_COLOR;
            else    // Default to HDX
                color = HDX_LINE_COLOR;

            int size = snapshot.Length;

            // Clearing first keeps only the newest snapshot on the graph.
            m_NTGrphSnapshot.ClearGraph();

            for (short i = 1; i <= items; i++)
            {
                m_NTGrphSnapshot.AddElement();
                m_NTGrphSnapshot.ElementLineColor = color;
                for (short j = 0; j < size; j++)
                    m_NTGrphSnapshot.PlotXY(j, snapshot[j], i);
            }

            m_NTGrphSnapshot.Invalidate();
        }

        /// <summary>
        /// Draws a fixed grey horizontal line at YVal with a caption placed 40 units left of the
        /// HDX sample count on the x axis.
        /// </summary>
        private void AddHorLine(int YVal, string str)
        {
            m_NTGrphSnapshot.AddCursor();
            m_NTGrphSnapshot.CursorColor = GRID_COLOR;
            m_NTGrphSnapshot.CursorMode = (short)NTGRAPHLib.CursorMode.cmDisabled;
            m_NTGrphSnapshot.CursorStyle = (short)NTGRAPHLib.CursorStyle.csCrossHairHorizontal;
            m_NTGrphSnapshot.CursorY = YVal;
            m_NTGrphSnapshot.CursorVisible = true;

            m_NTGrphSnapshot.AddAnnotation();
            m_NTGrphSnapshot.AnnoLabelX = SnapshotData.SNAPSHOT_HDX_SIZE - 40;
            m_NTGrphSnapshot.AnnoLabelY = YVal;
            m_NTGrphSnapshot.AnnoLabelHorizontal = true;
            m_NTGrphSnapshot.AnnoVisible = true;
            m_NTGrphSnapshot.AnnoLabelCaption = str;
            m_NTGrphSnapshot.AnnoLabelBkColor = PLOT_AREA_COLOR;
            m_NTGrphSnapshot.AnnoLabelColor = GRID_COLOR;
        }

        /// <summary>
        /// Resets the graph for a mode: 0 sets the FDX range and titles, any other value the HDX
        /// range, titles and five frequency lines. Both then get the same frame and vertical time
        /// lines.
        /// </summary>
        private void InitSnapshotControl(byte mode)
        {
            m_NTGrphSnapshot.ClearGraph();
            // Replacing the collector discards any snapshot parts received so far.
            m_SnapshotData = new SnapshotData();
            int NumAnno = m_NTGrphSnapshot.AnnoCount;
            // Deleting index 0 once per counted item removes them all, since the remaining items
            // move down after each delete.
            for (int i = 0; i < NumAnno; i++)
                m_NTGrphSnapshot.DeleteAnnotation(0);
            int NumCursors = m_NTGrphSnapshot.CursorCount;
            for (int i = 0; i < NumCursors; i++)
                m_NTGrphSnapshot.DeleteCursor(0);
            NumAnno = m_NTGrphSnapshot.AnnoCount;
            NumCursors = m_NTGrphSnapshot.CursorCount;

            if (mode == 0)  // FDX
            {
                m_NTGrphSnapshot.SetRange(0, SnapshotData.SNAPSHOT_FDX_SIZE, 0, 255);
                m_NTGrphSnapshot.Caption = "FDX ID signal";
                m_NTGrphSnapshot.YLabel = "Relative code output voltage";
            }
            else // Default to HDX
            {
                m_NTGrphSnapshot.SetRange(0, SnapshotData.SNAPSHOT_HDX_SIZE, 0, 255);
                m_NTGrphSnapshot.Caption = "HDX ID signal";
                m_NTGrphSnapshot.YLabel = "Received Frequency (25=2kHz)";

                // Each labelled Y value marks the frequency named in its caption on the 0 to 255
                // scale.
                AddHorLine(223, "122kHz");
                AddHorLine(178, "126kHz");
                AddHorLine(123, "130kHz");
                AddHorLine(73, "134kHz");
                AddHorLine(37, "137kHz");
            }


            m_NTGrphSnapshot.FrameStyle = NTGRAPHLib.FrameStyle.fsDraftJ;
            m_NTGrphSnapshot.PlotAreaColor = PLOT_AREA_COLOR;
            m_NTGrphSnapshot.XLabel = "time (0=0ms, 109=5ms)";
            m_NTGrphSnapshot.TrackMode = NTGRAPHLib.TrackModeState.tmCrossHair;
            m_NTGrphSnapshot.ShowGrid = false;
            m_NTGrphSnapshot.FormatAxisBottom = "@@@@";
            m_NTGrphSnapshot.FormatAxisLeft = "@@@@@@@";

            // 109 x units stand for 5 ms, matching the x-axis label.
            double interval = 109;
            // 1500 / 109 gives 13, capped to 10, so 11 vertical lines are drawn at x = 0, 109 up
            // to 1090.
            int hlines = (int)(1500 / interval);
            if (hlines > 10)
                hlines = 10;

            for (int i = 0; i <= hlines; i++)
            {
                m_NTGrphSnapshot.AddCursor();
                m_NTGrphSnapshot.CursorColor = GRID_COLOR;
                m_NTGrphSnapshot.CursorMode = (short)NTGRAPHLib.CursorMode.cmDisabled;
                m_NTGrphSnapshot.CursorStyle = (short)NTGRAPHLib.CursorStyle.csCrossHairVertical;
                m_NTGrphSnapshot.CursorX = i * interval;
                m_NTGrphSnapshot.CursorVisible = true;

                m_NTGrphSnapshot.AddAnnotation();
                m_NTGrphSnapshot.AnnoLabelX = (i * interval) + 4;
                m_NTGrphSnapshot.AnnoLabelY = 4;
                m_NTGrphSnapshot.AnnoLabelHorizontal = true;
                m_NTGrphSnapshot.AnnoVisible = true;
                m_NTGrphSnapshot.AnnoLabelBkColor = PLOT_AREA_COLOR;
                m_NTGrphSnapshot.AnnoLabelColor = GRID_COLOR;
                string str;
                // Labels count up in 5 ms steps: 0 to 50 ms for HDX, and with a 20 ms offset, 20
                // to 70 ms, for FDX.
                if (mode == 0)
                    str = String.Format("{0:d}ms", i * 5 + 20);
                else
                    str = String.Format("{0:d}ms", i * 5);
                m_NTGrphSnapshot.AnnoLabelCaption = str;
            }
        }

        #endregion

        /// <summary>
        /// Hides the controls of every tab, then shows only those of the selected tab, with a wait
        /// cursor meanwhile.
        /// </summary>
        private void m_tabOutputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (TabPage tab in m_tabOutputs.TabPages)
                {
                    foreach (Control ctrl in tab.Controls)
                    {
                        ctrl.Visible = false;
                    }
                }
                
                this.Cursor = Cursors.WaitCursor;
                // Choosing the Snapshot tab rebuilds the graph in HDX layout each time, which
                // clears any plotted snapshot and any partial parts.
                if (m_tabOutputs.SelectedTab.Equals(m_tabSnapshot))
                {
                    InitSnapshotControl(1);
                }
                foreach (Control ctrl in m_tabOutputs.SelectedTab.Controls)
                {
                    ctrl.Visible = true;
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Removes every row from the table; the bound grid empties with it.
        /// </summary>
        private void m_BtnClearActivity_Click(object sender, EventArgs e)
        {
            dt.Clear();
        }



    }
}
