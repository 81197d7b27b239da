/*
 * Presents the device's settings as properties, and each get or set is one GetProperty or
 * SetProperty round trip using a property number. Answers are read as address, property and then
 * value bytes, so single-byte settings expect exactly three bytes and the scan-on time expects
 * four. When a read fails or has another length, getters return a fallback: 255 for byte values,
 * false for flags, 0 for ScanOnTime, CT_NO_COMM and an empty name. Setters discard SetProperty's
 * result, so a failure shows only through IsErrorSet.
 */
using System;
using P3EDriver;

namespace VScanComm.GallatecObjects {
    public class SettingsObject : GallatecObject {
        /// <summary>
        /// Property numbers go into the low six bits of the frame's second byte, so they must stay
        /// within 0 to 63.
        /// </summary>
        private const byte PROP_LANGUAGE = 0;
        private const byte PROP_AUTOCREATE = 1;
        private const byte PROP_SOUNDON = 2;
        private const byte PROP_COMMTYPE = 3;
        private const byte PROP_STARTATLASTSCREEN = 4;
        private const byte PROP_SCANONTIME = 5;
        private const byte PROP_BLUETOOTH = 6;
        private const byte PROP_CONTRASTVALUE = 7;
        private const byte PROP_DATEFORMAT = 8;
        private const byte PROP_FACTORYDEFAULTS = 9;
        private const byte PROP_BLUETOOTHNAME = 10;


        /// <summary>
        /// CommType casts the raw byte, so a device value such as 5 comes back as an enum number
        /// with no named member.
        /// </summary>
        public enum CommunicationType {
            CT_NO_COMM          = 0x00,
            CT_USB              = 0x01,
            CT_BLUETOOTH        = 0x02
        }

		/// <summary>
		/// Uses OBJECTID_SETTINGS; the caller supplies the bus address.
		/// </summary>
		public SettingsObject(byte address, P3eCommHandler commHandler) : base(OBJECTID_SETTINGS, address, commHandler) {}

        /// <summary>
        /// Language( language number)
        /// </summary>
        public byte Language {
            get {
                byte[] res = GetProperty(PROP_LANGUAGE);
                // Length 3 means address, property and one value byte; any other length counts as
                // a failed read.
                if(res != null && res.Length == 3) {
                    return res[2];
                }
                // A failed read gives 255, which cannot be told apart from a stored value of 255.
                return byte.MaxValue;
            }
            set {
                SetProperty(PROP_LANGUAGE, new byte[] {value});
            }
        }
		
        /// <summary>
        /// Auto create flag
        /// </summary>
        public bool AutoCreate {
            get {
                byte[] res = GetProperty(PROP_AUTOCREATE);
                // Any nonzero value byte reads as true; a failed read reads as false.
                return (res != null && res.Length == 3 && res[2] > 0);
            }
            set {
                byte b = 0;
                // Flags are written as a single byte, 1 for true and 0 for false.
                if(value) b = 0x01;
                SetProperty(PROP_AUTOCREATE, new byte[] {b});
            }
		}

        /// <summary>
        /// Sound on flag
        /// </summary>
        public bool SoundOn {
            get {
                byte[] res = GetProperty(PROP_SOUNDON);
                return (res != null && res.Length == 3 && res[2] > 0);
            }
            set {
                byte b = 0;
                if(value) b = 0x01;
                SetProperty(PROP_SOUNDON, new byte[] {b});
            }
        }

        /// <summary>
        /// Bluetooth flag.
        /// Setting to true enables both BT and USB communication. Setting to false disables bluetooth.
        /// </summary>
        public bool Bluetooth {
            get {
                // Gives the same result as the other flag getters: true only for a three-byte
                // answer with a nonzero value.
                byte[] res = GetProperty(PROP_BLUETOOTH);
                if(res != null && res.Length == 3) {
                    if(res[2]>0)
                        return true;
                    return false;
                }
                return false;
			}
            set {
                if(value) {
                    //L Bytes: 07 06 0001
                    SetProperty(PROP_BLUETOOTH, new byte[] {0x01});
                } else {
                    //L Bytes: 07 06 0000
                    SetProperty(PROP_BLUETOOTH, new byte[] {0x00});
				}
            }
		}

        /// <summary>
        /// Read-only; there is no setter for this property number.
        /// </summary>
        public CommunicationType CommType {
            get {
                byte[] res = GetProperty(PROP_COMMTYPE);
                if(res != null && res.Length == 3) {
                    return (CommunicationType)res[2];
                }

                return CommunicationType.CT_NO_COMM;
            }
        }

        /// <summary>
        /// Start at last screen flag.
        /// </summary>
        public bool StartAtLastScreen {
            get {
                byte[] res = GetProperty(PROP_STARTATLASTSCREEN);
                return (res != null && res.Length == 3 && res[2] > 0);
            }
            set {
                byte b = 0;
                if(value) b = 0x01;
                SetProperty(PROP_STARTATLASTSCREEN, new byte[] {b});
            }
        }

        /// <summary>
        /// Sent and received as two bytes, high byte first.
        /// </summary>
        public short ScanOnTime {
            get {
                byte[] res = GetProperty(PROP_SCANONTIME);
                if(res != null && res.Length == 4) {
                    // Example: value bytes 0x01 0x2C give 256 + 44 = 300.
                    short retVal = (short)(res[2]<<8);
                    retVal += res[3];
                    return retVal;
                }

                return 0;
            }
            set {
                byte[] st = new byte[2];
                // Example: 300 is written as 0x01 then 0x2C.
                st[0] = (byte)((value & 0xFF00) >> 8);
                st[1] = (byte)(value & 0xFF);

                SetProperty(PROP_SCANONTIME, st);
            }
		}

        public byte ContrastValue {
            get {
                byte[] res = GetProperty(PROP_CONTRASTVALUE);
                if(res != null && res.Length == 3) {
                    return res[2];
                }

                return Byte.MaxValue;
            }
            set {
                SetProperty(PROP_CONTRASTVALUE, new byte[] {value});
            }
		}

        public byte DateFormat {
            get {
                byte[] res = GetProperty(PROP_DATEFORMAT);
                if(res != null && res.Length == 3) {
                    return res[2];
                }

                return byte.MaxValue;
            }
            set {
                SetProperty(PROP_DATEFORMAT, new byte[] {value});
            }
        }

        /// <summary>
        /// Write-only. Assigning false sends nothing, and true sends a frame holding just the
        /// address and property byte.
        /// </summary>
        public bool FactoryDefaults {
            set {
                if(value) {
                    SetProperty(PROP_FACTORYDEFAULTS, new byte[0]);
                }
            }
		}

        public string BluetoothName {
            get {
                byte[] res = GetProperty(PROP_BLUETOOTHNAME);
                // Every byte after the two header bytes becomes one char; an answer of exactly two
                // bytes returns an empty string.
                if(res != null && res.Length > 2) {
                    string retName = "";

                    for(int i=2;i<res.Length;i++)
                        retName += (char)res[i];

                    return retName;
                }

                return "";
            }
            set {
                // Each char is cut to its low 8 bits, so a char above 255 loses its high byte; an
                // empty name sends no value bytes.
                byte[] strBytes = new byte[value.Length];
                for(int i=0;i<value.Length;i++){
                    strBytes[i] = (byte)value[i];
				}

				SetProperty(PROP_BLUETOOTHNAME, strBytes);
            }
        }

        #region Inherited implementation

		/// <summary>
		/// Unsolicited messages for this object are ignored.
		/// </summary>
		protected override void OnEventMessageReceived(byte[] msg) {}

        #endregion
    }
}
