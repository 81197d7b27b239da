using System;
using System.Threading;
using VScanComm;
using Microsoft.Win32;
using SilabUsbIdDllWrapper;
using VScanComm.SiLabs;

namespace VScanComm.SiLabs
{
    /// <summary>
    /// This class handles the communication with the SiLabsUSB.dll library.
    /// The class can poll in its thread to see if a device is plugged in.
    /// </summary>
    public class SilabsUSBChipIdHandler
    {
        /// <summary>
        /// Raised from the polling thread with a port name such as "COM3". Handlers run on that
        /// thread, not the caller's.
        /// </summary>
        public delegate void DetectUSBHandler(string comport);
        public event DetectUSBHandler OnDetectUSB;

        #region Member Variables

        // Member variables
        private SilabSerUSBId m_SilabSerUSBId;
        private Thread m_USBDetectionThread;
        private bool m_isDetected;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the class. Creates an InstrID object.
        /// </summary>
        public SilabsUSBChipIdHandler()
        {
            m_isDetected = false;
            m_SilabSerUSBId = new SilabSerUSBId();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Starts a new thread, which is polling for the USB connector.
        /// </summary>
        public void StartDetection()
        {
            m_USBDetectionThread = new Thread(new ThreadStart(SilabUSBDetectionThread));
            m_USBDetectionThread.Name = "Check USB connection check";
            m_USBDetectionThread.Start();
        }

        /// <summary>
        /// Resets the Detection flag.
        /// </summary>
        public void ResetDetection()
        {
            m_isDetected = false;
        }

        /// <summary>
        /// Aborts the USB detection thread.
        /// </summary>
        public void AbortDetection()
        {
            if (m_USBDetectionThread != null)
            {
                // Thread.Abort raises ThreadAbortException in the loop, which ends it. An aborted
                // thread cannot be restarted, so StartDetection always makes a new one.
                m_USBDetectionThread.Abort();
                m_USBDetectionThread = null;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Thread, that polls to see if a device is plugged in.
        /// </summary>
        public void SilabUSBDetectionThread()
        {
            // Polls every 200 ms. After a port is reported it idles until ResetDetection clears
            // the flag.
            while (true)
            {
                try
                {
                    // If no port detected
                    if (!m_isDetected)
                    {
                        UInt32 numberdevices = 0;
                        int retVal = 0;
                        retVal = CP210xSIChipWrap.getNumDevices(ref numberdevices);

                        if (retVal == CP210xSIChipWrap.CP210x_SUCCESS)
                        {
                            // If a device is plugged in
                            if ((numberdevices > 0) && !m_isDetected)
                            {
                                // Get the port number
                                SilabSerUSBId info = GetUSBChipInfo();
                                string portname = info != null ? info.Comport : null;
                                if (portname != null)
                                {
                                    // Notify the listener
                                    FireUSBDetection(portname);

                                    // Disable the polling
                                    m_isDetected = true;
                                }
                            }
                        }
                        else
                        {
                            m_isDetected = false;
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // The thread is aborted
                    m_isDetected = false;
                    break;
                }
                catch (DllNotFoundException)
                {
                    m_isDetected = false;
                    break;
                }

                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Notify all listeners, that a chip has been plugged in.
        /// </summary>
        /// <param name="comport">Comport number the device is connected with.</param>
        private void FireUSBDetection(string comport)
        {
            if (OnDetectUSB != null)
                OnDetectUSB(comport);
        }

        /// <summary>
        /// Returns a new SilabSerUSBId object, with information about the connected USB device.
        /// </summary>
        /// <returns>SilabSerUSBId object, which contains the information about the connected device.</returns>
        public SilabSerUSBId GetUSBChipInfo()
        {
            IntPtr myDeviceHandle = IntPtr.Zero;
            int retVal = 0;
            UInt32 numberdevices = 0;
            m_SilabSerUSBId = new SilabSerUSBId();
            try
            {
                // Searching for connected devices
                retVal = CP210xSIChipWrap.getNumDevices(ref numberdevices);
                if (retVal == CP210xSIChipWrap.CP210x_SUCCESS)
                {
                    if (numberdevices > 0)
                    {
                        // Open a connected device
                        retVal = CP210xSIChipWrap.open(0, ref myDeviceHandle);
                        if (retVal == CP210xSIChipWrap.CP210x_SUCCESS)
                        {
                            // The same length variable is passed to both string reads, so its
                            // value from the product string read is overwritten.
                            byte length = 0;
                            UInt16 vendorid = 0;
                            UInt16 productid = 0;
                            byte[] ProductStringBuffer = new byte[126];
                            byte[] SerialStringBuffer = new byte[63];

                            // Get the product string (Should be V-scan)
                            if ((retVal = CP210xSIChipWrap.getDeviceProductString(myDeviceHandle, ProductStringBuffer, ref length, true)) == CP210xSIChipWrap.CP210x_SUCCESS)
                            {
                                m_SilabSerUSBId.ProductString = Utils.ByteArrayToString(ProductStringBuffer);

                                // Get the serial number (Written in firmware)
                                if ((retVal = CP210xSIChipWrap.getDeviceSerialNumber(myDeviceHandle, SerialStringBuffer, ref length, true)) == CP210xSIChipWrap.CP210x_SUCCESS)
                                {
                                    m_SilabSerUSBId.SerialString = Utils.ByteArrayToString(SerialStringBuffer);

                                    // Get the vendor id (Should be 10C4, the standard vendor id for the silabs chip)
                                    if ((retVal = CP210xSIChipWrap.getDeviceVid(myDeviceHandle, ref vendorid)) == CP210xSIChipWrap.CP210x_SUCCESS)
                                    {
                                        m_SilabSerUSBId.Vid = vendorid;

                                        // Get the product id (Should be 8334, the standard product id)
                                        if ((retVal = CP210xSIChipWrap.getDevicePid(myDeviceHandle, ref productid)) == CP210xSIChipWrap.CP210x_SUCCESS)
                                        {
                                            m_SilabSerUSBId.Pid = productid;

                                            // Get the comport number
                                            string comport = GetUSBPortNumberXP();
                                            if (comport != null)
                                            {
                                                m_SilabSerUSBId.Comport = comport;
                                            }
                                            else
                                            {
                                                m_SilabSerUSBId.Comport = null;
                                            }
                                        }
                                    }
                                }
                            }

                            // Close the connection
                            CP210xSIChipWrap.close(myDeviceHandle);
                        }
                    }
                }

                // Return empty object when the communication failed
                // Otherwise return filled object
                return retVal == CP210xSIChipWrap.CP210x_SUCCESS ? m_SilabSerUSBId : null;
            }
            catch (DllNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the internal MS-Windows database to get the communication port number
        /// the connected device sits on.
        /// </summary>
        /// <returns>The communication port number (e.g. "COM1")</returns>
        public string GetUSBPortNumberXP()
        {
            /*  This is rather nasty code, but I did not find a way to get the communication
                port number without diving into the MS-Windows database.

                Here's what it does:
                We want to find the right subkey in the MS-Windows database. First, we need
                to browse every subkey insides "SYSTEM\\CurrentControlSet\Enum\USB\". Here
                we are looking for entries that do start with an "Vid_10c4". If we have found
                this entry, we need to look inside the sub directories, until we hit the
                serial I want to check. The structure in the database looks somehow like that:

                HKEY_LOCAL_MACHINE
                    SYSTEM
                        CurrentControlSet
                            Enum
                                USB
                                    Vid_10c4&Pid_8334
                                        0001
                                            Device Parameters
                                                PortName:       (Port number e.g. COM1)
                 */

            try
            {
                // Lets open the Database
                using RegistryKey OurKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\", false);

                // Select the subkey, which contains all the USB Stuff
                using RegistryKey my_sub = OurKey.OpenSubKey("Enum\\USB\\", false);

                // Fetch all subkeys of the USB directory
                string[] key_array = my_sub.GetSubKeyNames();
                if (key_array == null)
                {
                    // No entries found
                    return null;
                }

                // Iterate through all subkeys of the USB directory
                for (int j = 0; j < key_array.Length; j++)
                {
                    // Check if the the name of the key starts with "Vid_10c4.." and ends with "..8334&Mi_00". We are looking
                    // for the VSC device. If we have found that device, we start browsing the sub folders.
                    if ((key_array[j].StartsWith("Vid_10c4") && key_array[j].EndsWith("8334&Mi_00")))
                    {
                        string devicename = key_array[j];

                        // Open the subfolders
                        using RegistryKey deviceroot = my_sub.OpenSubKey(devicename);
                        string[] deviceroot_subkeyarray = deviceroot.GetSubKeyNames();

                        // Iterate through all subfolders to find out the correct serial (Our connected V-Scan)
                        for (int dr = 0; dr < deviceroot_subkeyarray.Length; dr++)
                        {
                            // Check if the name of the key ends with the serialnumber((V-Scan) connected to the PC
                            if (deviceroot_subkeyarray[dr].EndsWith(m_SilabSerUSBId.SerialString + "_00"))
                            {
                                // Select the subkey
                                using RegistryKey registry_subkey = deviceroot.OpenSubKey(deviceroot_subkeyarray[dr]);

                                // Open the subfolder, which contains all configurations about the comport
                                using RegistryKey ParamSubKeys = registry_subkey.OpenSubKey("Device Parameters");

                                // Get the communication port number
                                object obj = ParamSubKeys.GetValue("PortName");

                                // A missing key or value throws here. The catch below turns that
                                // into null.
                                string return_value = obj.ToString();
                                if (return_value.StartsWith("COM"))
                                {
                                    // Return the port name
                                    return return_value;
                                }
                            }
                        }

                        // No result found
                        return null;
                    }
                }

                // No result found
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the SilabSerUSBId object.
        /// </summary>
        public SilabSerUSBId SilabSerUSBIdInfo
        {
            get { return m_SilabSerUSBId; }
            set { m_SilabSerUSBId = value; }
        }
        #endregion
    }
}
