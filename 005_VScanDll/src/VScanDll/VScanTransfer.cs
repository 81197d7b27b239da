/*
 * Runs one V-Scan data transfer at a time on a background thread. SetTransfer records the transfer
 * type, the file name or XML document and an optional comport, and creates a fresh thread; Start
 * launches it. The worker connects through a P3eCommHandler. It then either downloads records into
 * a VScanTable and writes them to an .xls, .xml or .txt file or an XmlDocument, or reads such a
 * source and uploads it. Callbacks from the comm handler, the database and the Excel file set the
 * shared m_Finished, m_Success and m_Table fields, while waitForFinished polls m_Finished on the
 * worker. Progress goes to OnProgressChanged scaled to 0–100, and messages go to a bounded log
 * read through GetErrorLog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using VScanComm;
using VScanComm.Database;
namespace VScanDll
{
    public class VScanTransfer
    {
        /// <summary>
        /// LogMessages drops the oldest entry only when the count already exceeds this value, so
        /// the queue can hold up to 101 messages: at 101 it dequeues to 100, then enqueues back to
        /// 101.
        /// </summary>
        private const int MAX_ERROR_LOG_SIZE = 100; 
        /// <summary>
        /// Full-scale progress value; updateProgressEventListeners holds a completed count at 99
        /// until the status is TS_FINISHED or TS_FAILED.
        /// </summary>
        private const int MAX_PROGRESS = 100;

        /// <summary>
        /// Phase sent with every progress event. SetTransfer sets TS_PREPARED, the connection
        /// callback sets TS_SEARCHING_VSCAN, the worker moves through reading, receiving, sending
        /// or writing, and TransferThread ends at TS_FINISHED or TS_FAILED.
        /// </summary>
        public enum TransferStatus
        {
            TS_IDLE,
            TS_PREPARED,  
            TS_SEARCHING_VSCAN,
            TS_SENDING, 
            TS_RECEIVING,
            TS_WRITING,
            TS_READING,
            TS_FINISHED,
            TS_FAILED
        };
        /// <summary>
        /// Set by SetTransfer and dispatched by TransferThread. The Changes variants pass
        /// changedOnly=true to DownloadRecords, and SearchVScanComport only connects.
        /// </summary>
        public enum TransferType { GetFile, SetFile, GetFileChanges, SearchVScanComport, SetXmlDocument, GetXmlDocument, GetXmlDocumentChanges };
        public delegate void VScanCommProgressChangedHandler(TransferStatus status, int progress);
        /// <summary>
        /// Raised both from the worker and from the comm, database and Excel callbacks;
        /// TransferThread raises it last, with full progress, after the final status is set.
        /// </summary>
        public event VScanCommProgressChangedHandler OnProgressChanged;
        /// <summary>
        /// Either created here or supplied by the caller, and m_ExternalCommHandler records which.
        /// Connect never opens and Disconnect never closes a supplied handler.
        /// </summary>
        VScanComm.P3eCommHandler m_P3eCommHandler;
        bool m_ExternalCommHandler;
        String m_Comport;
        /// <summary>
        /// Completion flags shared between the worker, which clears them and waits, and the
        /// callbacks, which set them. m_Finished ends waitForFinished, and m_Success carries each
        /// step's result into the next step and finally into TransferThread's status.
        /// </summary>
        bool m_Finished;
        bool m_Success;
        /// <summary>
        /// Records passing between device and file: filled by a download or a file load, then
        /// written out or uploaded.
        /// </summary>
        VScanTable m_Table;
        XmlDocument m_XmlDocument;
        /// <summary>
        /// Polling count for waitForFinished. updateProgressEventListeners resets it, so every
        /// progress report restarts the timeout.
        /// </summary>
        int m_WaitCounter;
        
        Thread m_TransferThread;
        TransferType m_TransferType;
        TransferStatus m_TransferStatus;
        String m_Filename;
        /// <summary>
        /// Set only when an owned handler connects successfully. Init is the only place that clears
        /// it, so it survives later transfers.
        /// </summary>
        String m_FoundComport;
        /// <summary>
        /// Written and read under the instance lock by LogMessages and GetErrorLog; SetTransfer
        /// clears it for each new transfer.
        /// </summary>
        Queue m_errorLog;

        public VScanTransfer()
        {
            // Owned handler: Connect will subscribe and Open it, and Disconnect will Close it.
            this.Init(new P3eCommHandler());
            m_ExternalCommHandler = false;
        }

        public VScanTransfer(P3eCommHandler p3ech)
        {
            // Connect only checks that this handler's current Comport is available, and Disconnect
            // leaves it open.
            this.Init(p3ech);
            m_ExternalCommHandler = true;
        }

        private void Init(P3eCommHandler p3ech)
        {
            this.m_Comport = null;
            this.m_FoundComport = null;
            this.m_TransferThread = null;
            // The capacity of 10 is only an initial size; MAX_ERROR_LOG_SIZE bounds the growth.
            this.m_errorLog = new Queue(10);
            this.m_TransferStatus = TransferStatus.TS_IDLE;
            this.m_P3eCommHandler = p3ech;
        }

        public void SetTransfer(TransferType type, String filename)
        {
            SetTransfer(type, filename, null);
        }

        /// <summary>
        /// A Thread object can be started only once, so every call creates a new one and drops the
        /// reference to the previous worker. A null comport skips LockComport and leaves the
        /// handler's Comport unchanged before Open.
        /// </summary>
        public void SetTransfer(TransferType type, String filename, String comport)
        {
            this.m_TransferType = type;
            this.m_Filename = filename;
            this.m_Comport = comport;
            m_TransferThread = new Thread(new ThreadStart(this.TransferThread));
            m_errorLog.Clear();
            this.LogMessages("SetTransfer: type=" + type + " filename=" + filename);
            m_TransferStatus = TransferStatus.TS_PREPARED;
        }

        /// <summary>
        /// m_Filename is nulled. For the GetXmlDocument types the worker replaces doc with the
        /// downloaded document, which is then read back through getXmlDocument.
        /// </summary>
        public void SetTransfer(TransferType type, XmlDocument doc, string comport)
        {
            this.m_TransferType = type;
            this.m_XmlDocument = doc;
            this.m_Filename = null;
            this.m_Comport = comport;
            m_TransferThread = new Thread(new ThreadStart(this.TransferThread));
            m_errorLog.Clear();
            this.LogMessages("SetTransfer: type=" + type);
            m_TransferStatus = TransferStatus.TS_PREPARED;
        }

        /// <summary>
        /// After a GetXmlDocument transfer this holds the downloaded document, or null if that
        /// transfer failed; it is meaningful only once the status is TS_FINISHED or TS_FAILED.
        /// </summary>
        public XmlDocument getXmlDocument()
        {
            return m_XmlDocument;
        }

        /// <summary>
        /// Returns false without starting when SetTransfer was never called or the prepared thread
        /// is alive. Restarting a thread that has already run throws ThreadStateException, which is
        /// logged and also returns false, so each run needs a new SetTransfer.
        /// </summary>
        public bool Start()
        {
            LogMessages("Starting transfer..");
            try
            {
                if (m_TransferThread != null && m_TransferThread.IsAlive == false)
                {
                    m_TransferThread.Start();
                    return true;
                }
                else
                    LogMessages("Starting transfer failed: Transfer still busy");
            }
            catch (Exception ex)
            {
                LogMessages("Starting transfer failed: " + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Joins the entries oldest first, each followed by CRLF, and returns an empty string for
        /// an empty log. It is synchronized with LogMessages so the queue cannot change during
        /// enumeration.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public String GetErrorLog()
        {
            String log = "";
            foreach (String l in m_errorLog)
                log += l + "\r\n";
            return log;
        }        

        public String GetFoundComport()
        {
            return m_FoundComport;
        }

        /// <summary>
        /// Can be polled instead of subscribing to OnProgressChanged.
        /// </summary>
        public TransferStatus GetTransferStatus()
        {
            return m_TransferStatus;
        }

        public bool Abort()
        {
            LogMessages("Aborting transfer..");
            try
            {
                if (m_TransferThread != null)
                {
                    // Thread.Abort raises ThreadAbortException inside the worker, so the final
                    // status and Disconnect in TransferThread may not run; a started worker is
                    // waited for and disconnected here.
                    m_TransferThread.Abort();
                    // A thread that never started has nothing to join or disconnect. A started one
                    // is joined first, so Disconnect does not overlap the worker.
                    if ((m_TransferThread.ThreadState & ThreadState.Unstarted) == 0)
                    {
                        m_TransferThread.Join();
                        this.Disconnect();
                    }
                    // True whenever a thread was prepared, even if it had never started or had
                    // already finished.
                    return true;
                }
                else
                    LogMessages("Aborting transfer failed: Transfer was not running");
            }
            catch (Exception ex)
            {
                LogMessages("Starting transfer failed: " + ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Subscribed by Connect for an owned handler, with m_Comport doubling as the result.
        /// CONNECTED copies the handler's port into it and NO_COMPORT_AVAILABLE nulls it; both set
        /// m_Finished to end the wait in Connect. Intermediate states only update the status, and
        /// other statuses are ignored.
        /// </summary>
        public void OnConnectionStatusChanged(P3eCommHandler.ConnectionStatus status)
        {
            switch (status)
            {                
                case P3eCommHandler.ConnectionStatus.NO_COMPORT_AVAILABLE:
                    LogMessages("Failed to open comport " + m_Comport);  
                    m_Finished = true;
                    m_Comport = null;  
                    break;

                case P3eCommHandler.ConnectionStatus.SEARCHING:
                case P3eCommHandler.ConnectionStatus.OPENING:
                case P3eCommHandler.ConnectionStatus.CONNECTING:
                case P3eCommHandler.ConnectionStatus.INITIALISING:
                    m_TransferStatus = TransferStatus.TS_SEARCHING_VSCAN;
                    break;
                case P3eCommHandler.ConnectionStatus.CONNECTED:
                    // The status is still TS_SEARCHING_VSCAN here, so listeners see 99, not 100.
                    updateProgressEventListeners(MAX_PROGRESS, MAX_PROGRESS);
                    m_Finished = true;
                    m_Comport = m_P3eCommHandler.Comport;
                    break;
            }
        }

        /// <summary>
        /// FINISHED is shown as full scale whatever the counts are. Otherwise current/total is
        /// scaled, for example port 3 of 12 gives 25.
        /// </summary>
        private void P3eFskComm_SearchProgress(ProgressStatus status, SearchVScanError error, int total, int current, String comport)        
        {
            if (status == ProgressStatus.FINISHED)
                updateProgressEventListeners(MAX_PROGRESS, MAX_PROGRESS);
            else 
                updateProgressEventListeners(current, total);
        }

        /// <summary>
        /// FINISHED stores the downloaded table and ERROR clears it; both end the worker's wait.
        /// Any other status only reports progress, which also resets the wait timeout.
        /// </summary>
        private void VScanDatabase_OnDlRecordsProgress(ProgressStatus status, DlRecordsError error, int total, int current, VScanTable table)
        {
            switch (status)
            {
                case ProgressStatus.FINISHED:
                    m_Table = table;
                    m_Success = true;
                    m_Finished = true;
                    break;
                case ProgressStatus.ERROR:
                    m_Table = null;
                    m_Success = false;
                    m_Finished = true;
                    break;
                default:
                    updateProgressEventListeners(current, total);
                    break;
            }
        }

        /// <summary>
        /// Same completion pattern as the download callback, without a table.
        /// </summary>
        private void VScanDatabase_OnUlRecordsProgress(ProgressStatus status, UlRecordsError error, int total, int current)
        {
            switch (status)
            {
                case ProgressStatus.FINISHED:
                    m_Success = true;
                    m_Finished = true;
                    break;
                case ProgressStatus.ERROR:
                    m_Success = false;
                    m_Finished = true;
                    break;
                default:
                    updateProgressEventListeners(current, total);
                    break;
            }
        }

        /// <summary>
        /// ERROR logs the writer's message; both outcomes end the wait through the shared flags.
        /// </summary>
        private void ExcelFile_OnRecordsToXlsProgress(ProgressStatus status, string message, int total, int current)
        {
            switch (status)
            {
                case ProgressStatus.FINISHED:
                    m_Success = true;
                    m_Finished = true;
                    break;
                case ProgressStatus.ERROR:
                    this.LogMessages(message);
                    m_Success = false;
                    m_Finished = true;
                    break;
                default:
                    updateProgressEventListeners(current, total);
                    break;
            }
        }

        /// <summary>
        /// On FINISHED the loaded table becomes m_Table for the upload step; on ERROR m_Table keeps
        /// what it held.
        /// </summary>
        private void ExcelFile_OnXlsToRecordsProgress(ProgressStatus status, string message, int total, int current, VScanTable table)
        {
            switch (status)
            {
                case ProgressStatus.FINISHED:
                    m_Success = true;
                    m_Finished = true;
                    m_Table = table;
                    break;
                case ProgressStatus.ERROR:
                    this.LogMessages(message);
                    m_Success = false;
                    m_Finished = true;
                    break;
                default:
                    updateProgressEventListeners(current, total);
                    break;
            }
        }

        /// <summary>
        /// Sequence: connect, clear the target file, download records, then convert by file
        /// extension. Before each asynchronous step m_Finished and m_Success are cleared, so only
        /// that step's callback decides its outcome.
        /// </summary>
        private void GetFile(String filename, Boolean changedOnly)
        {
            this.Connect();
            try
            {
                // Connect leaves m_Success true only when a port is usable; otherwise nothing more
                // runs and TransferThread reports failure.
                if (m_Success)
                {
                    // Any existing target is deleted up front; if that fails, the method stops
                    // before any download.
                    if (CheckFileCanBeAccessed(filename))
                    {
                        m_Finished = false;
                        m_Success = false;
                        this.LogMessages("Receiving file");
                        this.m_TransferStatus = TransferStatus.TS_RECEIVING;
                        VScanDatabase vScanDatabase = new VScanDatabase(this.m_P3eCommHandler);
                        vScanDatabase.OnDlRecordsProgress += new DlRecordsProgress(this.VScanDatabase_OnDlRecordsProgress);
                        vScanDatabase.DownloadRecords(changedOnly);
                        this.waitForFinished();

                        // Delegate removal matches on target and method, so this new instance
                        // removes the handler added above.
                        vScanDatabase.OnDlRecordsProgress -= new DlRecordsProgress(this.VScanDatabase_OnDlRecordsProgress);

                        if (m_Success)
                        {
                            this.m_Success = false;
                            this.m_Finished = false;
                            this.LogMessages("Writing file");
                            m_TransferStatus = TransferStatus.TS_WRITING;
                            // The extension match ignores case, so .XLS matches. The .xls writer
                            // reports through a callback and is waited for, while the .xml and
                            // .txt writers return their result directly.
                            if (filename.EndsWith(".xls", true, null))
                            {
                                ExcelFile excelFile = new ExcelFile();
                                excelFile.OnRecToXlsProgress += new RecordsToXlsProgress(this.ExcelFile_OnRecordsToXlsProgress);
                                excelFile.SaveRecordsToXls(filename, m_Table);
                                waitForFinished();
                                excelFile.OnRecToXlsProgress -= new RecordsToXlsProgress(this.ExcelFile_OnRecordsToXlsProgress);
                            }
                            else if (filename.EndsWith(".xml", true, null))                            
                            {
                                TableFile tableFile = new TableFile();
                                m_Success = tableFile.SaveRecordsToXml(filename, m_Table);
                            }
                            else if (filename.EndsWith(".txt", true, null))
                            {
                                TableFile tableFile = new TableFile();
                                m_Success = tableFile.SaveRecordsToText(filename, m_Table);
                            }

                            // Any other extension leaves m_Success false from the reset above, so
                            // the transfer fails here and no file is written.
                            if (m_Success == false)
                                LogMessages("Could not convert and write to file: " + filename);
                        }
                        else
                        {
                            this.LogMessages("Failed to receive file from V-Scan");
                        }
                    }
                    else
                    {
                        m_Success = false;
                        m_Finished = true;
                        LogMessages("Could not access file");
                    }                    
                }
            }
            catch (Exception ex)
            {
                this.m_Success = false;
                this.m_Finished = true;
                this.LogMessages("Exception occurred while transferring file from V-Scan: " + ex.ToString());
            }
        }

        /// <summary>
        /// Reverse direction: connect, load a table from the file by extension, then upload it. An
        /// unrecognised extension leaves m_Success false and ends at "Failed to read data from
        /// file" before any upload.
        /// </summary>
        private void SetFile(String filename)
        {
            this.Connect();
            try
            {
                if (this.m_Success)
                {
                    this.m_Success = false;
                    this.m_Finished = false;                    
                    this.LogMessages("Reading file");
                    m_TransferStatus = TransferStatus.TS_READING;
                    if (filename.EndsWith(".xls", true, null))
                    {
                        ExcelFile excelFile = new ExcelFile();
                        excelFile.OnXlsToRecProgress += new XlsToRecordsProgress(this.ExcelFile_OnXlsToRecordsProgress);
                        excelFile.LoadRecordsFromXls(filename);
                        waitForFinished();
                        excelFile.OnXlsToRecProgress -= new XlsToRecordsProgress(this.ExcelFile_OnXlsToRecordsProgress);
                    }
                    else if (filename.EndsWith(".xml", true, null))
                    {
                        TableFile tableFile = new TableFile();
                        // The ref parameter lets the loader replace m_Table; the .xls branch gets
                        // its table in the FINISHED callback instead.
                        m_Success = tableFile.LoadRecordsFromXml(filename, ref m_Table);
                    }
                    else if (filename.EndsWith(".txt", true, null))
                    {
                        TableFile tableFile = new TableFile();
                        m_Success = tableFile.LoadRecordsFromText(filename, ref m_Table);
                    }

                    // The upload runs only when the load succeeded; its callback then decides the
                    // final m_Success.
                    if (m_Success)
                    {
                        this.m_Finished = false;
                        this.m_Success = false;
                        this.LogMessages("Sending file");
                        m_TransferStatus = TransferStatus.TS_SENDING;
                        VScanDatabase vScanDatabase = new VScanDatabase(this.m_P3eCommHandler);
                        vScanDatabase.OnUlRecordsProgress += new UlRecordsProgress(this.VScanDatabase_OnUlRecordsProgress);
                        vScanDatabase.UploadRecords(m_Table);
                        this.waitForFinished();
                        vScanDatabase.OnUlRecordsProgress -= new UlRecordsProgress(this.VScanDatabase_OnUlRecordsProgress);
                    }
                    else
                    {
                        this.m_Success = false;
                        this.m_Finished = true;
                        this.LogMessages("Failed to read data from file");
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Success = false;
                this.m_Finished = true;
                this.LogMessages("Exception occurred while transferring file to V-Scan: " + ex.ToString());
            }
        }

        /// <summary>
        /// Like GetFile but without the file check, and the table is returned as an XmlDocument.
        /// Every failure path returns null, which TransferThread stores in m_XmlDocument.
        /// </summary>
        private XmlDocument GetXmlDocument(Boolean changedOnly)
        {
            this.Connect();
            try
            {
                if (this.m_Success)
                {
                    this.m_Finished = false;
                    this.m_Success = false;
                    this.LogMessages("Receiving file");
                    this.m_TransferStatus = TransferStatus.TS_RECEIVING;
                    VScanDatabase vScanDatabase = new VScanDatabase(this.m_P3eCommHandler);
                    vScanDatabase.OnDlRecordsProgress += new DlRecordsProgress(this.VScanDatabase_OnDlRecordsProgress);
                    vScanDatabase.DownloadRecords(changedOnly);
                    this.waitForFinished();
                    vScanDatabase.OnDlRecordsProgress -= new DlRecordsProgress(this.VScanDatabase_OnDlRecordsProgress);

                    if (m_Success)
                    {
                        // m_Success is not reset here, so the download's success carries through
                        // to TS_FINISHED; the XML conversion has no result flag of its own.
                        this.m_Finished = false;
                        this.LogMessages("Writing file");
                        m_TransferStatus = TransferStatus.TS_WRITING;
                        TableFile tableFile = new TableFile();
                        return tableFile.SaveRecordsToXml(m_Table);
                    }
                    else
                    {
                        m_Success = false;
                        m_Finished = true;
                        this.LogMessages("Failed to receive xml document from V-Scan");
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Success = false;
                this.m_Finished = true;
                this.LogMessages("Exception occurred while transferring file from V-Scan: " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Same upload path as SetFile, except that the table is parsed from the in-memory
        /// document.
        /// </summary>
        private void SetXmlDocument(XmlDocument doc)
        {
            this.Connect();
            try
            {
                if (this.m_Success)
                {
                    TableFile tableFile = new TableFile();
                    // A parse failure goes to the else branch below and ends the transfer without
                    // sending.
                    m_Success = tableFile.LoadRecordsFromXml(doc, ref m_Table);

                    if (m_Success)
                    {
                        this.m_Finished = false;
                        this.m_Success = false;
                        this.LogMessages("Sending file");
                        m_TransferStatus = TransferStatus.TS_SENDING;
                        VScanDatabase vScanDatabase = new VScanDatabase(this.m_P3eCommHandler);
                        vScanDatabase.OnUlRecordsProgress += new UlRecordsProgress(this.VScanDatabase_OnUlRecordsProgress);
                        vScanDatabase.UploadRecords(m_Table);
                        this.waitForFinished();
                        vScanDatabase.OnUlRecordsProgress -= new UlRecordsProgress(this.VScanDatabase_OnUlRecordsProgress);
                    }
                    else
                    {
                        this.m_Success = false;
                        this.m_Finished = true;
                        this.LogMessages("Failed to read data from xml document");
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_Success = false;
                this.m_Finished = true;
                this.LogMessages("Exception occurred while transferring file to V-Scan: " + ex.ToString());
            }
        }

        /// <summary>
        /// Worker body: runs the step chosen by SetTransfer, derives the final status from
        /// m_Success alone, sends a last progress event and disconnects. For SearchVScanComport the
        /// result is read through GetFoundComport.
        /// </summary>
        private void TransferThread()
        {
            switch (m_TransferType)
            {
                case TransferType.SetFile:
                    SetFile(this.m_Filename);
                    break;
                case TransferType.GetFile:
                    GetFile(this.m_Filename, false);
                    break;
                case TransferType.GetFileChanges:
                    GetFile(this.m_Filename, true);
                    break;
                case TransferType.SearchVScanComport:
                    this.Connect();
                    break;
                case TransferType.SetXmlDocument:
                    SetXmlDocument(m_XmlDocument);
                    break;
                case TransferType.GetXmlDocument:
                    m_XmlDocument = GetXmlDocument(false);
                    break;
                case TransferType.GetXmlDocumentChanges:
                    m_XmlDocument = GetXmlDocument(true);
                    break;
            }

            // The status is set before the final event, so updateProgressEventListeners reports
            // 100 rather than 99.
            if (this.m_Success)
            {
                this.m_TransferStatus = TransferStatus.TS_FINISHED;
                this.LogMessages("Finished succesfully");
            }
            else
            {
                this.m_TransferStatus = TransferStatus.TS_FAILED;
                this.LogMessages("Finished with errors");
            }
            this.updateProgressEventListeners(MAX_PROGRESS, MAX_PROGRESS);
            // Runs after failures too; for an external handler it only logs.
            this.Disconnect();
        }

        /// <summary>
        /// Replaces the port chosen in SetTransfer before connecting.
        /// </summary>
        private void Connect(String comport)
        {
            this.m_Comport = comport;
            Connect();
        }

        /// <summary>
        /// Leaves its result in m_Success. With an external handler there are no subscriptions and
        /// no wait. Otherwise the two handlers are subscribed here and removed in Disconnect, so
        /// each Connect must be paired with a Disconnect or later transfers receive each event more
        /// than once.
        /// </summary>
        private void Connect()
        {
            if (this.m_ExternalCommHandler == true)
            {
                m_Comport = m_P3eCommHandler.Comport;
                if (m_P3eCommHandler.IsComportAvailable(m_Comport))
                {
                    LogMessages("External comm handling, comport " + m_Comport + " OK");
                    m_Success = true;
                    return;
                }
                else
                {
                    LogMessages("External comm handling, comport " + m_Comport + " not available!");
                    m_Success = false;
                    m_Comport = null;
                    return;
                }
            }

            m_Success = false;
            this.LogMessages("Try to connect");
            m_P3eCommHandler.OnConnectionStatusChanged += new P3eCommHandler.ConnectionStatusChangedHandler(OnConnectionStatusChanged);
            m_P3eCommHandler.OnSearchComportProgress += new P3eCommHandler.SearchProgressHandler(P3eFskComm_SearchProgress);
            if (m_Comport != null)
            {
                // A preset port is locked and assigned before Open; with m_Comport null the
                // handler's own port setting is used.
                m_P3eCommHandler.LockComport(m_Comport);
                m_P3eCommHandler.Comport = m_Comport;
            }
            // Cleared before Open so that a status event raised during Open can end the wait.
            m_Finished = false;
            m_P3eCommHandler.Open();
            // Success is judged from m_Comport, which the status handler sets on connect and
            // clears on error; a timeout leaves m_Success false.
            if (waitForFinished() && m_Comport!=null)
            {
                LogMessages("V-Scan found on comport " + m_Comport);  
                m_Success = true;
                // Kept for GetFoundComport; later failed connects do not clear it.
                m_FoundComport = m_Comport;
            }
        }          

        /// <summary>
        /// Close runs before unsubscribing, so status events that Close raises still reach
        /// OnConnectionStatusChanged.
        /// </summary>
        private void Disconnect()
        {
            if (this.m_ExternalCommHandler == true)
            {
                LogMessages("External comm handler: Connection not closed");
                return;
            }
            this.LogMessages("Disconnect V-Scan");      
            if (this.m_P3eCommHandler!=null)
            {
                this.m_P3eCommHandler.Close();              
                this.m_P3eCommHandler.OnConnectionStatusChanged -= new P3eCommHandler.ConnectionStatusChangedHandler(this.OnConnectionStatusChanged);
                this.m_P3eCommHandler.OnSearchComportProgress -= new P3eCommHandler.SearchProgressHandler(this.P3eFskComm_SearchProgress);
            }
        }

        /// <summary>
        /// Tests access by deleting an existing target; returns true when the file does not exist.
        /// The old file is gone even if the download later fails.
        /// </summary>
        private bool CheckFileCanBeAccessed(String filename)
        {
            try
            {
                if (System.IO.File.Exists(filename))
                    System.IO.File.Delete(filename);
                return true;
            }
            catch (Exception ex)
            {
                LogMessages("Could not open file, is file openen in other application? " + ex);
            }
            return false;
        }

        /// <summary>
        /// Maps current/total to 0–100 and resets the wait timeout even when there are no
        /// subscribers. Current 0 gives 0. Current at or above total gives 100 only for a final
        /// status, otherwise 99. Any other value gives the integer percent, for example 7 of 40
        /// gives 17. A total of 0 with current above 0 takes the &gt;= branch, so no division by
        /// zero occurs.
        /// </summary>
        private void updateProgressEventListeners(Int32 current, Int32 total)
        {
            m_WaitCounter = 0;
            if (this.OnProgressChanged != null)
            {
                if (current == 0)
                {
                    this.OnProgressChanged(this.m_TransferStatus, 0);
                }
                else if (current >= total)
                {
                    if (this.m_TransferStatus == TransferStatus.TS_FAILED ||
                        this.m_TransferStatus == TransferStatus.TS_FINISHED)
                        this.OnProgressChanged(this.m_TransferStatus, MAX_PROGRESS);
                    else
                        this.OnProgressChanged(this.m_TransferStatus, MAX_PROGRESS-1);
                }
                else 
                    this.OnProgressChanged(this.m_TransferStatus, ((current * MAX_PROGRESS) / total));                                    
            }
        }

        /// <summary>
        /// Polls every 100 ms; gives up after about 10 s with no progress update and returns false,
        /// which Connect takes as a failure and the other callers ignore.
        /// </summary>
        private bool waitForFinished()
        {
            this.m_WaitCounter = 0;
            while (m_Finished == false)
            {
                // The counter is shared with updateProgressEventListeners, which resets it from
                // the callback side. For example, a download that reports every 5 s never times
                // out.
                m_WaitCounter++;
                if (m_WaitCounter > 100)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Synchronized because the worker and the callbacks can log while GetErrorLog reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void LogMessages(string msg)
        {
            if(m_errorLog.Count > MAX_ERROR_LOG_SIZE)
                m_errorLog.Dequeue();
            m_errorLog.Enqueue(msg);
        }
        
    }
}
