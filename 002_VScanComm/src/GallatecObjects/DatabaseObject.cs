using System;
using VScanComm.Database;

namespace VScanComm.GallatecObjects
{
	/// <summary>
	/// This class is used for retrieving records from a GALLATEC database as well as storing records to the database
	/// </summary>
	public class DatabaseObject : GallatecObject
	{
		
		#region Constructors
		
		/// <summary>
		/// Messages are at most MSG_SIZE bytes. When deciding how many records or columns fit in
		/// one message, the senders use MSG_SIZE - 4 = 246 bytes as the budget.
		/// </summary>
		private const int MSG_SIZE				= 250;
		/// <summary>
		/// Every SetProperty call during a transfer is followed by Thread.Sleep with this value. A
		/// value of 0 only gives up the rest of the time slice.
		/// </summary>
		private const int SEND_MESSAGE_DELAY	= 0;
		
		/// <summary>
		/// Constructor setting specific GALLATEC Object parameters
		/// </summary>
		/// <param name="address">P3E addres of GALLATEC OBJECT</param>
		/// <param name="commHandler">The active P3E communication handler</param>
		public DatabaseObject(byte address, P3eCommHandler commHandler)
			: base(OBJECTID_DATABASE, address, commHandler) { }

		#endregion

		#region Public events

		/// <summary>
		/// Raised while records are being received from GALLATEC
		/// </summary>
		public event GetRecordsHandler OnGetRecords;
		/// <summary>
		/// Raised while records are being sent to GALLATEC
		/// </summary>
		public event SetRecordsHandler OnSetRecords;
		/// <summary>
		/// Raised while templates are being received from GALLATEC
		/// </summary>
		public event GetTemplatesHandler OnGetTemplates;
		/// <summary>
		/// Raised while templates are being sent to GALLATEC
		/// </summary>
		public event SetTemplatesHandler OnSetTemplates;

		#endregion

		#region Public properties

		/// <summary>
		/// Starts retrieving the database records that were updated since the last call to either DatabaseObject.AllRecords or DatabaseObject.ChangedRecords.
		/// The records are delivered through OnGetRecords
		/// </summary>
		public VScanTable ChangedRecords { get { return GetRecords(PROP_CHANGEDRECORDS); } }
		/// <summary>
		/// Starts retrieving the entire database records that are stored on VPACK (delivered through OnGetRecords),
		/// or stores the given records on VPACK
		/// </summary>
		public VScanTable AllRecords { get { return GetRecords(PROP_ALLRECORDS); } set { SetRecords(value); } }
		/// <summary>
		/// Gets (delivered through OnGetTemplates) or sets the database templates on GALLATEC
		/// </summary>
		public VScanTemplate[] Templates { get { return GetTemplates(); } set { SetTemplates(value); } }
		/// <summary>
		/// Gets the number of recorsd currently stored on VPACK
		/// </summary>
		public short NumberOfRecords { get { byte[] val = GetProperty(PROP_NUMBEROFRECORDS); if (val != null && val.Length == 4) { short nr = (short)(val[2] << 8); nr += val[3]; return nr; } else return 0; } }

		#endregion

		#region Private variables

		/// <summary>
		/// Replies to both ChangedRecords and AllRecords go through the same state machine.
		/// OnEventMessageReceived matches these values against the low 6 bits of byte 1.
		/// </summary>
		private const byte PROP_CHANGEDRECORDS = 0;
		private const byte PROP_ALLRECORDS = 1;
		private const byte PROP_TEMPLATES = 2;
		private const byte PROP_NUMBEROFRECORDS = 3;

		
		private const int SIZE_OF_REC_PREFIX	= 3;
		private const int SIZE_OF_MOD_ITEM_INFO	= 4;
		private const int TEMPLATE_NAME_SIZE	= 10;

		/// <summary>
		/// The end markers are message counter values, compared with bytes 2-3 of an incoming
		/// message. The byte arrays below carry the same values big-endian for sending.
		/// </summary>
		private const int END_OF_TEMPLATE_DATA		= 0xFFFF;
		private const int END_OF_RECORD_DATA		= 0xFFFE;
		private const int END_OF_MODIFICATION_DATA	= 0xFFFD;
		private const int END_OF_TRANSFER			= 0xFFF0;

		private static byte[] endoftemplatedatamsg = new byte[] { 0xFF, 0xFF };
		private static byte[] endofrecorddatamsg = new byte[] { 0xFF, 0xFE };
		private static byte[] endofmodificationdatamsg = new byte[] { 0xFF, 0xFD };

		/// <summary>
		/// An incoming transfer runs Templates, then Records, then Modifications. Each section
		/// restarts its message counter at 0.
		/// </summary>
		private enum DataTransferSection
		{
			Idle
			, Templates
			, Records
			, Modifications
		}

		/// <summary>
		/// These fields hold reassembly state between the event messages of one transfer.
		/// GetRecords resets the section and counter before each request.
		/// </summary>
		private DataTransferSection m_ReceivingDataSection;
		private ushort nrofrecords;
		private ushort nrofmoditems;
		private VScanTable m_Table;
		private short m_ExpectingMessageNr;
		private byte[] recorddata;
		private int dataindex;
		private int? recordindex;
		private byte recordmodflags;
		/// <summary>
		/// Set while only the templates are retrieved; the transfer then ends with its template
		/// section.
		/// </summary>
		private bool m_TemplatesOnly;

		#endregion

		#region Private Methods

		/// <summary>
		/// Private method called for starting the retrieval of records from GALLATEC
		/// </summary>
		/// <param name="modeproperty">Indicates whether to receive all records or only changed</param>
		/// <returns>Always null; the retrieved records are delivered through OnGetRecords</returns>
		private VScanTable GetRecords(byte modeproperty)
		{
			// Only the two retrieval properties start a transfer. Any other value returns null
			// without contacting the device.
			if (modeproperty != PROP_ALLRECORDS && modeproperty != PROP_CHANGEDRECORDS) return null;
			else
			{
				// The dispatcher has no Idle case, so event messages that arrive before the header
				// reply is accepted are dropped.
				m_ExpectingMessageNr = 0;
				m_ReceivingDataSection = DataTransferSection.Idle;

				byte[] val = GetProperty(modeproperty, true);

				// Reply layout: counter in bytes 2-3, template name in bytes 4-13, column count in
				// byte 14, then one column property number per column from byte 15.
				if (val != null && val.Length >= 12)
				{
					// message counter should be 0x0000
					int msgno = (ushort)((val[2] << 8) + val[3]);
					// The section stays Idle, so all following event messages of this transfer are
					// ignored.
					if (msgno != 0) 
					{
						return null;
					}

					// create a new VScanTable to hold all records and templates
					m_Table = new VScanTable();
					m_Table.Template = new VScanTemplate();
					
					// now retrieve the template name and add that to the template class
					byte[] namebytes = new byte[TEMPLATE_NAME_SIZE];
					Array.Copy(val, 4, namebytes, 0, TEMPLATE_NAME_SIZE);
					m_Table.Template.Name = Utils.ByteArrayToString(namebytes);

					// number of columns
					byte nrofcolumns = val[14];
					
					// add the column property information
					for (int i = 0; i < nrofcolumns; i++)
					{
						m_Table.Template.ColumnPropertyInfo.AddProperty((VScanColumnInfoBlock.ColumnPropertyNumber)val[15 + i]);
					}

					// The header reply counted as message 0, so template messages are expected
					// from 1.
					m_ExpectingMessageNr = 1;

					m_ReceivingDataSection = DataTransferSection.Templates;
				}
				
				return null;
			}
		}

		/// <summary>
		/// Retrieves the templates through the template section that a record download starts
		/// with. Blocks until that section ends, at most 2 seconds; null when none arrived.
		/// </summary>
		private VScanTemplate[] GetTemplates()
		{
			m_TemplatesOnly = true;
			GetRecords(PROP_ALLRECORDS);
			for (int i = 0; i < 200 && m_TemplatesOnly && m_ReceivingDataSection == DataTransferSection.Templates; i++)
			{
				System.Threading.Thread.Sleep(10);
			}
			if (m_TemplatesOnly)
			{
				m_TemplatesOnly = false;
				EndMultiMessageListener();
				return null;
			}
			return new VScanTemplate[] { m_Table.Template };
		}

		/// <summary>
		/// The payload after the 4-byte prefix is cut into columns of ColumnPropertyInfo.Size
		/// bytes, and a remainder shorter than one column is dropped. Example: 246 payload bytes
		/// with 20-byte columns give 12 columns and 6 unused bytes.
		/// </summary>
		private void HandleTemplateMessage(byte[] msg)
		{
			int index = 4;

			// dont't handle the templates till there are remaining bytes
			// in the message
			if (msg.Length <= 4) return;

			// bytes after the 4-byte header
			int remainbytesinmessage = msg.Length - 4;

			int sizeofcolumn = m_Table.Template.ColumnPropertyInfo.Size;

			int maxnrofcolumnspermessage = remainbytesinmessage / sizeofcolumn;

			if (maxnrofcolumnspermessage == 0)
			{
				int maxnrofmessagespercolumn = (byte)(sizeofcolumn / remainbytesinmessage);

				if (sizeofcolumn % remainbytesinmessage > 0) maxnrofmessagespercolumn++;

				if (maxnrofmessagespercolumn != 1)
					if (m_ExpectingMessageNr % maxnrofmessagespercolumn == 1)
					{
						return;
					}
			}

			for (int i = 0; i < maxnrofcolumnspermessage && index < msg.Length; i++)
			{
				byte[] coldata = new byte[sizeofcolumn];

				Array.Copy(msg, index, coldata, 0, sizeofcolumn);

				m_Table.Template.AddColumn(coldata);

				index += sizeofcolumn;
			}
		}

		/// <summary>
		/// Message 0 of the records section carries the record count in bytes 4-5. Later messages
		/// carry records, each with a 3-byte prefix (2-byte big-endian index, 1 flags byte)
		/// followed by RecordSize data bytes.
		/// </summary>
		private void HandleRecordMessage(byte[] msg)
		{
			// Short messages are skipped here, but the caller still advances the expected message
			// number.
			if (msg.Length < 6) return;

			int index;
			int remainbytesinmessage;

			ushort msgno = (ushort)((msg[2] << 8) + msg[3]);

			index = 4;

			if (msgno == 0)
			{
				nrofrecords = (ushort)((msg[4] << 8) + msg[5]);

				dataindex = 0;
				recordindex = null;
				recordmodflags = 0;

				if (OnGetRecords != null)
					OnGetRecords(this, nrofrecords, m_Table.Count, m_Table);

				return;
			}

			remainbytesinmessage = msg.Length - 4;

			int lenOfRecord = m_Table.Template.RecordSize;
			// Example: 246 payload bytes and a 40-byte record give 246 / 43 = 5 records per
			// message, leaving 31 bytes unread.
			int nrofrecspermsg = remainbytesinmessage / (lenOfRecord + 3);

			// if more than one message is needed for the record (recordsize greater than message length - 4)...
			if (nrofrecspermsg == 0)
			{
				// Example: a 300-byte record needs 303 bytes, which is 1 message remainder 57, so
				// 2 messages. Odd message numbers start a record and even ones complete it.
				int maxnrofmessagesperrecord = (byte)((lenOfRecord + 3) / remainbytesinmessage);
				if ((lenOfRecord + 3) % remainbytesinmessage > 0) maxnrofmessagesperrecord += 1;

				// ...only set when receiving first message of a long record
				if (maxnrofmessagesperrecord == 1 || (m_ExpectingMessageNr % maxnrofmessagesperrecord == 1))
				{
					recorddata = new byte[lenOfRecord];
					dataindex = 0;
					// Only the first fragment of a long record carries the index and flags prefix.
					// Later fragments are pure record data.
					recordindex = (ushort)((msg[index] << 8) + msg[index + 1]);
					index += 2;
					recordmodflags = msg[index++];
				}

				// Fragments must add up to RecordSize. For a 300-byte record the first fragment
				// holds 243 data bytes and the second 57.
				Array.Copy(msg, index, recorddata, dataindex, msg.Length - index);
				dataindex += (msg.Length - index);

				if (m_ExpectingMessageNr % maxnrofmessagesperrecord == 0)
				{
					VScanRecord rec = new VScanRecord();
					rec.RecordData = recorddata;

					// recordindex is null only if no first fragment arrived after message 0. The
					// record is then appended rather than placed at an index.
					if (recordindex != null)
					{
						rec.ModFlags = recordmodflags;
						m_Table.AddRecord((int)recordindex, rec);
					}
					else
						m_Table.AddRecord(rec);

					if (OnGetRecords != null)
						OnGetRecords(this, (nrofrecords + 1), m_Table.Count, m_Table);
				}
			}
			else
			{
				for (int i = 0; i < nrofrecspermsg; i++)
				{
					recordindex = (ushort)((msg[index] << 8) + msg[index + 1]);
					index += 2;
					recordmodflags = msg[index++];
					recorddata = new byte[lenOfRecord];
					Array.Copy(msg, index, recorddata, 0, lenOfRecord);
					index += lenOfRecord;

					VScanRecord rec = new VScanRecord();
					rec.RecordData = recorddata;
					rec.ModFlags = recordmodflags;
					m_Table.AddRecord((int)recordindex, rec);

					if (OnGetRecords != null)
						OnGetRecords(this, (nrofrecords + 1), m_Table.Count, m_Table);
				}
			}
		}

		/// <summary>
		/// Message 0 holds the modification item count in bytes 4-5. Later messages hold 4-byte
		/// items: type, field, then a 2-byte big-endian record index.
		/// </summary>
		private void HandleModificationMessage(byte[] msg)
		{
			if (msg.Length < 6) return;

			int index;
			int remainbytesinmessage;

			ushort msgno = (ushort)((msg[2] << 8) + msg[3]);

			index = 4;

			if (msgno == 0)
			{
				nrofmoditems = (ushort)((msg[4] << 8) + msg[5]);
				return;
			}

			remainbytesinmessage = msg.Length - 4;

			// Trailing bytes fewer than 4 are ignored. Example: 246 payload bytes give 61 items
			// and 2 unread bytes.
			int nrofrecspermsg = remainbytesinmessage / 4;

			for (int i = 0; i < nrofrecspermsg; i++)
			{
				byte moditemtype = msg[index++];
				byte modfield = msg[index++];
				int recindex = (ushort)((msg[index] << 8) + msg[index + 1]);
				index += 2;

				m_Table.AddModItem(recindex, moditemtype);
			}
		}
		
		#endregion

		/// <summary>
		/// Overridden method for handling different types of multimessages
		/// </summary>
		/// <param name="msg"></param>
		protected override void OnEventMessageReceived(byte[] msg)
		{
			// The upper two bits of byte 1 are masked off before the property number is compared.
			if (((msg[1] & 0x3F) == PROP_CHANGEDRECORDS) || ((msg[1] & 0x3F) == PROP_ALLRECORDS))
			{
				ushort msgno = (ushort)((msg[2] << 8) + msg[3]);

				// In each section, a counter that is neither the end marker nor the expected
				// number ends the listener.
				switch (m_ReceivingDataSection)
				{
					case DataTransferSection.Templates:
						if (msgno == END_OF_TEMPLATE_DATA)
						{
							if (m_TemplatesOnly)
							{
								m_ReceivingDataSection = DataTransferSection.Idle;
								EndMultiMessageListener();
								if (OnGetTemplates != null)
									OnGetTemplates(this, 1, 1, m_Table.Template);
								m_TemplatesOnly = false;
								return;
							}
							// The Records section expects its count message (number 0) next.
							m_ReceivingDataSection = DataTransferSection.Records;
							m_ExpectingMessageNr = 0;
							return;
						}
						// ignore this one
						else if (msgno == 0)
						{
							return;
						}
						else if (msgno == m_ExpectingMessageNr)
						{
							HandleTemplateMessage(msg);
							// The expected number advances only for accepted messages, so a
							// repeated or skipped number ends the transfer.
							m_ExpectingMessageNr++;
							return;
						}
						else
						{
							EndMultiMessageListener();
						}
						break;
					case DataTransferSection.Records:
						if (msgno == END_OF_RECORD_DATA)
						{
							// The Modifications section also starts with a count message numbered
							// 0.
							m_ReceivingDataSection = DataTransferSection.Modifications;
							m_ExpectingMessageNr = 0;
							return;
						}
						else if (msgno == m_ExpectingMessageNr)
						{
							HandleRecordMessage(msg);
							m_ExpectingMessageNr++;
							return;
						}
						else
						{
							EndMultiMessageListener();
						}
						break;
					case DataTransferSection.Modifications:
						if (msgno == END_OF_MODIFICATION_DATA)
						{
							// call this event one last time to get the correct dual-count in GUI controls
							if (OnGetRecords != null)
								OnGetRecords(this, m_Table.Count, m_Table.Count, m_Table);

							EndMultiMessageListener();

							return;
						}
						else if (msgno == m_ExpectingMessageNr)
						{
							HandleModificationMessage(msg);
							m_ExpectingMessageNr++;
							return;
						}
						else
						{
							EndMultiMessageListener();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Send order: template, header (counter 0 plus record count), data messages counted from
		/// 1, then the end-of-record marker. Unlike received records, sent records carry no index
		/// or flags prefix.
		/// </summary>
		private void SetRecords(VScanTable records)
		{
			// records are packed into messages carrying at most MSG_SIZE - 4 record bytes,
			// each message prefixed by a 2 byte message counter

			// first send the template only, just to make sure the template sent has got
			// the same name as the records
			VScanTemplate[] tmparray = { records.Template };
			// This goes through SetTemplates, which raises OnSetTemplates and sends its own
			// end-of-template marker before any record is sent.
			this.Templates = tmparray; // set template with one instance

			// check if single records exceed packet length
			if (records.Template.RecordSize == 0)
			{
				// RecordSize is the divisor when records are packed below. When it is 0, only the
				// template is sent.
				return;
			}

			// message counter
			int msgcounter = 0x0000;

			// message buffer
			byte[] message = new byte[4];

			// first create a message containing the "all records" and "nrofrecords" directive
			message[0] = (byte)((msgcounter & 0xff00) >> 8);
			message[1] = (byte)(msgcounter & 0x00ff);
			// Only the low 16 bits of Count are sent.
			message[2] = (byte)((records.Count & 0xff00) >> 8);
			message[3] = (byte)(records.Count & 0x00ff);

			if (!SetProperty(PROP_ALLRECORDS, message))
			{
				return;
			}
			System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

			msgcounter++;

			// try to utilize the full message packets
			// use m_Template.RecordSize instead of loopRecord.Length
			// we know we have the same member array size
			int nrofRecordsPerMessage = (MSG_SIZE - 4) / records.Template.RecordSize;
			int nrofMessages = 0;

			// Example: RecordSize 40 gives 246 / 40 = 6 records per message. A 300-byte record
			// gives 0, so each record is split across several messages.
			if (nrofRecordsPerMessage == 0)
			{
				// If one record does not fit into a message -> multiple messages / record

				int nrofMsgPerRecord = (records.Template.RecordSize) / (MSG_SIZE - 4);
				
				if ((records.Template.RecordSize) % (MSG_SIZE - 4) > 0) nrofMsgPerRecord++;
				
				nrofMessages = (ushort)(records.Count * nrofMsgPerRecord);
			}
			else
			{
				// max number of messages that is to be sent
				nrofMessages = (ushort)((records.Count) / nrofRecordsPerMessage);

				if ((records.Count) % nrofRecordsPerMessage > 0) nrofMessages++;	
			}

			// then send all database records
			if (nrofRecordsPerMessage == 0)
			{
				// Each record starts a new message. A fragment is MSG_SIZE - 2 bytes (246 data
				// bytes) while at least 246 bytes remain, otherwise the exact rest plus 2. Example:
				// a 300-byte record is sent as 248 bytes, then 56 bytes.
				for (int li = 0; li < records.Count; li++)
				{
					int i = 2;
					message = new byte[0];

					byte[] ba = records.GetRecord(li).RecordData;
					for (int j = 0; j < ba.Length; j++)
					{
						if (i == 2)
						{
							if ((ba.Length - j) >= (MSG_SIZE - 4))
								message = new byte[MSG_SIZE - 2];
							else
								message = new byte[ba.Length - j + 2];
						}

						message[i] = ba[j];
						i++;
						
						// The counter is written into bytes 0-1 only when the message is full,
						// just before it is sent.
						if (i == message.Length)
						{
							message[0] =  (byte)((msgcounter & 0xff00) >> 8);
							message[1] = (byte)(msgcounter & 0x00ff);
							if (!SetProperty(PROP_ALLRECORDS, message)) 
							{
								return;
							}
							System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);
							i = 2;
							msgcounter++;
						}
					}
					if (i > 2)
					{
						message[0] =  (byte)((msgcounter & 0xff00) >> 8);
						message[1] = (byte)(msgcounter & 0x00ff);
						if (!SetProperty(PROP_ALLRECORDS, message)) 
						{
							return;
						}
						System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);
						i = 2;
						msgcounter++;
					}

					if (OnSetRecords != null)
						OnSetRecords(this, records.Count, li + 1);			
				}
			}
			else
			{
				for(int k = 0; k < records.Count; )
				{
					// The last message shrinks to the remaining records. Example: 14 records at 6
					// per message give messages of 6, 6 and 2 records.
					if (records.Count - k < nrofRecordsPerMessage) nrofRecordsPerMessage = records.Count - k;

					int realmsglength = 2 + (nrofRecordsPerMessage * records.Template.RecordSize);

					int i = 2;

					message = new byte[realmsglength];

					message[0] = (byte)((msgcounter & 0xff00)>>8);
					message[1] = (byte)(msgcounter & 0x00ff);

					// send x amount of records per message packet
					for (int j = 0; j < nrofRecordsPerMessage; j++)
					{
						byte[] rd = records.GetRecord(k).RecordData;

						Array.Copy(rd, 0, message, i, rd.Length);

						k++;
						i = i + records.Template.RecordSize;

						// OnSetRecords reports a record as sent before the message holding it has
						// actually been sent.
						if (OnSetRecords != null)
							OnSetRecords(this, records.Count, k);	
					}

					if(!SetProperty(PROP_ALLRECORDS, message)) 
					{
						return;
					}

					System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

					msgcounter++;
				}
			}

			// The end marker is sent as a bare 2-byte message with no payload.
			if (!SetProperty(PROP_ALLRECORDS, endofrecorddatamsg))
			{
				return;
			}
			System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

			if (OnSetRecords != null)
				OnSetRecords(this, records.Count, records.Count);			
		}

		private void SetTemplates(VScanTemplate[] templates)
		{
			// templates must hold at least one entry. templates[0] supplies the column size, name
			// and property list for the header. Example: 20-byte columns give 246 / 20 = 12
			// columns per message.
			int sizeofcolumn = templates[0].ColumnPropertyInfo.Size;
			byte[] message = new byte[0];
			int index;

			// send one template per message, but utilize as much bits per message as we can

			// ...each message can contain max 246 bytes; all in one template
			int nrofcolsperpacket = (MSG_SIZE - 4) / sizeofcolumn;

			// ...number of bitdefinition bytes used for template columndescriptions
			int nrofpropbytes = templates[0].ColumnPropertyInfo.GetNumberOfProperties();
			
			// allocate message for message counter, template name and number of bytedefinitions
			message = new byte[2 
                 							+ TEMPLATE_NAME_SIZE + 1 + nrofpropbytes];

			// message counter starts from 0x0000
			int msgcount = 0x0000;

			// first part of message is the message enumeration 
			message[0] = (byte)((msgcount & 0xff00)>>8);
			message[1] = (byte)(msgcount & 0x00ff);

			// Header layout is counter (2), name (10), property count (1), then property numbers.
			// This is the reply parsed in GetRecords shifted 2 bytes earlier.
			index = 2;

			// ...that is followed by the template name (10)
			byte[] namebytes = Utils.ConvertStringToASCIIBytes(templates[0].Name);
			// Exactly 10 bytes are copied, so longer names are cut. Array.Copy throws when the
			// converted name is shorter than 10 bytes.
			Array.Copy(namebytes, 0, message, index, TEMPLATE_NAME_SIZE);
			index += TEMPLATE_NAME_SIZE;

			// ...followed by one byte describing the number of columns (1)
			message[index++] = (byte)nrofpropbytes;

			// ...followed by an "array" of bytes containing the 
            // bit property bytes (nrofcols)
			for(int i = 0; i < nrofpropbytes; i++)
			{
				message[index++] = 
							(byte)templates[0].ColumnPropertyInfo.GetColumnPropertyNumber(i);
			}

			// then set this as the template data
			if(!SetProperty(PROP_TEMPLATES, message)) return;
			System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

			msgcount++;

			// this is the SETALLTEMPLATES case. Compose a message containing a list of
			// templates with one template per message.
			// do this as long as we have more info to send...
			for (int i = 0; i < templates.Length; i++)
			{
				// always begin with an empty array at SEND packet transitions
				index = 2;

				// first create a byte array containing the template

				// always check if more messages move!
				for (int j = 0; j < templates[i].Count; j++)
				{
					// Each template starts a fresh message, sized to the columns still to send up
					// to the per-message limit. Example: 30 columns at 12 per message give 12, 12
					// and 6.
					if (index == 2)
					{
						if (templates[i].Count - j >= nrofcolsperpacket)
							message = new byte[nrofcolsperpacket * sizeofcolumn + 2];
						else
							message = new byte[((templates[i].Count - j) * sizeofcolumn) + 2];
					}

					byte[] coltemp = templates[i].GetColumnAsByteArray(j);

					// A null column stops the whole transfer, and no end-of-template marker is
					// sent.
					if (coltemp == null) return;

					Array.Copy(coltemp, 0, message, index, coltemp.Length);

					index = index + coltemp.Length;

					// send each 
					if (index == message.Length)
					{
						message[0] = (byte)((msgcount & 0xff00)>>8);
						message[1] = (byte)(msgcount & 0x00ff);
					
						if(!SetProperty(PROP_TEMPLATES, message))
							return;

						System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

						// create a new message
						index = 2;  // Remember prefix!!!
						msgcount++;
					}
				}

				if (index > 2)
				{
					message[0] = (byte)((msgcount & 0xff00)>>8);
					message[1] = (byte)(msgcount & 0x00ff);
					
					if(!SetProperty(PROP_TEMPLATES, message))
						return;

					System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

					// create a new message
					index = 2;  // Remember prefix!!!
					msgcount++;
				}

				if (OnSetTemplates != null)
					OnSetTemplates(this, templates.Length, i + 1);
			}

			// The device sees the end of the template list only through this marker.
			if (!SetProperty(PROP_TEMPLATES, endoftemplatedatamsg))
				return;

			System.Threading.Thread.Sleep(SEND_MESSAGE_DELAY);

			if (OnSetTemplates != null)
				OnSetTemplates(this, templates.Length, templates.Length);
		}
	}
}
