using System;
using System.IO;
using System.Collections;
using System.Threading;

namespace VScanComm
{
	/// <summary>
	/// Loader for tag readers
	/// </summary>
	public class TagReaderLoader
	{
		private const byte LOADSTATE_CODELOAD_UNLOCK = 0;
		private const byte LOADSTATE_SELFTEST_ACTIVE = 1;
		private const byte LOADSTATE_SELFTEST_PASSED = 3;
		private const byte LOADSTATE_READ_WRITE = 4;

		private string m_Filename;
		private Thread m_DLProgramThread;
		private P3eCommHandler m_commHandler;

		/// <summary>
		/// Progessreport delegate
		/// </summary>
        public delegate void TRDownloadProgressHandler(ProgressStatus status, DLProgramError error, int total, int current);

		/// <summary>
		/// Event which is fired to report on progress during loading
		/// </summary>
        public event TRDownloadProgressHandler OnDlProgramProgress;

		public TagReaderLoader(P3eCommHandler commHandler)
		{
			m_commHandler = commHandler;
		}
		public void DownloadProgram(string filename)
		{
			m_Filename = filename;
			DLProgramStart();
		}
		
		/// <summary>
		/// Runs on the caller's thread and blocks through several seconds of fixed waits. Every
		/// outcome, including exceptions, is reported through OnDlProgramProgress, and nothing is
		/// thrown to the caller, except that a message the device rejects aborts that thread.
		/// </summary>
		void DLProgramStart()
		{
			FireOnDlProgramProgress(ProgressStatus.STARTING, 0, 0);
            VScanComm.GallatecObjects.DiagnosisObject dgObject = null;
			StreamReader sr = null;
			m_DLProgramThread = Thread.CurrentThread;
			
			try
			{				
				ArrayList RecordList = new ArrayList();
				FileStream msfile = File.OpenRead(m_Filename);
				sr = new StreamReader(msfile);
				string line;

				do
				{
					line = sr.ReadLine();
						
					// S0 header and S5 count records are skipped. All other records are sent,
					// including the S7 to S9 end records.
					if(line != null && line.StartsWith("S") && !line.StartsWith("S0") && !line.StartsWith("S5"))
					{
						//Convert S19 record to byte array
						RecordList.Add(Utils.ConvertToByteArray(line.Substring(4, line.Length-6)));
					}
				} while(line != null);
				sr.Close();
                VScanComm.GallatecObjects.TagReaderObject trObject = (VScanComm.GallatecObjects.TagReaderObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.TagReaderObject));
				dgObject = (VScanComm.GallatecObjects.DiagnosisObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.DiagnosisObject));
				if(trObject == null || dgObject == null)
				{
					FireOnDlProgramError(DLProgramError.GALLATEC_OBJECT_NOT_FOUND);
					return;
				}

				dgObject.ClearErrorState();
				dgObject.OnMessageRejected += new GallatecObjects.MessageRejectedHandler(dgObject_OnMessageRejected);
                if (trObject.LoadState != LOADSTATE_CODELOAD_UNLOCK)
				{
					// It should not need to set back to this state. 
					// But it will in cases where the loader gets interrupted
                    trObject.LoadState = LOADSTATE_CODELOAD_UNLOCK;
					Thread.Sleep(1000);  // Wait until the program has initiallized again
				}

				// Wait until read/write mode is available
				byte loadState = 3;
				int unlock_retry = 20;
				// Polls up to 20 times at 200 ms, about 4 seconds, for the unlock or read/write
				// state. Any other state ends in PREPARE_FAILED.
				while (unlock_retry-- > 0)
				{
					loadState = trObject.LoadState;
                    if ((loadState == LOADSTATE_CODELOAD_UNLOCK) || (loadState == LOADSTATE_READ_WRITE))
						break;
					Thread.Sleep(200);
				}
				switch (loadState)
				{
                    case LOADSTATE_CODELOAD_UNLOCK: 
                    case LOADSTATE_READ_WRITE:
					// Make sure the TOGGEL_LED part of the program can be executed.
					// A delay is needed
					Thread.Sleep(3000);  // Wait until the program has initiallized again

					FireOnDlProgramProgress(ProgressStatus.INPROGRESS, RecordList.Count, 0);
					trObject.ClearErrorState();

					// Load program
					for(int i = 0; i < RecordList.Count; i++)
					{
						byte[] record = (byte[])RecordList[i];
						trObject.LoadRecord = record;
						FireOnDlProgramProgress(ProgressStatus.INPROGRESS, RecordList.Count, i + 1);
						
						// Checked after every record, so loading stops at the first rejected one.
						if(trObject.IsErrorSet)
						{
							FireOnDlProgramError(DLProgramError.DOWNLOAD_REJECTED);
							return;
						}
					}

					// Goto test mode
					FireOnDlProgramProgress(ProgressStatus.FINISHING, 100, 100);
					byte curLoadState = LOADSTATE_SELFTEST_ACTIVE;
					byte loopCount = 0;
					// Polls up to 30 times at 100 ms, about 3 seconds, for the self-test to pass.
					while(curLoadState != LOADSTATE_SELFTEST_PASSED)
					{
						Thread.Sleep(100);
						if(++loopCount > 30)
						{
							FireOnDlProgramError(DLProgramError.LOADSTATE_NOT_ACTIVE);
							return;
						}
						curLoadState = trObject.LoadState;
					}

					// A new delegate over the same target and method compares equal, so this
					// removes the handler added above.
					dgObject.OnMessageRejected -= new GallatecObjects.MessageRejectedHandler(dgObject_OnMessageRejected);

					FireOnDlProgramProgress(ProgressStatus.FINISHING, 100, 100);
					//Wait a while -- program needs time to initalize
					Thread.Sleep(3000);
					
					FireOnDlProgramProgress(ProgressStatus.FINISHED, 100, 100);
					break;
				
				default:
					FireOnDlProgramError(DLProgramError.PREPARE_FAILED);
					break;
				}
			}
			catch(Exception)
			{
				FireOnDlProgramError(DLProgramError.DOWNLOAD_ABORTED);
				if (dgObject != null)
				    dgObject.OnMessageRejected -= new GallatecObjects.MessageRejectedHandler(dgObject_OnMessageRejected);
			}
			finally
			{
				if (sr != null)
					sr.Close();
				if (dgObject != null)
					dgObject.OnMessageRejected -= new GallatecObjects.MessageRejectedHandler(dgObject_OnMessageRejected);
			}
		}

		private void FireOnDlProgramProgress(ProgressStatus status, int total, int current)
		{
			if(OnDlProgramProgress != null)
			{
				OnDlProgramProgress(status, DLProgramError.NO_ERROR, total, current);
			}
		}

		private void FireOnDlProgramError(DLProgramError error)
		{
			// Without a subscriber, errors are not reported anywhere.
			if(OnDlProgramProgress != null)
			{
                OnDlProgramProgress(ProgressStatus.ERROR, error, 0, 0);
			}
		}

		private void dgObject_OnMessageRejected()
		{
			if(m_DLProgramThread != null)
			{
				m_DLProgramThread.Abort();
			}
		}
		
	}
}
