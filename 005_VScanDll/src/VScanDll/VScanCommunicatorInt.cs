/*
 * Declares a V-Scan communication contract: connect, disconnect, set up a file transfer, start,
 * abort and report progress.
 */
using System;

namespace VScanDll
{
    interface VScanCommunicatorInt
    {
        String Connect(String comport);
        String Connect();
        void Disconnect();
        bool SetFileTransfer(byte mode, String filename);
        bool Start();
        void Abort();
        int Progress();
    }
}
