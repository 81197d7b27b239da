/*
 * Turns the asynchronous DataReceived callbacks of a P3eCommHandler into blocking get and set
 * calls on one addressed object, with subclasses supplying the property numbers. GetProperty
 * subscribes ReceiveAnswer, sends the request and then polls a shared field until the callback
 * stores a matching answer or the wait runs out. SetProperty only needs the handler's send
 * confirmation. Messages from this object's address that are not the awaited answer go to the
 * subclass through OnEventMessageReceived. A failed send sets an error flag that stays set until
 * ClearErrorState is called.
 */
using System;
using System.Runtime.CompilerServices;
using P3EDriver;
using VScanComm.Types;

namespace VScanComm.GallatecObjects
{
    public abstract class GallatecObject
    {
        /// <summary>
        /// Object type numbers; a subclass passes one to the base constructor, as SettingsObject
        /// does with OBJECTID_SETTINGS.
        /// </summary>
        public const int OBJECTID_IDENTITY              = 0;
        public const int OBJECTID_LOGICAL_ADDRESS       = 1;
        public const int OBJECTID_APPLICATION_FIRMWARE  = 2;
        public const int OBJECTID_BOOT_FIRMWARE         = 3;
        public const int OBJECTID_DIAGNOSIS             = 6;
        public const int OBJECTID_ANTENNA               = 10003;
        public const int OBJECTID_TAGREADER             = 10004;
        public const int OBJECTID_LCD_CONTROLLER        = 10009;
        public const int OBJECTID_BATTERY_MANAGER       = 10010;
        public const int OBJECTID_CLOCK                 = 10011;
        public const int OBJECTID_DATABASE              = 10012;
        public const int OBJECTID_ANALOGUE_SAMPLE_INPUT = 10013;
        public const int OBJECTID_SETTINGS              = 10014;
        public const int OBJECTID_LCDDISPLAY            = 10016;
        public const int OBJECTID_KEYBOARD              = 10017;

        protected int m_ObjectID;
        /// <summary>
        /// First byte of every frame sent, and the value that the first byte of each received
        /// message is compared against.
        /// </summary>
        protected byte m_ObjectAddress;
        /// <summary>
        /// Set by any failed send and cleared only by ClearErrorState, so a SetProperty after an
        /// earlier failure returns false even when its own send succeeds.
        /// </summary>
        protected bool m_ErrorFlag;

	    protected P3eCommHandler m_commHandler;

        //Communication variables
        private byte[] m_requestedBytes;
        /// <summary>
        /// Property number awaited by a pending GetProperty, or NO_PROPERTY when none is pending.
        /// </summary>
        private byte m_requestedProperty;
        /// <summary>
        /// ReceiveAnswer compares it with a value masked to six bits (at most 63), so 100 never
        /// matches an incoming answer.
        /// </summary>
        private static byte NO_PROPERTY = 100;

        public GallatecObject(int objectId, byte objectAddress, P3eCommHandler commHandler)
        {
            m_commHandler = commHandler;
            m_ObjectID = objectId;
            m_ObjectAddress = objectAddress;
            m_ErrorFlag = false;
            m_requestedProperty = NO_PROPERTY;
        }

        public bool IsErrorSet
        {
            get { return m_ErrorFlag;}
        }

        public void ClearErrorState()
        {
            m_ErrorFlag = false;
        }

        //calls to get getproperty withiout first param boolean
        protected byte[] GetProperty(byte propertyNr){
            return GetProperty(propertyNr, false);
        }
        protected byte[] GetProperty(byte propertyNr, bool multimessage)
        {
            return GetProperty(propertyNr, multimessage, new byte[0]);
        }

        protected byte[] GetProperty(byte propertyNr, byte[] param)
        {
            return GetProperty(propertyNr, false, param);
        }

        /// <summary>
        /// Assembles a get property way to send and receive properties
        /// </summary>
        /// <param name="propertyNr">Property number</param>
        /// <returns>Answer or null when there is no answer</returns>
        protected byte[] GetProperty(byte propertyNr,bool multimessage, byte[] param)
        {
            // Request frame layout: address, then the property byte, then any parameter bytes.
            byte[] prop = new byte[2+param.Length];

            prop[0] = m_ObjectAddress;
            // Bit 0x40 marks a get request: property 5 is sent as 0x45.
            prop[1] = (byte)(propertyNr | 0x40);
            Array.Copy(param, 0, prop, 2, param.Length);

            byte[] retProp = new byte[2];
            retProp[0] = m_ObjectAddress;
            retProp[1] = (byte)(propertyNr | 0x80);

            // only one property should be requested per time!
            if (m_requestedProperty != NO_PROPERTY)
            {
                return null;
            }

            m_requestedProperty = propertyNr;
            m_requestedBytes = null;

            // Subscribed before the send so that an answer arriving straight after the
            // confirmation is not missed.
            m_commHandler.DataReceived += new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(ReceiveAnswer);
            if (m_commHandler.SendConfirmed(prop))
            {
                // 200 polls of 10 ms give a wait of about two seconds, cut short once an answer is
                // stored or the node is no longer present.
                int j = 200;
                while (j > 0 && m_commHandler.IsNodePresent())
                {
                    j--;

                    if (m_requestedBytes != null)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(10);
                }
            }
            else
            {
                P3eFskComm_ErrorReceived();
            }

            //last get only
            if (!multimessage) m_commHandler.DataReceived -= new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(ReceiveAnswer);
            // Resets after the wait whether or not an answer came. With multimessage true the
            // handler stays subscribed, so later messages from this address reach
            // OnEventMessageReceived until EndMultiMessageListener runs.
            m_requestedProperty = NO_PROPERTY;

            // Null on timeout or failed send; otherwise the whole answer, still starting with the
            // address and property bytes.
            return m_requestedBytes;
        }

        /// <summary>
        /// Assembles a set property way to send and receive properties
        /// </summary>
        /// <param name="PropertyNr">Property number</param>
        /// <param name="val">The value as byte array</param>
        /// <returns>True on success, false otherwise</returns>
        protected bool SetProperty(byte PropertyNr, byte[] val)
        {
            byte[] mes = new byte[val.Length+2];

            mes[0] = m_ObjectAddress;
            // Clearing the top two bits marks a set request: property 7 is sent as 0x07.
            mes[1] = (byte)(PropertyNr & 0x3f);

            for (int i = 0; i < val.Length; i++)
                mes[i+2] = val[i];

            if (!m_commHandler.SendConfirmed(mes))
            {
                P3eFskComm_ErrorReceived();
                return false;
            }

            // Checks the sticky flag, so an error from an earlier call also makes this call return
            // false.
            if (m_ErrorFlag) return false;

            return true;
        }

        /// <summary>
        /// Ends a multimessage listener
        /// </summary>
        protected void EndMultiMessageListener() 
        {
            Console.WriteLine("EndMultiMessageListener!!");
            // Removes one subscription of ReceiveAnswer.
            m_commHandler.DataReceived -= new P3EDriver.P3ESerialDriver.DataReceivedEventHandler(ReceiveAnswer);
        } 

        private void ReceiveAnswer(byte[] answer)
        {
            bool eventMessage = false;

            // Only the low six bits of the answer's second byte are compared, so a get of property
            // 5 matches a reply of 0x85 or 0x45.
            if (answer.Length >= 2 && answer[0] == m_ObjectAddress && (answer[1] & 0x3f) == m_requestedProperty)
            {
                m_requestedBytes = answer;
                // Marks the answer as handled so that it is not also passed on as an event
                // message.
                eventMessage = true;
            }

            //event message
            if(!eventMessage && m_ObjectAddress == answer[0])
                OnEventMessageReceived(answer);
        }

        private void P3eFskComm_ErrorReceived()
        {
            m_ErrorFlag = true;
        }

        /// <summary>
        /// Called from inside the DataReceived callback for unmatched messages from this object's
        /// address.
        /// </summary>
        protected abstract void OnEventMessageReceived(byte[] msg);

    }
}
