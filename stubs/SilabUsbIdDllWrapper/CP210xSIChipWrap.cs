// Plain stand-in of the CP210x USB chip query (SiLabs' USB ID DLL wrapper): no such chip is
// attached here, so it finds no device.
using System;

namespace SilabUsbIdDllWrapper
{
    public static class CP210xSIChipWrap
    {
        public const int CP210x_SUCCESS = 0x00;
        public const int CP210x_DEVICE_NOT_FOUND = 0xFF;

        public static int getNumDevices(ref uint numDevices)
        {
            numDevices = 0;
            return CP210x_SUCCESS;
        }

        public static int open(uint deviceIndex, ref IntPtr handle)
        {
            return CP210x_DEVICE_NOT_FOUND;
        }

        public static int getDeviceProductString(IntPtr handle, byte[] buffer, ref byte length, bool convertToAscii)
        {
            return CP210x_DEVICE_NOT_FOUND;
        }

        public static int getDeviceSerialNumber(IntPtr handle, byte[] buffer, ref byte length, bool convertToAscii)
        {
            return CP210x_DEVICE_NOT_FOUND;
        }

        public static int getDeviceVid(IntPtr handle, ref ushort vid)
        {
            return CP210x_DEVICE_NOT_FOUND;
        }

        public static int getDevicePid(IntPtr handle, ref ushort pid)
        {
            return CP210x_DEVICE_NOT_FOUND;
        }

        public static int close(IntPtr handle)
        {
            return CP210x_SUCCESS;
        }
    }
}
