using System;
using System.Windows.Forms;

namespace General_V_Scan_Controls
{
	/// <summary>
	/// Enum used to notify the progress control what kind
	/// of band to expect when messages are sent to it.
	/// </summary>
	public enum ProgressTypes
	{
		/// <summary>
		/// Members count up from 0 in order, so READER_DOWNLOAD is 8. Inserting a member shifts
		/// every later value.
		/// </summary>
		SEARCH_VSCAN = 0,
		FIRMWARE_PACKAGE_DOWNLOAD,
		APPLICATION_DOWNLOAD,
		BATTERYMANAGER_DOWNLOAD,
		RECORD_DOWNLOAD,
		RECORD_UPLOAD,
		TEMPLATE_DOWNLOAD,
		TEMPLATE_UPLOAD,
		READER_DOWNLOAD,
		RECORDS_TO_XLS,
		XLS_TO_RECORDS
	};
}
