/*
 * The public wrappers check the platform before each user32 call and return false or 0 off
 * Windows. The constants and structs follow the native Raw Input definitions of the same names.
 */
using System;
using System.Runtime.InteropServices;

namespace SetupWizard
{
    /// <summary>
    /// The Raw Input calls of user32 that MCERemote makes. user32 exists on Windows only: elsewhere
    /// no device is registered and no raw data is read (the remote's key path still works).
    /// </summary>
    public class Win32
    {
        public const int WM_INPUT = 0x00FF;
        public const int WM_KEYDOWN = 0x0100;
        public const int RIDEV_INPUTSINK = 0x00000100;
        public const int RIM_TYPEHID = 2;
        public const uint RID_INPUT = 0x10000003;

        /// <summary>
        /// Sequential layout keeps the fields in the native order that the calls expect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUTDEVICE
        {
            public ushort usUsagePage;
            public ushort usUsage;
            public int dwFlags;
            public IntPtr hwndTarget;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUTHEADER
        {
            public int dwType;
            public int dwSize;
            public IntPtr hDevice;
            public IntPtr wParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RAWHID
        {
            public int dwSizeHid;
            public int dwCount;
        }

        /// <summary>
        /// Holds only the header and the HID counts; the HID report bytes follow them in the buffer
        /// that GetRawInputData fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RAWINPUT
        {
            public RAWINPUTHEADER header;
            public RAWHID hid;
        }

        static bool IsWindows
        {
            // Every NT-based Windows reports Win32NT; other systems do not.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static bool RegisterRawInputDevices(RAWINPUTDEVICE[] devices, int count, int size)
        {
            // The && skips the native call entirely off Windows, so user32 is never loaded there.
            return IsWindows && NativeRegisterRawInputDevices(devices, (uint)count, (uint)size);
        }

        public static int GetRawInputData(IntPtr hRawInput, uint command, IntPtr data, ref int size, int headerSize)
        {
            // Returns 0 off Windows and leaves size and the buffer untouched.
            return IsWindows ? NativeGetRawInputData(hRawInput, command, data, ref size, headerSize) : 0;
        }

        /// <summary>
        /// EntryPoint maps the private Native names to the user32 exports, which leaves the plain
        /// names free for the checked wrappers.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterRawInputDevices")]
        static extern bool NativeRegisterRawInputDevices(RAWINPUTDEVICE[] devices, uint count, uint size);

        [DllImport("user32.dll", EntryPoint = "GetRawInputData")]
        static extern int NativeGetRawInputData(IntPtr hRawInput, uint command, IntPtr data, ref int size, int headerSize);
    }
}
