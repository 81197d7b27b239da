// Plain stand-in of the CP210x USB chip query (SiLabs' USB ID DLL wrapper): it finds the chips in
// Attached, none at first, so it finds no device unless one is plugged in there.
using System;
using System.Collections.Generic;
using System.Text;

namespace SilabUsbIdDllWrapper
{
    /// <summary>
    /// Answers chip queries from the Attached list, empty at first, so getNumDevices reports none
    /// until code adds a Chip; a handle is the list index plus one, close does nothing, and the
    /// string getters ignore convertToAscii and copy ASCII cut to the buffer.
    /// </summary>
    public static class CP210xSIChipWrap
    {
        public const int CP210x_SUCCESS = 0x00;
        public const int CP210x_DEVICE_NOT_FOUND = 0xFF;

        /// <summary>A plugged-in chip: its product string, serial number, vendor id and product id.</summary>
        public class Chip
        {
            public string Product, Serial;
            public ushort Vid, Pid;
        }

        public static readonly List<Chip> Attached = new List<Chip>();

        public static int getNumDevices(ref uint numDevices)
        {
            numDevices = (uint)Attached.Count;
            return CP210x_SUCCESS;
        }

        public static int open(uint deviceIndex, ref IntPtr handle)
        {
            if (deviceIndex >= Attached.Count) return CP210x_DEVICE_NOT_FOUND;
            handle = new IntPtr(deviceIndex + 1);
            return CP210x_SUCCESS;
        }

        public static int getDeviceProductString(IntPtr handle, byte[] buffer, ref byte length, bool convertToAscii)
        {
            Chip chip = Opened(handle);
            return chip == null ? CP210x_DEVICE_NOT_FOUND : Text(chip.Product, buffer, ref length);
        }

        public static int getDeviceSerialNumber(IntPtr handle, byte[] buffer, ref byte length, bool convertToAscii)
        {
            Chip chip = Opened(handle);
            return chip == null ? CP210x_DEVICE_NOT_FOUND : Text(chip.Serial, buffer, ref length);
        }

        public static int getDeviceVid(IntPtr handle, ref ushort vid)
        {
            Chip chip = Opened(handle);
            if (chip == null) return CP210x_DEVICE_NOT_FOUND;
            vid = chip.Vid;
            return CP210x_SUCCESS;
        }

        public static int getDevicePid(IntPtr handle, ref ushort pid)
        {
            Chip chip = Opened(handle);
            if (chip == null) return CP210x_DEVICE_NOT_FOUND;
            pid = chip.Pid;
            return CP210x_SUCCESS;
        }

        public static int close(IntPtr handle)
        {
            return CP210x_SUCCESS;
        }

        private static Chip Opened(IntPtr handle)
        {
            int index = handle.ToInt32() - 1;
            return index >= 0 && index < Attached.Count ? Attached[index] : null;
        }

        private static int Text(string text, byte[] buffer, ref byte length)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            length = (byte)Math.Min(bytes.Length, buffer.Length);
            Array.Copy(bytes, buffer, length);
            return CP210x_SUCCESS;
        }
    }
}
