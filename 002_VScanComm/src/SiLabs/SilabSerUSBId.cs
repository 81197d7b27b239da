/*
 * Holds the identity of one USB serial device: its vendor and product ids, its serial and product
 * strings and its COM port name. ToString joins the first four into one text.
 */
using System;

namespace VScanComm.SiLabs
{
	/// <summary>
	/// Summary description for SilabSerUSBId.
	/// </summary>
	public class SilabSerUSBId
	{
		private string m_SerialString;
		private string m_ProductString;
		private int m_Pid;
		private int m_Vid;
		private string m_Comport;

		public SilabSerUSBId()
		{
			Clear();
		}

		/// <summary>
		/// Comport is not reset here, so after construction it stays null until it is set.
		/// </summary>
		public void Clear()
		{
			m_ProductString = "";
			m_SerialString = "";
			m_Pid = 0;
			m_Vid = 0;
		}

		public string SerialString
		{
			get {return m_SerialString;}
			set {m_SerialString = value;}
		}


		public string ProductString
		{
			get {return m_ProductString;}
			set {m_ProductString = value;}
		}


		public int Pid
		{
			get {return m_Pid;}
			set {m_Pid = value;}
		}


		public int Vid
		{
			get {return m_Vid;}
			set {m_Vid = value;}
		}


		public string Comport
		{
			get {return m_Comport;}
			set {m_Comport = value;}
		}

		public string ToString()
		{
			// The ids are written as upper-case hex without padding; Vid 0x1A, Pid 0x2B, serial
			// "A1" and product "X" give "1A-2B-A1-X". The method is declared without override, so
			// it runs only when called through a SilabSerUSBId reference.
			return String.Format("{0:X}-{1:X}-", m_Vid, m_Pid) + m_SerialString + "-" + m_ProductString;
		}
}
}
