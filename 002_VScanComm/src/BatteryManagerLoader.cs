using System;
using System.Collections;
using System.IO;
using System.Threading;
using VScanComm.GallatecObjects;

namespace VScanComm
{
    /// <summary>
    /// This class handles the battery manager download process.
    /// Create object with a valid P3eCommHandler. And call DownloadProgram 
    /// with file as a paramater. The progress of downloadning is 
    /// monitored with OnDlProgramProgress event handler.
    /// </summary>
    public class BatteryManagerLoader
    {
        private const byte LS_EMPTY = 0;         //L_state empty
        private const byte LS_BEING_LOADED = 1;  //L_state being loaded
        private const byte LS_NOT_ACTIVE = 2;    //L_state not active (=> try another file to be loaded!)
        private const byte LS_ACTIVE = 3;        //L_state active
        private const byte LS_ERASED = 4;        //L_state erased (e.g. as result of ini_loadrecord)

        /// <summary>
        /// Delegate for download progress monitoring.
        /// </summary>
        public delegate void BMDownloadProgressHandler(ProgressStatus status, DLProgramError error, int total, int current);
        /// <summary>
        /// Handler for download progress monitoring.
        /// </summary>
        public event BMDownloadProgressHandler OnDlProgramProgress;

        private String m_Filename;

        private Thread m_DLProgramThread;

        private P3eCommHandler m_commHandler = null;

        /// <summary>
        /// Constructor takes valid P3eCommHandler as inparamter.
        /// </summary>
        /// <param name="commHandler">Communication handler.</param>
        public BatteryManagerLoader(P3eCommHandler commHandler)
        {
            m_commHandler = commHandler;
        }

        /// <summary>
        /// Start new battery manager download to VScan.
        /// </summary>
        /// <param name="filename">Filename to download.</param>
        public void DownloadProgram(String filename)
        {
            m_Filename = filename;
            DLProgramStart();
        }

        /// <summary>
        /// Start download..called internally.
        /// </summary>
        private void DLProgramStart()
        {
            // STARTING is sent before anything else. Any exception after that, including a missing
            // file or a malformed line, is reported as DOWNLOAD_ABORTED.
            FireOnDlProgramProgress(ProgressStatus.STARTING, 0, 0);
            StreamReader sr = null;

            try
            {
                ArrayList array = new ArrayList();

                //Read file and store lines in array
                FileStream fs = File.OpenRead(m_Filename);
                sr = new StreamReader(fs);
                String buf = null;
                do
                {
                    buf = sr.ReadLine();
                    // Keeps only S-record data lines. The S0 header and the S5 count record are
                    // skipped.
                    if (buf != null && buf.StartsWith("S") && !buf.StartsWith("S0") && !buf.StartsWith("S5"))
                    {
                        //First 2 bytes are actual record length, second 2 byte start address
                        array.Add(Utils.ConvertToByteArray(buf.Substring(4, buf.Length - 6)));
                    }

                } while (buf != null);
                sr.Close();

                BattManagerObject battManagerObj = (BattManagerObject)m_commHandler.GetGallatecObject(typeof(BattManagerObject));
                if (battManagerObj == null)
                {
                    FireOnDlProgramError(DLProgramError.GALLATEC_OBJECT_NOT_FOUND);
                    return;
                }

                FireOnDlProgramProgress(ProgressStatus.INPROGRESS, array.Count, 0);

                // The error state is cleared before the first record is written so that a failure
                // left from earlier does not affect this load.
                battManagerObj.ClearErrorState();


                for (int i = 0; i < array.Count; i++)
                {
                    byte[] record_data_buf = (byte[])array[i];

                    //put the record
                    battManagerObj.LoadRecord = record_data_buf;
                    FireOnDlProgramProgress(ProgressStatus.INPROGRESS, array.Count, i + 1);
                }

                FireOnDlProgramProgress(ProgressStatus.FINISHING, 100, 100);

                //Wait for the Load State to goto something else than LS_BEING_LOADED
                byte loadState = LS_BEING_LOADED;
                // Polls every 10 ms with no time limit until the load state leaves
                // LS_BEING_LOADED.
                do
                {
                    loadState = battManagerObj.LoadState;
                    Thread.Sleep(10);
                }
                while (loadState == LS_BEING_LOADED);

                Thread.Sleep(500);

                // Only LS_ACTIVE counts as success. LS_EMPTY, LS_NOT_ACTIVE and LS_ERASED are all
                // reported as LOADSTATE_NOT_ACTIVE.
                if (loadState != LS_ACTIVE)
                {
                    FireOnDlProgramError(DLProgramError.LOADSTATE_NOT_ACTIVE);
                    return;
                }
                // Waits so the battery manager can restart before FINISHED is reported.
                Thread.Sleep(3000);
                FireOnDlProgramProgress(ProgressStatus.FINISHED, 100, 100);
            }
            catch (Exception)
            {
                FireOnDlProgramError(DLProgramError.DOWNLOAD_ABORTED);
                if (sr != null)
                    sr.Close();
            }
        }
        private void FireOnDlProgramProgress(ProgressStatus status, int total, int current)
        {
            if (OnDlProgramProgress != null)
            {
                OnDlProgramProgress(status, DLProgramError.NO_ERROR, total, current);
            }
        }
        private void FireOnDlProgramError(DLProgramError error)
        {
            if (OnDlProgramProgress != null)
            {
                OnDlProgramProgress(ProgressStatus.ERROR, error, 0, 0);
            }
        }
    }
}
