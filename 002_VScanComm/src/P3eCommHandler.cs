using System;
using System.Data;
using System.Threading;
using System.Runtime.CompilerServices;
using P3EDriver;
using VScanComm.GallatecObjects;
using VScanComm.SiLabs;


namespace VScanComm
{
    #region class P3eCommHandler

    /// <summary>
    /// Handler for the P3EDriver
    /// (Gallatec Communication)
    /// </summary>
    public class P3eCommHandler : P3ESerialDriver
    {
        #region Enumerations
        /// <summary>
        /// Connection status of Communication Handler.
        /// </summary>
        public enum ConnectionStatus
        {
            /// <summary>
            /// Connection is idle
            /// </summary>
            IDLE,
            /// <summary>
            /// Searching for a Gallatec device.
            /// </summary>
            SEARCHING,
            /// <summary>
            /// Opening comport without Gallatec node presence.
            /// </summary>
            OPENING,
            /// <summary>
            /// Waiting for Gallatec node presence.
            /// </summary>
            CONNECTING,
            /// <summary>
            /// Gallatec node Objects are queried.
            /// </summary>
            INITIALISING,
            /// <summary>
            /// Gallatec Communication is established.
            /// </summary>
            CONNECTED,
            /// <summary>
            /// No Com Ports are found.
            /// </summary>
            NO_COMPORT_AVAILABLE,
            /// <summary>
            /// Communication is closed.
            /// </summary>
            CLOSED
        }
        #endregion
        #region Delegates
        /// <summary>
        /// Delegate for the Connection status dependency signal
        /// </summary>
        /// <param name="status">connection status</param>
        public delegate void ConnectionStatusChangedHandler(ConnectionStatus status);
        /// <summary>
        /// Delegate for the Comport search progress signal
        /// </summary>
        /// <param name="status"></param>
        /// <param name="total"></param>
        /// <param name="current"></param>
        public delegate void SearchProgressHandler(ProgressStatus status, SearchVScanError error,
													int total, int current, string comport);
        #endregion

        #region Private vars
        private const byte NR_OF_BUFFERS = 1;
		private const ushort BUFFERSIZE = 256;
		private const byte NODE = 61;
		private const byte CHANNEL = 1;
		private const int MAX_MSG_LENGTH = 256;
		private const byte DEST_ADDRESS = 1;
		private const int MAX_LOSS_COUNT_MAX = 50;
		private const int NUMBER_OF_COMPORTS = 20;
		private const int MAX_RETRIES_STATUS = 50;
		private const int BAUD_RATE = 38400;

        #region private field declarations
        /// <summary>
		/// Thread reference: Searching For Comport Thread
		/// </summary>
		private Thread m_SearchVScanThread;

		/// <summary>
		/// Are Listeners set flag
		/// </summary>
		private bool m_AreListenersSet;

		/// <summary>
		/// Comport that is set when the application is started.
		/// </summary>
		private String m_SetComport;

		/// <summary>
		/// Temporary comport saving variable
		/// </summary>
		private String m_TmpComport;

		/// <summary>
		/// Communication type after ConnectionstatusChanged
		/// </summary>
		private GallatecObjects.SettingsObject.CommunicationType m_CommType;

		/// <summary>
		/// SilabsUsrbChipHandler
		/// </summary>
		private SilabsUSBChipIdHandler m_SilabsHandler;

		/// <summary>
		/// VScan USB info
		/// </summary>
		private SilabSerUSBId m_SilabSerUSBId;

		/// <summary>
		/// The one and only comm port
		/// </summary>
		private String m_OneAndOnlyComport;
		/// <summary>
		/// Connectionstatus 
		/// </summary>
		private ConnectionStatus m_connectionStatus;

		/// <summary>
		/// indicate if the PC clock must be set when a connection is established
		/// </summary>
		private bool m_AutoSetClockAtConnection;
		/// <summary>
		/// Thread reference: Communication Thread
		/// </summary>
		private Thread m_CommunicationThread;
		/// <summary>
		/// Communication certain opened
		/// </summary>
		private bool m_CommOpened;
		/// <summary>
		/// BaudRate to use in the connection
		/// </summary>
		private int m_BaudRate;
		
		private GallatecObjects.GallatecObject[] m_GallatecObjects;
		#endregion
		#endregion

		#region Constructor / deconstructor
		/// <summary>
		/// Initializes a new instance of the <see cref="P3eCommHandler"/> class.
		/// </summary>
		public P3eCommHandler()
            : base()
		{
            // The device application boots at 115200 baud; StartSearchVScan replaces this with the
            // rate passed in.
            m_BaudRate = 115200; // baudrate must be 115k2 for application bootup!!
			m_CommOpened = false;
			m_SilabsHandler = new SilabsUSBChipIdHandler();
		}
		#endregion


		#region Methods
		/// <summary>
		/// Creates the gallatec objects.
		/// </summary>
		/// <returns></returns>
		public bool CreateGallatecObjects()
		{
			GallatecObjects.IdentityObject identityObj = new GallatecObjects.IdentityObject(this);

			int[] capabilities = null;
			int cnt;
		
			// is node available, wait until node is connected
			for (cnt = 0; cnt < 200; cnt++)
			{
				if ((m_connectionStatus == ConnectionStatus.INITIALISING) || 
					(m_connectionStatus == ConnectionStatus.CONNECTED))
				{
					break;
				}
				Thread.Sleep(10);
			}

			// cnt only reaches 200 when the loop ran out without seeing a usable status.
			if (cnt >= 200)
			{
				return false;
			}

			// Reading Capabilities queries the node, so this can take a while; null means the
			// query failed and no objects are created.
			capabilities = identityObj.Capabilities;

			if (capabilities == null) return false;
			
			// The array is indexed by capability position, and that index is passed to each object
			// as its byte id. Unsupported codes leave a null slot, so readers of this array must
			// skip nulls.
			m_GallatecObjects = new GallatecObjects.GallatecObject[capabilities.Length];

			// init the gallatec objects for each capability
			for (int i = 0; i < capabilities.Length; i++)
			{
				switch (capabilities[i])
				{
				case GallatecObject.OBJECTID_LOGICAL_ADDRESS:
				case 4:
				case 5:
				case 10005:
				case 10006:
				case 10007:
				case 10008:
				case GallatecObject.OBJECTID_LCD_CONTROLLER:
				case GallatecObject.OBJECTID_ANALOGUE_SAMPLE_INPUT:
				case 10015:
					//
					// These nodes are not yet supported.
					break;
				case GallatecObject.OBJECTID_ANTENNA:
					m_GallatecObjects[i] = new GallatecObjects.AntennaObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_APPLICATION_FIRMWARE:
					m_GallatecObjects[i] = new GallatecObjects.ApplFirmwareObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_BATTERY_MANAGER:
					m_GallatecObjects[i] = new GallatecObjects.BattManagerObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_BOOT_FIRMWARE:
					m_GallatecObjects[i] = new GallatecObjects.BootFirmwareObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_CLOCK:
					m_GallatecObjects[i] = new GallatecObjects.ClockObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_DATABASE:
					m_GallatecObjects[i] = new GallatecObjects.DatabaseObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_DIAGNOSIS:
					m_GallatecObjects[i] = new GallatecObjects.DiagnosisObject((byte)i, this);
					break;
				// Capability 0 is built without an index, the same way as the identity object
				// above.
				case GallatecObject.OBJECTID_IDENTITY:
					m_GallatecObjects[i] = new GallatecObjects.IdentityObject(this);
					break;
				case GallatecObject.OBJECTID_TAGREADER:
					m_GallatecObjects[i] = new GallatecObjects.TagReaderObject((byte)i, this);
					break;
                case GallatecObject.OBJECTID_SETTINGS:
                    m_GallatecObjects[i] = new GallatecObjects.SettingsObject((byte)i, this);
                    break;
				case GallatecObject.OBJECTID_LCDDISPLAY:
					m_GallatecObjects[i] = new GallatecObjects.LcdDisplayObject((byte)i, this);
					break;
				case GallatecObject.OBJECTID_KEYBOARD:
					m_GallatecObjects[i] = new GallatecObjects.KeyboardObject((byte)i, this);
					break;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Get the Gallatec Object specified by the enum
		/// </summary>
		/// <param name="velostype"></param>
		/// <returns></returns>
		public GallatecObjects.GallatecObject GetGallatecObject(Type velostype)
		{
			// Returns the first object whose exact runtime type matches; a subclass does not
			// match. Returns null before CreateGallatecObjects has succeeded.
			if (m_GallatecObjects != null)
			{
				foreach (GallatecObjects.GallatecObject obj in m_GallatecObjects)
				{
					if (obj != null)
					{
						if (obj.GetType().Equals(velostype))
						{
							return obj;
						}
					}
				}
			}

			return null;
		}	

		/// <summary>
		/// Gets or Sets the Automatic set clock at a new connection.
		/// </summary>
		public bool AutoSetClockAtConnection
		{
			get
			{
				return m_AutoSetClockAtConnection;
			}
			set
			{
				m_AutoSetClockAtConnection = value;
			}
		}

		#region Open/Close

		/// <summary>
		/// Close the Communication
		/// </summary>
		public void Close()
		{
			// Detection is aborted and listeners removed before the thread stops and the port
			// closes, so no driver event can push the status back to SEARCHING or OPENING during
			// shutdown.
			m_SilabsHandler.AbortDetection();
			RemoveListeners();
			StopVScanConnectionThread();
			base.CloseComport();
			m_CommOpened = false;
		}

		/// <summary>
		/// Open the comport.
		/// </summary>
		public void Open()
		{
			// Open is ignored while already open; only Close clears the flag.
			if (!m_CommOpened)
			{
				m_CommOpened = true;
				SetListeners();
				StartVscanConnectionThread();
			}
		}

        /// <summary>
		/// Reopen the comport by resetting an error.
		/// </summary>
        public void ReOpen()
        {
            // causes a fallback to the search mode
            P3eDriver_FatalErrorOccurred("Reopen by user");
        }
		#endregion
		#region Property's
		/// <summary>
		/// Gets or Sets the Comport
		/// </summary>
		public string Comport
		{
			get
			{
				// While not connected this reports the port currently being tried, so a UI can
				// show search progress.
				if (m_connectionStatus == ConnectionStatus.CONNECTED)
				{
					return m_SetComport;
				}
				return m_TmpComport;
			}
			set
			{
				m_SetComport = value;
			}
		}
		/// <summary>
		/// Lock a specific comport
		/// </summary>
		/// <param name="comport"></param>
		public void LockComport(string comport)
		{
			// Once a port is locked, the search loop stops and the connection thread only retries
			// this port; passing null returns to searching.
			m_OneAndOnlyComport = comport;
		}

		/// <summary>
		/// Lock the current comport
		/// </summary>
		public void LockComport()
		{
			if (m_SetComport != null)
			{
				m_OneAndOnlyComport = m_SetComport;
			}
		}

		/// <summary>
		/// Gets the DataPackReader comtype that was available after the volume was mounted
		/// </summary>
		public GallatecObjects.SettingsObject.CommunicationType getCommType
		{
			get
			{
				// Before a connection exists the comm type from an earlier session is not
				// reported.
				if (m_connectionStatus == ConnectionStatus.CONNECTED)
				{
					return m_CommType;
				}
				return GallatecObjects.SettingsObject.CommunicationType.CT_NO_COMM;
			}
		}

        /// <summary>
        /// Gets or sets all USB info about the VScan when the connection type is USB.
        /// </summary>
        public SilabSerUSBId SilabSerUSBId
        {
            get
            {
                return m_SilabSerUSBId;
            }
            set
            {
                m_SilabSerUSBId = value;
            }
        }
		#endregion
		#region Events
		/// <summary>
		/// Event that signals the connection status change.
		/// </summary>
		public event ConnectionStatusChangedHandler OnConnectionStatusChanged;

		/// <summary>
		/// Event that signals the progress of the comport search.
		/// </summary>
		public event SearchProgressHandler OnSearchComportProgress;
		#endregion

		/// <summary>
		/// Remove Listeners
		/// </summary>
		private void RemoveListeners()
		{
			NodePresenceChanged -= 
				new NodePresenceChangedHandler(P3eDriver_NodePresenceChanged);

			FatalErrorReceived -= 
				new FatalErrorEventHandler(P3eDriver_FatalErrorOccurred);
			
			m_AreListenersSet = false;
		}
		/// <summary>
		/// Set Listeners
		/// </summary>
		private void SetListeners()
		{
			NodePresenceChanged += 
				new NodePresenceChangedHandler(P3eDriver_NodePresenceChanged);

			FatalErrorReceived += 
				new FatalErrorEventHandler(P3eDriver_FatalErrorOccurred);

			m_AreListenersSet = true;
		}

		/// <summary>
		/// Listener for the NodePresenceChanged event
		/// </summary>
		/// <param name="status"></param>
		private void P3eDriver_NodePresenceChanged(ConnStatus status)
		{
            // Any presence change restarts USB chip detection, so the next search queries the chip
            // again.
            m_SilabsHandler.ResetDetection();

			if (status.Equals(P3EDriver.P3ESerialDriver.ConnStatus.ACTIVE))
			{
				UpdateConnectionStatus(ConnectionStatus.INITIALISING);
			}
			else
			{
				UpdateConnectionStatus(ConnectionStatus.CONNECTING);
			}
		}

		/// <summary>
		/// Listener for the FatalErrorOccured event
		/// </summary>
		/// <param name="msg"></param>
		private void P3eDriver_FatalErrorOccurred(String msg)
		{
            m_SilabsHandler.ResetDetection();

            // After a fatal error the state machine falls back to searching, or to reopening when
            // a port is locked; the connection thread acts on the new status.
            if (m_OneAndOnlyComport == null)
            {
                UpdateConnectionStatus(ConnectionStatus.SEARCHING);
            }
            else
            {
                UpdateConnectionStatus(ConnectionStatus.OPENING);
            }
		}

		/// <summary>
		/// Cancel the search action
		/// </summary>
		public void CancelSearch()
		{
            UpdateConnectionStatus(ConnectionStatus.CLOSED);
		}

		#region Start/Stopper
		/// <summary>
		/// Start the Thread that search for a Gallatec Device
		/// </summary>
		/// <param name="BaudRate"></param>
		public void StartSearchVScan(int BaudRate)
		{
            m_BaudRate = BaudRate;
			m_SearchVScanThread = new Thread(new ThreadStart(SearchVScanThread));
			m_SearchVScanThread.Name = "SearchVScanThread";
			m_SearchVScanThread.Start();
		}

        // Searches for the VScan, the actual searching action
		private String SearchVScan()
		{
			int comportCounter;
			int comportCnt;

			// Listeners are attached only for the length of this search when they were not already
			// set, and are removed again at the end.
			bool tmpListeners = !m_AreListenersSet;
			
            UpdateConnectionStatus(ConnectionStatus.SEARCHING);
			
			// Close the comport if it's is still open
            base.CloseComport();
			
			// Get all installed comport devices
			string[] ComPorts = P3ESerialDriver.GetAvailableComports();
            string comport = null;

			if (ComPorts.Length == 0)
			{
				UpdateConnectionStatus(ConnectionStatus.NO_COMPORT_AVAILABLE);
			}
			else
			{
                // First check device 1, so reverse the comport order
				comportCounter = 1;
				// The loop walks the ports in reverse order of GetAvailableComports;
				// comportCounter is the 1-based progress position reported to listeners.
				comportCnt = ComPorts.Length;

				if (tmpListeners)
				{
					SetListeners();
				}

				FireSearchProgress(ProgressStatus.STARTING, 0, 0, null);

				string[] rev_ComPorts = new string[ComPorts.Length];
				int cnt_down = ComPorts.Length - 1;

				 // reverse the array contents
				foreach (string port in ComPorts)
				{
					rev_ComPorts[cnt_down] = port;
					// The guard keeps the index at 0 on the last element, so the reverse fill
					// never goes negative.
					if (cnt_down > 0)
					{
						cnt_down--;
					}
				}

				// Starting comport search and detection
				foreach (string cp in rev_ComPorts)
				{
                    // A port locked from another thread ends the search without a result.
                    if (m_OneAndOnlyComport != null) break;

					FireSearchProgress(ProgressStatus.INPROGRESS, comportCnt, comportCounter, cp);

                    // silab comport first search mechanism to detect correct comport number...
                    string silabcomport = CheckSilabComport();
                    // The port reported by the USB chip is tried before the listed port on every
                    // pass. When it fails, the listed port is tried next in the same pass.
                    if (silabcomport != null)
                    {
                        // try comport number given by usb chip....
                        if (OpenConnection(silabcomport))
                        {
                            comport = silabcomport;
                            break;  // break out for each foreach loop...
                        }
                        else    // try next one....
                        {
                            silabcomport = cp;
                        }
                    }
                    else
                    {
                        silabcomport = cp;
                    }

                    // no succeed with usb silab id...
					if (OpenConnection(silabcomport))
					{
                        // comport could be opened successfully. 
                        // this one is from the Gallatec Family. 
                        // No other one will be the correct one!
						comport = silabcomport;
						break;
					}

					// CancelSearch or Close sets CLOSED, which ends the loop early.
					if (m_connectionStatus == ConnectionStatus.CLOSED)
					{
						break;
					}
					comportCounter++;
				}

				if (tmpListeners)
				{
					RemoveListeners();
				}
				// current is reported as total + 1 on finish.
				FireSearchProgress(ProgressStatus.FINISHED, comportCnt, comportCnt + 1, comport);
			}

			if (comport == null && m_connectionStatus != ConnectionStatus.CLOSED)
			{
				// With no port found the status returns to SEARCHING, so the connection thread
				// searches again on its next pass, unless the search was cancelled. After
				// NO_COMPORT_AVAILABLE this also restarts the search.
				UpdateConnectionStatus(ConnectionStatus.SEARCHING);
			}

			return comport;
		}

		/// <summary>
		/// Thread main method - Searching for a comport with a device attached
		/// </summary>
		private void SearchVScanThread()
		{			
			SearchVScan();
		}

		/// <summary>
		/// Fire the searching progress event
		/// </summary>
		/// <param name="status"></param>
		/// <param name="total"></param>
		/// <param name="current"></param>
		private void FireSearchProgress(ProgressStatus status, int total, int current, string comport)
		{
			if (OnSearchComportProgress != null)
			{
				OnSearchComportProgress(status, SearchVScanError.NO_ERROR, total, current, comport);
			}
		}

		/// <summary>
		/// Start the Main Connection thread
		/// </summary>
		private void StartVscanConnectionThread()
		{
			if (m_OneAndOnlyComport == null)
			{
				UpdateConnectionStatus(ConnectionStatus.SEARCHING);
			}
			else
			{
				m_SetComport = m_OneAndOnlyComport;
				UpdateConnectionStatus(ConnectionStatus.OPENING);
			}
			m_CommunicationThread = new Thread(new ThreadStart(CheckComportThread));
			m_CommunicationThread.Name = "Check comport check";
			m_CommunicationThread.Start();
		}
		/// <summary>
		/// Stop the communication thread
		/// </summary>
		private void StopVScanConnectionThread()
		{
			CancelSearch();
			if (m_CommunicationThread != null)
			{
				// The thread catches ThreadAbortException and returns, so the abort ends the loop
				// without an unhandled exception.
				m_CommunicationThread.Abort();
				m_CommunicationThread = null;
			}
		}
		#endregion
		/// <summary>
		/// Updates the Gallatec Connection status
		/// </summary>
		/// <param name="status"></param>
		private void UpdateConnectionStatus(ConnectionStatus status)
		{
			// Repeated statuses are dropped, so listeners only see real transitions. The handler
			// runs on the thread that changed the status, often a worker thread.
			if (m_connectionStatus == status) return;

			m_connectionStatus = status;

			if (OnConnectionStatusChanged != null)
			{
				OnConnectionStatusChanged(status);
			}
		}

		/// <summary>
		/// Gets the communication type after a connection status has changed.
		/// </summary>
		private void CheckComType()
		{
			GallatecObjects.SettingsObject obj = (GallatecObjects.SettingsObject)GetGallatecObject(typeof(GallatecObjects.SettingsObject));

			if (obj != null)
			{
				m_CommType = obj.CommType;
			}
			else
			{
				// With no settings object the link is taken to be USB.
				m_CommType = GallatecObjects.SettingsObject.CommunicationType.CT_USB;
			}
		}

		/// <summary>
		/// This is the main connection loop checker thread.
		/// </summary>
		private void CheckComportThread()
		{
			
			try
			{
				while (true)
				{	
					#region CheckStatus

					// State machine. Each pass reads the shared status, acts on it, then sleeps
					// 200 ms. The driver's presence and fatal-error events change the status from
					// other threads.
					switch (m_connectionStatus)
					{
						#region ConnectionState Searching
						case ConnectionStatus.SEARCHING:
							if (m_OneAndOnlyComport != null)
							{
								UpdateConnectionStatus(ConnectionStatus.OPENING);
								break;
							}
							string comport = SearchVScan();
							if (comport != null)
							{
								m_SetComport = comport;
							}
							break;
						#endregion
						#region ConnectionState Opening
						case ConnectionStatus.OPENING:
						case ConnectionStatus.CONNECTING:
							if (m_OneAndOnlyComport == null)
							{
								UpdateConnectionStatus(ConnectionStatus.SEARCHING);
							}
							else
							{
								if (OpenConnection(m_OneAndOnlyComport))
								{
									m_SetComport = m_OneAndOnlyComport; 
								}
							}
							break;
						#endregion
						#region ConnectionState Initializing
						case ConnectionStatus.INITIALISING :
							// Creating the Gallatec Objects
							//
							// (This initialization can take some time, because the
							// node capabilities are going to be queried. __After__
							// this is done the VScan may be considered connected.)
							if (CreateGallatecObjects())
							{	
								// The clock is set and the comm type read only after the objects
								// exist, because both look objects up by type.
								SynchClock();
								CheckComType();
								UpdateConnectionStatus(ConnectionStatus.CONNECTED);
							}
							// If creation fails the status stays INITIALISING, so it is retried on
							// the next pass.
							break;
						#endregion
						#region ConnectionState Connected
						case ConnectionStatus.CONNECTED:
							Thread.Sleep(300);	//wait some time........
												// ofcourse not detecting will also work, but that's a waste of processor power
							break;
						#endregion
						#region ConnectionState Closed / NoComport / Idle
						case ConnectionStatus.IDLE:
							break;
						case ConnectionStatus.NO_COMPORT_AVAILABLE:
							break;
						case ConnectionStatus.CLOSED:
							// This will only happen at the start of the application:
							// to prevent communication to quickly
							break;
						#endregion
					}

					#endregion
					Thread.Sleep(200);
				}
			}	//try
			catch (ThreadAbortException)
			{
				return;
			}
		}

        /// <summary>
        /// check if there is a silab comport available
        /// </summary>
        /// <returns>comportname or null</returns>
        private string CheckSilabComport()
        {
            m_SilabSerUSBId = m_SilabsHandler.GetUSBChipInfo();
            if ((m_SilabSerUSBId != null) && (m_SilabSerUSBId.Comport != null))
            {
                return m_SilabSerUSBId.Comport;
            }
            return null;
        }
		/// <summary>
		/// Open a connection with the VScan
		/// </summary>
		/// <param name="comport">the comport to open</param>
		private bool OpenConnection(string comport)
		{
			UpdateConnectionStatus(ConnectionStatus.OPENING);
			
			// The port is opened only if the driver lists it as available; otherwise this returns
			// false and the status stays OPENING.
			if (IsComportAvailable(comport))
			{
				m_TmpComport = comport;
								
				if (OpenComport(comport, m_BaudRate))
				{
					UpdateConnectionStatus(ConnectionStatus.CONNECTING);

					// Waits up to 100 x 10 ms, about 1 second, for the presence listener to move
					// the status from CONNECTING. INITIALISING means a device answered; any other
					// status counts as failure. If the time runs out the port stays open and the
					// status stays CONNECTING.
					for (int testretries = 0; testretries < 100; testretries++)
					{
						Thread.Sleep(10);

						if (m_connectionStatus != ConnectionStatus.CONNECTING)
						{
							if (m_connectionStatus == ConnectionStatus.INITIALISING)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Sync the clock
		/// </summary>
		private void SynchClock()
		{
			// Synch the Gallatec clock to that of the syncing system.
            if (m_AutoSetClockAtConnection)
            {
			    GallatecObjects.ClockObject clockobj = (GallatecObjects.ClockObject)GetGallatecObject(typeof(GallatecObjects.ClockObject));

			    if (clockobj != null)
			    {
				    DateTime now = DateTime.Now;
    				
				    VScanDate date = new VScanDate();
				    // The device takes 0-based day and month: for example, the 5th of March is
				    // sent as Day 4, Month 2. The year is passed unchanged.
				    date.Day = now.Day - 1; date.Month = now.Month - 1; date.Year = now.Year;
				    clockobj.CurrentDate = date;
    				
				    VScanTime time = new VScanTime();
				    // Only hours and minutes are sent; seconds are not set.
				    time.Minutes = now.Minute; time.Hours = now.Hour;
				    clockobj.CurrentTime = time;
			    }
            }
		}
			#endregion
	}
	#endregion

}
