using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using ICSharpCode.SharpZipLib.Zip;
using VScanComm.GallatecObjects;

namespace VScanComm.Database
{
    #region class VScanDatabase

    /// <summary>
    /// This class handles the VScan record and template reads 
    /// and writes as well as the storage of VScan records and 
    /// templates in a file (excel or xml zip archive.........)
    /// </summary>
    public class VScanDatabase
    {
        #region Events
        /// <summary>
        /// Event called after a record download is invoked.
        /// </summary>
        public event DlRecordsProgress OnDlRecordsProgress;
        /// <summary>
        /// Event called after a record upload is invoked.
        /// </summary>
        public event UlRecordsProgress OnUlRecordsProgress;
        /// <summary>
        /// Event called after a template download is invoked.
        /// </summary>
        public event DlTemplatesProgress OnDlTemplatesProgress;
        /// <summary>
        /// Event called after a template upload is invoked.
        /// </summary>
        public event UlTemplatesProgress OnUlTemplatesProgress;
        #endregion

        #region private field declarations
        
		/// <summary>
		/// Gallatec communication handler class reference.
		/// </summary>
		private P3eCommHandler m_commHandler;
		/// <summary>
		/// Gallatec record table.
		/// </summary>
		private VScanTable m_Table;
		/// <summary>
		/// Thread reference: Upload record thread.
		/// </summary>
		private System.Threading.Thread m_UploadRecordsThread;

		#endregion

        #region constructor
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="commHandler">Gallatec comm handler</param>
		public VScanDatabase(P3eCommHandler commHandler)
		{
			m_commHandler = commHandler;
		}
		#endregion

        #region public methods
        /// <summary>
		/// Start Record download.
		/// </summary>
        public void DownloadRecords(bool changedonly)
		{
			try
			{
				// A missing DatabaseObject makes dbobj null, and the resulting
				// NullReferenceException is reported as GALLATEC_OBJECT_NOT_FOUND. Any other null
				// dereference inside the try is reported the same way.
				GallatecObjects.DatabaseObject dbobj = (GallatecObjects.DatabaseObject)m_commHandler.GetGallatecObject(typeof(GallatecObjects.DatabaseObject));
				// The handler removes itself on the FINISHED callback; one that an interrupted
				// transfer left attached is removed first, so that only one is ever added.
				dbobj.OnGetRecords -= new GetRecordsHandler(dbObject_OnGetRecords);
				dbobj.OnGetRecords += new GetRecordsHandler(dbObject_OnGetRecords);

				FireOnDlRecordsProgress(ProgressStatus.STARTING, 0, 0, null);

                if (changedonly)
                {
                    // The property read itself runs the download. The returned table is not used
                    // here; callers receive the data through the progress events.
                    VScanTable tmptable = dbobj.ChangedRecords; 
                }
                else
                {
                    VScanTable tmptable = dbobj.AllRecords; 
                }
			}
			catch (NullReferenceException)
			{
				FireOnDlRecordsError(DlRecordsError.GALLATEC_OBJECT_NOT_FOUND);
			}
		}
        /// <summary>
        /// Stop record communication
        /// </summary>
        public void StopThreads()
        {
            // Only record upload runs on its own thread. Template transfers and downloads block
            // the calling thread.
            if (m_UploadRecordsThread != null)
            {
                m_UploadRecordsThread.Abort();
            }
        }
        /// <summary>
		/// Start thread for Record upload.
		/// </summary>
		/// <param name="table"></param>
		public void UploadRecords(VScanTable table)
		{
			// The table is kept in a field because the thread start delegate takes no arguments;
			// starting a second upload replaces it.
			m_Table = table;
			m_UploadRecordsThread = new Thread(new ThreadStart(ULThread));
			m_UploadRecordsThread.Name = "Upload records thread";
			m_UploadRecordsThread.Start();
		}

		/// <summary>
		/// Start Template download.
		/// </summary>
        public void DownloadTemplates()
		{
			try
			{
				GallatecObjects.DatabaseObject dbobj = (GallatecObjects.DatabaseObject)m_commHandler.GetGallatecObject(typeof(GallatecObjects.DatabaseObject));
				dbobj.OnGetTemplates -= new GetTemplatesHandler(dbObject_OnGetTemplates);
				dbobj.OnGetTemplates += new GetTemplatesHandler(dbObject_OnGetTemplates);

				FireOnDlTemplatesProgress(ProgressStatus.STARTING, 0, 0, null);

				VScanTemplate[] templates = dbobj.Templates; // blocking !!!!!!!
			}
			catch (NullReferenceException)
			{
				FireOnDlTemplatesError(DlTemplatesError.GALLATEC_OBJECT_NOT_FOUND);
			}
		}

		/// <summary>
		/// Upload templates 
		/// </summary>
		/// <param name="templates"></param>
		public void UploadTemplates(VScanTemplate[] templates)
		{
			try
			{
				GallatecObjects.DatabaseObject dbobj = (GallatecObjects.DatabaseObject)m_commHandler.GetGallatecObject(typeof(GallatecObjects.DatabaseObject));
				dbobj.OnSetTemplates -= new SetTemplatesHandler(dbObject_OnSetTemplates);
				dbobj.OnSetTemplates += new SetTemplatesHandler(dbObject_OnSetTemplates);

				FireOnUlTemplatesProgress(ProgressStatus.STARTING, 0, 0);

				// The setter blocks until the transfer ends. IsErrorSet is checked afterwards
				// because the setter reports failure through that flag, not by throwing.
				dbobj.Templates = templates; // blocking !!!!!!!
				if (dbobj.IsErrorSet)
				{
					FireOnUlTemplatesError(UlTemplatesError.COMMUNICATION_ERROR);
				}
			}
			catch (NullReferenceException)
			{
				FireOnUlTemplatesError(UlTemplatesError.GALLATEC_OBJECT_NOT_FOUND);
			}
		}
		#endregion

        #region private methods

        /// <summary>
        /// Upload records thread.
        /// </summary>
        private void ULThread()
        {
            try
            {
                GallatecObjects.DatabaseObject dbobj = (GallatecObjects.DatabaseObject)m_commHandler.GetGallatecObject(typeof(GallatecObjects.DatabaseObject));
                dbobj.OnSetRecords -=new SetRecordsHandler(dbObject_OnSetRecords);
                dbobj.OnSetRecords +=new SetRecordsHandler(dbObject_OnSetRecords);

                FireOnUlRecordsProgress(ProgressStatus.STARTING, 0, 0);

                dbobj.AllRecords = m_Table; // blocking !!!!!!!
                if (dbobj.IsErrorSet)
                {
                    FireOnUlRecordsError(UlRecordsError.COMMUNICATION_ERROR);
                }
            }
            catch (NullReferenceException)
            {
                FireOnUlRecordsError(UlRecordsError.GALLATEC_OBJECT_NOT_FOUND);
            }
        }

		/// <summary>
		/// Fire downloading record progress event.
		/// </summary>
		/// <fires cref="OnDlRecordsProgress"/>
		/// <param name="status"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		/// <param name="table"></param>
		private void FireOnDlRecordsProgress(ProgressStatus status, int total, int current, VScanTable table)
		{
			if (OnDlRecordsProgress != null)
			{
				OnDlRecordsProgress(status, DlRecordsError.NO_ERROR, total, current, table);
			}
		}
		/// <summary>
		/// Fire Error event at downloading records.
		/// </summary>
		/// <param name="error"></param>
		private void FireOnDlRecordsError(DlRecordsError error)
		{
			if (OnDlRecordsProgress != null)
			{
				OnDlRecordsProgress(ProgressStatus.ERROR, error, 0, 0, null);
			}
		}
		/// <summary>
		/// Fire upload records event.
		/// </summary>
		/// <fires cref="OnUlRecordsProgress"/>
		/// <param name="status"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		private void FireOnUlRecordsProgress(ProgressStatus status, int total, int current)
		{
			if (OnUlRecordsProgress != null)
			{
				OnUlRecordsProgress(status, UlRecordsError.NO_ERROR, total, current);
			}
		}
		/// <summary>
		/// Fire error on upload records event.
		/// </summary>
		/// <param name="error"></param>
		private void FireOnUlRecordsError(UlRecordsError error)
		{
			if (OnUlRecordsProgress != null)
			{
				OnUlRecordsProgress(ProgressStatus.ERROR, error, 0, 0);
			}
		}

		/// <summary>
		/// Fire on Download template progress.
		/// </summary>
		/// <param name="status"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		private void FireOnDlTemplatesProgress(ProgressStatus status, int total, int current, VScanTemplate template)
		{
			if (OnDlTemplatesProgress != null)
			{
				OnDlTemplatesProgress(status, DlTemplatesError.NO_ERROR, total, current, template);
			}
		}
		/// <summary>
		/// Fire on download templates error.
		/// </summary>
		/// <param name="error"></param>
		private void FireOnDlTemplatesError(DlTemplatesError error)
		{
			if (OnDlTemplatesProgress != null)
			{
				OnDlTemplatesProgress(ProgressStatus.ERROR, error, 0, 0, null);
			}
		}
		/// <summary>
		/// Fire on upload templates progress.
		/// </summary>
		/// <param name="status"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		private void FireOnUlTemplatesProgress(ProgressStatus status, int total, int current)
		{
			if (OnUlTemplatesProgress != null)
			{
				OnUlTemplatesProgress(status, UlTemplatesError.NO_ERROR, total, current);
			}
		}
		/// <summary>
		/// Fire on upload templates error.
		/// </summary>
		/// <param name="error"></param>
		private void FireOnUlTemplatesError(UlTemplatesError error)
		{
			if (OnUlTemplatesProgress != null)
			{
				OnUlTemplatesProgress(ProgressStatus.ERROR, error, 0, 0);
			}
		}
		/// <summary>
		/// On Download records event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		/// <param name="table"></param>
		void dbObject_OnGetRecords(VScanComm.GallatecObjects.DatabaseObject sender, int total, int current, VScanTable table)
		{
			// total == current marks the last callback: FINISHED is sent and the handler
			// unsubscribes itself. A transfer that reports total 0 and current 0 finishes on its
			// first callback.
			if (total != current)
			{
				FireOnDlRecordsProgress(ProgressStatus.INPROGRESS, total, current, table);
			}
			else
			{
				FireOnDlRecordsProgress(ProgressStatus.FINISHED, total, current, table);
				sender.OnGetRecords -= new GetRecordsHandler(dbObject_OnGetRecords);
			}
		}
		/// <summary>
		/// On download template event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		/// <param name="template"></param>
		void dbObject_OnGetTemplates(VScanComm.GallatecObjects.DatabaseObject sender, int total, int current, VScanTemplate template)
		{
			if (total != current)
			{
				FireOnDlTemplatesProgress(ProgressStatus.INPROGRESS, total, current, template);
			}
			else
			{
				FireOnDlTemplatesProgress(ProgressStatus.FINISHED, total, current, template);
				sender.OnGetTemplates -= new GetTemplatesHandler(dbObject_OnGetTemplates);
			}
		}
		/// <summary>
		/// On upload record event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		void dbObject_OnSetRecords(VScanComm.GallatecObjects.DatabaseObject sender, int total, int current)
		{
			if (total != current)
			{
				FireOnUlRecordsProgress(ProgressStatus.INPROGRESS, total, current);
			}
			else
			{
				FireOnUlRecordsProgress(ProgressStatus.FINISHED, total, current);
				sender.OnSetRecords -= new SetRecordsHandler(dbObject_OnSetRecords);
			}
		}
		/// <summary>
		/// On upload templates event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		void dbObject_OnSetTemplates(VScanComm.GallatecObjects.DatabaseObject sender, int total, int current)
		{
			if (total != current)
			{
				FireOnUlTemplatesProgress(ProgressStatus.INPROGRESS, total, current);
			}
			else
			{
				FireOnUlTemplatesProgress(ProgressStatus.FINISHED, total, current);
				sender.OnSetTemplates -= new SetTemplatesHandler(dbObject_OnSetTemplates);
			}
		}
		#endregion

	}
    #endregion
}
