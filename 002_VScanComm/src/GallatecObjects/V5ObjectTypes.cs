using System;

namespace VScanComm.GallatecObjects
{

	/// <summary>
	/// Object Types
	/// </summary>
	public	enum V5ObjectTypes
	{
		// CRITICAL OBJECTS ARE WRITTEN INTO THE APPLICATION SW ON V5 !!
		V5_READERMODULE					= 10000,
		V5_REMOTEXVAL					= 10001,
		V5_MEMORY						= 10002,
		V5_COMM_RS232					= 10003,
		V5_TAGREADER					= 10004,
		V5_TRANS_FSK					= 10005,
		V5_DIAGNOSIS					= 6,
		V5_GPSGENERIC					= 10007,
		V5_COUNTERS						= 10008,
		V5_ANALOGSIGNALS				= 10009,
		V5_VELOSIO						= 10010,
		V5_CLOCK						= 10011,
		V5_TEMP_HUMIDITY				= 10012,
		V5_FSKSNIFFER					= 10013,
		V5_KEYBOARD						= 10017,
		V5_VELOSANILOGSIGNALS			= 10018,
		V5_VELOBATTERY					= 10019,
		V5_CHECK_ACTIVE					= 10020
	};

}
