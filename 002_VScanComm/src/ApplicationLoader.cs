using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using VScanComm.GallatecObjects;
using P3EDriver;


namespace VScanComm
{
	/// <summary>
	/// Loads an S-record firmware file into the device and reports each stage and every error
	/// through OnAppDownloadProgress. DownloadApplication runs the whole sequence on the calling
	/// thread.
	/// </summary>
	public class ApplicationLoader
	{
		private String		m_Filename;
		private Thread		m_AppDownloadThread;
		private P3eCommHandler m_commHandler;

		private byte		m_loadState;
		private bool		m_LoadError = false;

		public event AppDownloadProgressHandler OnAppDownloadProgress;

		public ApplicationLoader(P3eCommHandler commHandler)
		{
			m_commHandler = commHandler;
		}
		
		public void DownloadApplication(String filename)
		{
			m_Filename = filename;
			AppDownloadThreadStart();
		}

		public void CancelDownload()
		{
			if (m_AppDownloadThread != null)
				m_AppDownloadThread.Abort();
		}

		private void AppDownloadThreadStart()
		{
			GallatecObjects.ApplFirmwareObject applObject = null;
			GallatecObjects.DiagnosisObject diagObject = null;
			GallatecObjects.SettingsObject settObj = null;
			StreamReader file = null;

			m_LoadError = false;

			int currentRecord=0;

			// The connection is frozen for the whole download and unfrozen at the end of the
			// method.
			m_commHandler.FreezeConnection();

			try
			{
				m_commHandler.DataReceived += new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(P3eFskComm_ApplLoaderDataReceived);

				FireAppDownloadProgress(ProgressStatus.STARTING, 0 , 0);


				//*** Exctract Sxx-records from downloadfile.
				file = new StreamReader(File.OpenRead(m_Filename));
				ArrayList SRecordVector = new ArrayList();
				string readsrecord=null;
				string prevreadsrecord=null;
				string srecord=null;
				int address=-1;
				int preaddress=-1;
				string thisline;
				while((thisline = file.ReadLine()) != null)
				{
					// Only S-lines are used. S0 header lines and S5 count lines are skipped.
					if (thisline.StartsWith("S") && !(thisline.StartsWith("S0") || thisline.StartsWith("S5")))
					{
						prevreadsrecord = readsrecord;
						// Drops the two-character record type, the two-character byte count and
						// the two-character checksum. The first six characters left are the
						// address.
						readsrecord = thisline.Substring(4, thisline.Length - 6);		// Strip off Sxx and checksum
						if (readsrecord != null && prevreadsrecord != null)
						{
							preaddress = address;
							address = GetSRecordAddress(readsrecord);
							// Consecutive records 16 addresses apart are joined into one chunk. A
							// new chunk starts on an address gap or once the chunk holds 400 hex
							// characters. For example, 001000 followed by 001010 is joined; 001000
							// followed by 002000 is not.
							if ((address-preaddress) != 16 || (srecord != null && srecord.Length >= 400))
							{
								if (srecord != null)
									SRecordVector.Add(Utils.ConvertToByteArray(srecord));
								else
									SRecordVector.Add(Utils.ConvertToByteArray(prevreadsrecord));

								srecord = readsrecord;
							}
							else
							{
								if (srecord == null)
									srecord =  prevreadsrecord;
								else
									srecord += readsrecord.Substring(6, readsrecord.Length - 6);		// Strip off address
							}

						}
					}
				}
				if (srecord != null)
				{
					SRecordVector.Add(Utils.ConvertToByteArray(srecord));
				}
				else if (readsrecord != null)
				{
					SRecordVector.Add(Utils.ConvertToByteArray(readsrecord));
				}
				file.Close();

				// Writes each chunk as one hex line to VP5001appl.ahx in the current directory.
				StreamWriter ahxFile = new StreamWriter(File.Create("VP5001appl.ahx"));
				for (int i= 0; i < SRecordVector.Count; i++) 
				{
					ahxFile.WriteLine(VScanComm.Utils.ByteArrayToHexString((byte[])SRecordVector[i]));
				}
				ahxFile.Close();


				//*** Get Gallatec objects needed to dowload application.
				applObject = (VScanComm.GallatecObjects.ApplFirmwareObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.ApplFirmwareObject));
				diagObject = (VScanComm.GallatecObjects.DiagnosisObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.DiagnosisObject));

				if (applObject == null || diagObject == null)
				{
					FireAppDownloadError(AppDownloadError.GALLATEC_NOTFOUND); 
					return;
				}
				applObject.ClearErrorState();										// Not sure if this is needed but...
				diagObject.ClearErrorState();

				diagObject.OnMessageRejected += new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);


				//**** Set Gallatec into load mode
				if(applObject.LoadState == GallatecObjects.TagReaderObject.LS_ACTIVE)						//  The software should not write 0x03 to the variable
				{																								//  that was in the Active state at the start of
					applObject.LoadState = GallatecObjects.TagReaderObject.LS_NOTACTIVE;						//  executing the application mode.  In that case, 0x02
				}																								//  must be first written to the Setup Program load
																												//  state variable then only 0x00.  This is to safeguard
				if (applObject.LoadState != GallatecObjects.TagReaderObject.LS_EMPTY)					//  against setting the Active program identifier for
				{																								//  the application mode to indicate the Setup Program.
					// 255 means no load-state reply yet. P3eFskComm_ApplLoaderDataReceived
					// replaces it when the device reports a state.
					m_loadState = 255;

					applObject.LoadState = GallatecObjects.TagReaderObject.LS_EMPTY;						//  Okay, lets write this data...
					// Polls for up to ten seconds. When no reply has arrived, it reads LoadState
					// directly. A failed read returns 0xff, so polling continues.
					for (int i = 0; i<10; i++)
					{
						Thread.Sleep(1000);
						if (m_loadState == 255)
						{
							applObject = (VScanComm.GallatecObjects.ApplFirmwareObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.ApplFirmwareObject));
							if (applObject != null)
								m_loadState = applObject.LoadState;
						}
						if (m_loadState!= 255)
							break;
					}

					if (m_loadState != GallatecObjects.TagReaderObject.LS_EMPTY)			// We wanted 'empty' but got something els = something is wrong
					{
						FireAppDownloadError(AppDownloadError.PREPARE_FAILED);
					}

					// The reboot wait runs whether or not the device reached the empty state.
					Thread.Sleep(5000);				//***** Wait to allow Gallatec to reboot!

				}

				if (!m_LoadError)				//*** If error has occured we need to wait for Gallatec to reboot (above)
				{
					// The objects are fetched again because the device may have rebooted since the
					// first lookup. The first lookup's subscription is removed, so only one stays.
					diagObject.OnMessageRejected -= new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);
					applObject = (VScanComm.GallatecObjects.ApplFirmwareObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.ApplFirmwareObject));
					diagObject = (VScanComm.GallatecObjects.DiagnosisObject)m_commHandler.GetGallatecObject(typeof(VScanComm.GallatecObjects.DiagnosisObject));

					if (applObject == null || diagObject == null)
					{
						FireAppDownloadError(AppDownloadError.GALLATEC_NOTFOUND); 
						return;
					}
					applObject.ClearErrorState();											// Not sure if this is needed but...
					diagObject.ClearErrorState();

					// Must be done for this object even if applObject has already hooked the event. 
					diagObject.OnMessageRejected += new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);


					//**** Lets dowload the app.
					
					FireAppDownloadProgress(ProgressStatus.INPROGRESS, SRecordVector.Count, currentRecord);

					// Resets the sentinel so that the reply to the first record can be told apart
					// from earlier states.
					m_loadState=255;
					
					// The first record is sent on its own so that the device state can be checked
					// before the rest. This requires at least one record.
					applObject.LoadRecord = (byte[])SRecordVector[currentRecord];
					currentRecord++;

					for (int i=0; i<10; i++)
					{ 	//1 sec should be enough to be sure loadstate are set to "1" before it is checked.
						System.Threading.Thread.Sleep(100);
						if (m_loadState != 255)
							break;
					}

					if (m_loadState != GallatecObjects.TagReaderObject.LS_BEINGLOADED)	// We wanted 'beeing loaded' but got something els = something is wrong
					{
						FireAppDownloadError(AppDownloadError.PREPARE_FAILED);
					}

					applObject.ClearErrorState();

					// Stops at the first error. m_LoadError is set by IsErrorSet checks or by a
					// rejected-message event.
					while (currentRecord < SRecordVector.Count && !m_LoadError)
					{
						if (currentRecord % 10 == 0)		// Every 10th record, fire event to tell gui how far we have progressed.
						{
							FireAppDownloadProgress(ProgressStatus.INPROGRESS, SRecordVector.Count, currentRecord);
						}

						applObject.LoadRecord = (byte[])SRecordVector[currentRecord];

						currentRecord++;

						if (applObject.IsErrorSet)		// Something went wrong during 'dataload'
						{
							FireAppDownloadError(AppDownloadError.DL_FAILED);
						}

					}
					if (!m_LoadError)
					{

						// Marks the new program active, then reads the state back to confirm it.
						applObject.LoadState = GallatecObjects.TagReaderObject.LS_ACTIVE;
						if (applObject.LoadState != GallatecObjects.TagReaderObject.LS_ACTIVE)	// We wanted 'active' but got something els = something is wrong
						{
							FireAppDownloadError(AppDownloadError.SETACTIVE_FAILED);
						}

						// This part should only be executed if min 1 record is dowloaded
						if (!m_LoadError)
						{
							settObj = (SettingsObject)m_commHandler.GetGallatecObject(typeof(SettingsObject));
							if (settObj != null)
							{
								// Restores factory defaults and allows ten seconds before objects
								// are rebuilt.
								settObj.FactoryDefaults = true;
								FireAppDownloadProgress(ProgressStatus.FINISHING, 100, 100);
								System.Threading.Thread.Sleep(10000);
							}
						}
						// Rebuilds the object list, since it can change with new firmware.
						m_commHandler.CreateGallatecObjects();
					}					
				}
	
				// Anyway we need to unhook the object or we are in BIG trouble!
				diagObject.OnMessageRejected -= new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);

				if (!m_LoadError)
					FireAppDownloadProgress(ProgressStatus.FINISHED, SRecordVector.Count, currentRecord);

			}
			catch (FileNotFoundException ) 
			{
				FireAppDownloadError(AppDownloadError.FILE_NOT_FOUND);

				if (diagObject != null)
					diagObject.OnMessageRejected -= new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);
			}
			catch (Exception)
			{
				FireAppDownloadError(AppDownloadError.DL_FAILED);
			}
			finally
			{
				if (file != null)
					file.Close();
				if (diagObject != null)
					diagObject.OnMessageRejected -= new VScanComm.GallatecObjects.MessageRejectedHandler(this.diagObject_OnMessageRejected);
				m_commHandler.DataReceived -= new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(P3eFskComm_ApplLoaderDataReceived);
				m_commHandler.UnFreezeConnection();
			}
		}

		
		/// <summary>
		/// Reads the first six hex characters as a big-endian address. For example, "001A20" gives
		/// 0x1A20 = 6688. Input shorter than six characters gives 0. en-US keeps hex parsing
		/// independent of the user's culture.
		/// </summary>
		private int GetSRecordAddress(string line)
		{
			NumberFormatInfo numberFormatInfo = new CultureInfo("en-US", false).NumberFormat; 
			int address = 0;
			if (line.Length < 6)									// I don't like it, but who cares if number is incorrect?
				return 0;											// Srecord cannot archive an address below 0x10...
			for (int i = 0; i < 6; i++)
			{
				address += int.Parse(line[i].ToString(), NumberStyles.HexNumber , numberFormatInfo) << (4*(5-i)); 
			}
			
			return address;
		}

		/*** Events that signals download  status *********************************************/

		private void FireAppDownloadProgress(ProgressStatus status, int total, int current)
		{
			if (this.OnAppDownloadProgress != null) 
				this.OnAppDownloadProgress(status, AppDownloadError.NO_ERROR, total, current);
		}

		/// <summary>
		/// Always sets m_LoadError after notifying. This ends the record loop and skips the later
		/// stages.
		/// </summary>
		private void FireAppDownloadError(AppDownloadError error)
		{
			if (this.OnAppDownloadProgress != null) 
				this.OnAppDownloadProgress(ProgressStatus.ERROR, error, 100, 0);

			m_LoadError = true;
		}

		private void diagObject_OnMessageRejected()
		{
			FireAppDownloadError(AppDownloadError.DL_FAILED);
		}

		/// <summary>
		/// Only messages that start with 0x01 0x80 update m_loadState, from their third byte.
		/// </summary>
		private void P3eFskComm_ApplLoaderDataReceived(byte[] data)
		{
			if (data[0] == 1 && data[1] == 0x80)
				 m_loadState = data[2];
		}

		public delegate void AppDownloadProgressHandler(ProgressStatus status, AppDownloadError error, int total, int current);

	}
}
