using System;

namespace VScanComm
{
    /// <summary>
    /// Delegate for handle "message rejected" event of the VScanComm 
    /// </summary>
    public delegate void MessageRejectedHandler();
}
