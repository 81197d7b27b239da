namespace VScanComm
{
	/// <summary>
	///  Error code list.
	/// </summary>
	public enum AppDownloadError
	{
		/// <summary>
		/// Loading state successfully entered or download successfully finished.
		/// </summary>
		LR_OK=0,
		/// <summary>
		/// Instrument load codes run 1 to 11, below 16, so they stay apart from the host-side codes
		/// below.
		/// </summary>
		LR_RESET=1,
		LR_EMPTY=2,
		LR_UPROC=3,
		LR_VPACK=4,
		LR_CHKSUM=5,
		LR_SA1=6,
		LR_SA2=7,
		LR_SA3=8,
		LR_LOAD=9,
		LR_RANGE=10,
		/// <summary>
		/// Members after GALLATEC_NOTFOUND take 17 to 20 implicitly; inserting one shifts their
		/// values.
		/// </summary>
		LR_UNFINISHED=11,
		/// <summary>
		/// Corse disconnected or wrong serial-number or the Gallatec application don't responsed.
		/// </summary>
        GALLATEC_NOTFOUND=16,
		/// <summary>
		/// Prepare to download failed, loading state not entered.
		/// </summary>
        PREPARE_FAILED,
		/// <summary>
		/// Active loading state failed, loading state aborted.
		/// </summary>
        SETACTIVE_FAILED,
		/// <summary>
		/// Error while downloading the binary, loading state closed failure.
		/// </summary>
        DL_FAILED,
		/// <summary>
		/// The specify filename is not found.
		/// </summary>
		FILE_NOT_FOUND,
		/// <summary>
		/// No error, the binary successfully downloaded.
		/// </summary>
        NO_ERROR=255,
    };
}
