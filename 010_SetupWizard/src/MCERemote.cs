/*
 * Turns window messages into MCEButton values and raises OnMCEButton for each recognised press.
 * Initialize registers a window for raw input from two HID usage page and usage pairs, and after
 * that the owning form must pass its messages to WndProc. WM_INPUT messages are read into an
 * unmanaged buffer, the HID report is copied out, and its first two bytes are decoded by
 * LookupRaw; WM_KEYDOWN messages are decoded from the virtual-key code by LookupKey. MCECodes
 * gives each button a bracketed text name, and both name conversions depend on a button's array
 * position equalling its enum value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SetupWizard
{
    class MCERemote : IDisposable
    {
        #region Events (1) 

        // Public Delegates (1) 

        public delegate void MCEButtonDownHandler(object sender, MCEButton button);

        // Public Events (1) 

        public event MCEButtonDownHandler OnMCEButton;

        #endregion Events 

        #region Fields (1) 

        // Public Fields (1) 

        public static string[] MCECodes = new string[]
        {
            "[MCE_UNKNOWN]", "[MCE_OK]", "[MCE_MOVEUP]", 
            "[MCE_MOVELEFT]", "[MCE_MOVERIGHT]", 
            "[MCE_MOVEDOWN]", "[MCE_BACK]", 
            "[MCE_NUMBER1]", "[MCE_NUMBER2]", "[MCE_NUMBER3]",
            "[MCE_NUMBER4]", "[MCE_NUMBER5]", "[MCE_NUMBER6]",
            "[MCE_NUMBER7]", "[MCE_NUMBER8]", "[MCE_NUMBER9]",
            "[MCE_NUMBER0]", "[MCE_CLEAR]", "[MCE_ENTER]",
            "[MCE_PAUSE]", "[MCE_PLAY]", "[MCE_RECORD]",
            "[MCE_REPLAY]", "[MCE_REWIND]", "[MCE_FORWARD]",
            "[MCE_SKIP]", "[MCE_CHANNELDOWN]", "[MCE_CHANNELUP]",
            "[MCE_STOP]", "[MCE_START]", "[MCE_MOREINFO]",
            "[MCE_DVDANGLE]", "[MCE_DVDAUDIO]", "[MCE_DVDMENU]",
            "[MCE_DVDSUBTITLE]", "[MCE_TELETEXT]", "[MCE_RED]",
            "[MCE_GREEN]", "[MCE_YELLOW]", "[MCE_BLUE]",
            "[MCE_TVPOWER]", "[MCE_GUIDE]", "[MCE_MUTE]",
            "[MCE_MYTV]", "[MCE_MYMUSIC]", "[MCE_MYPICTURES]",
            "[MCE_MYVIDEOS]", "[MCE_RECORDEDTV]", "[MCE_OEM1]",
            "[MCE_OEM2]", "[MCE_LIVETV]", "[MCE_VOLUMEDOWN]",
            "[MCE_VOLUMEUP]"
        };

        #endregion Fields 

        #region Constructors (1) 

        public MCERemote()
        {
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        public void Dispose()
        {
        }

        /// <summary>
        /// Call this once with the handle of the window whose WndProc forwards to this object;
        /// without the registration that window receives no WM_INPUT from these devices.
        /// </summary>
        public void Initialize(IntPtr hWnd)
        {
            // Register for keyboard and mce control events
            Win32.RAWINPUTDEVICE[] rid = new Win32.RAWINPUTDEVICE[2];
            // First entry: usage page 0xFFBC with usage 0x88, the pair that the comment in WndProc
            // names as the remote's default. RIDEV_INPUTSINK lets the window receive this input
            // even when it is not in the foreground, and that flag requires hwndTarget to be set.
            rid[0].usUsagePage = 0xFFBC;
            rid[0].usUsage = 0x88;
            rid[0].dwFlags = Win32.RIDEV_INPUTSINK;
            rid[0].hwndTarget = hWnd;

            // Second entry: usage page 0x0C with usage 0x01, using the same flag and target
            // window; both entries are registered together in the single call below.
            rid[1].usUsagePage = 0x0c;
            rid[1].usUsage = 0x01;
            rid[1].dwFlags = Win32.RIDEV_INPUTSINK;
            rid[1].hwndTarget = hWnd;

            // The element size is passed so the OS can step through the array. The return value is
            // ignored, so a failed registration only shows up as WM_INPUT messages that never
            // arrive.
            Win32.RegisterRawInputDevices(rid, rid.Length, Marshal.SizeOf(rid[0]));
        }

        public string MCEButtonToName(MCEButton button)
        {
            // This relies on each MCEButton value equalling the index of its name in MCECodes. The
            // array holds 53 names, so a value outside 0 to 52 throws IndexOutOfRangeException.
            return MCECodes[(int)button];
        }

        public MCEButton MCENameToButton(string buttonName)
        {
            // Linear, case-sensitive exact match, so the brackets are part of the name: "[MCE_OK]"
            // gives the button at index 1, while "MCE_OK" matches nothing.
            for (int index = 0; index < MCECodes.Length; index++)
                if (buttonName == MCECodes[index])
                    return (MCEButton)index;

            // Unmatched names, and a null name (== returns false against every entry), fall
            // through to MCE_UNKNOWN instead of throwing.
            return MCEButton.MCE_UNKNOWN;
        }

        /// <summary>
        /// Expects every message of the owning window. Messages other than WM_INPUT and WM_KEYDOWN
        /// are ignored, and none are marked handled, so the form's own processing still runs.
        /// </summary>
        public void WndProc(ref Message msg)
        {
            MCEButton button;

            switch (msg.Msg)
            {
                case Win32.WM_INPUT:
                    {
                        // Both values are reset for each message, so the finally block frees only
                        // a buffer that this message allocated, and frees nothing if the size
                        // query fails first.
                        IntPtr dwInput = IntPtr.Zero;
                        int dwSize = 0;
                        try
                        {
                            // Obtain buffer size of data -- Note that we are using the RIDINFO type here
                            Win32.GetRawInputData(msg.LParam, Win32.RID_INPUT, IntPtr.Zero, ref dwSize, Marshal.SizeOf(typeof(Win32.RAWINPUTHEADER))); 
                            // The first call passes a null buffer and only writes the required
                            // size into dwSize; the second call fills a buffer of exactly that
                            // size.
                            dwInput = Marshal.AllocHGlobal(dwSize);
                            // Obtain actual data
                            Win32.GetRawInputData(msg.LParam, Win32.RID_INPUT, dwInput, ref dwSize, Marshal.SizeOf(typeof(Win32.RAWINPUTHEADER)));

                            // Interpret buffer into usable raw data
                            Win32.RAWINPUT ri = (Win32.RAWINPUT)Marshal.PtrToStructure(dwInput, typeof(Win32.RAWINPUT));

                            button = MCEButton.MCE_UNKNOWN;
                            
                            // Other raw input types leave button at MCE_UNKNOWN, so no event is
                            // raised for them.
                            if (ri.header.dwType == Win32.RIM_TYPEHID)
                            {
                                // Normal remote events default to usage page 0xFFBC and usage id 0x000088
                                // We only want thse events and will ignore all else
                                
                                // Raw data from remote
                                byte[] bRawData = new byte[ri.hid.dwSizeHid];
                                // Obtain raw data
                                Marshal.Copy(new IntPtr(dwInput.ToInt64() + Marshal.SizeOf(typeof(Win32.RAWINPUT))), bRawData, 0, ri.hid.dwSizeHid);

                                // this will fire for each event from the remote
                                // we may receive one, two, or more raw events per
                                // keypress, but pmcehid will give us a message for
                                // each of them, so check instead for matching one of
                                // the known values

                                button = LookupRaw(bRawData[0], bRawData[1]);
                            }
                            else
                            {
                                button = MCEButton.MCE_UNKNOWN;
                            }

                            // The event is raised only for a recognised button and only when a
                            // handler is attached. It runs synchronously inside WndProc, before
                            // the finally block frees the buffer.
                            if (button != MCEButton.MCE_UNKNOWN && OnMCEButton != null)
                                OnMCEButton(this, button);
                            
                        }
                        finally
                        {
                            // Always do this to prevent memory leaks
                            if (dwInput != IntPtr.Zero) Marshal.FreeHGlobal(dwInput);
                        }
                    }
                    break;

                // For WM_KEYDOWN, WParam carries the virtual-key code, which LookupKey compares
                // against the Keys enumeration values.
                case Win32.WM_KEYDOWN:
                    button = LookupKey(msg.WParam.ToInt32());
                    if (button != MCEButton.MCE_UNKNOWN && OnMCEButton != null)
                    {
                        OnMCEButton(this, button);
                    }
                    break;
            }
        }

        #endregion Methods 

        #region Methods (2)

        // Private Methods (2)

        private MCEButton LookupKey(int intKeyCode)
        {
            // Keyboard keys
            switch (intKeyCode)
            {
                // Return maps to OK, Escape to CLEAR and the arrow keys to movement, so the
                // keyboard produces the same events as the matching remote buttons.
                case (int)Keys.Return:
                    return MCEButton.MCE_OK;

                case (int)Keys.Escape:
                    return MCEButton.MCE_CLEAR;

                case (int)Keys.Left:
                    return MCEButton.MCE_MOVELEFT;

                case (int)Keys.Up:
                    return MCEButton.MCE_MOVEUP;

                case (int)Keys.Right:
                    return MCEButton.MCE_MOVERIGHT;

                case (int)Keys.Down:
                    return MCEButton.MCE_MOVEDOWN;

                // these keys coincide with upper ASCII characters, which will
                // always be shifted for these keycodes
                case (int)Keys.D0:
                    // D0 to D9 are the top-row digit keys. Numeric keypad keys have other codes
                    // and fall to the default case, which returns MCE_UNKNOWN.
                    return MCEButton.MCE_NUMBER0;

                case (int)Keys.D1:
                    return MCEButton.MCE_NUMBER1;

                case (int)Keys.D2:
                    return MCEButton.MCE_NUMBER2;
                
                case (int)Keys.D3:
                    return MCEButton.MCE_NUMBER3;

                case (int)Keys.D4:
                    return MCEButton.MCE_NUMBER4;

                case (int)Keys.D5:
                    return MCEButton.MCE_NUMBER5;

                case (int)Keys.D6:
                    return MCEButton.MCE_NUMBER6;

                case (int)Keys.D7:
                    return MCEButton.MCE_NUMBER7;

                case (int)Keys.D8:
                    return MCEButton.MCE_NUMBER8;

                case (int)Keys.D9:
                    return MCEButton.MCE_NUMBER9;

                // Code 0x3A also yields MCE_NUMBER0, the same result as D0.
                case 0x3A:
                    return MCEButton.MCE_NUMBER0;

                default:
                    return MCEButton.MCE_UNKNOWN;
            }
        }

        private MCEButton LookupRaw(byte intRawByte1, byte intRawByte2)
        {
            // ... yes, that's a lot of byte wise comparisons.
            switch (intRawByte2)
            {
                // Every case except 0x24 decides the button from the second byte alone, and the
                // first byte is ignored.
                case 0x09: return MCEButton.MCE_MOREINFO;
                case 0x0D: return MCEButton.MCE_START;

                // Second byte 0x24 is shared by two buttons, so the first byte picks between them:
                // bytes (0x02, 0x24) give BACK, (0x03, 0x24) give DVDMENU, and any other first
                // byte gives MCE_UNKNOWN.
                case 0x24:
                    switch (intRawByte1)
                    {
                        case 0x02: return MCEButton.MCE_BACK;
                        case 0x03: return MCEButton.MCE_DVDMENU;
                        default: return MCEButton.MCE_UNKNOWN;
                    }
                case 0x25: return MCEButton.MCE_LIVETV;
                case 0x46: return MCEButton.MCE_MYTV;
                case 0x47: return MCEButton.MCE_MYMUSIC;
                case 0x48: return MCEButton.MCE_RECORDEDTV;
                case 0x49: return MCEButton.MCE_MYPICTURES;
                case 0x4A: return MCEButton.MCE_MYVIDEOS;
                case 0x4B: return MCEButton.MCE_DVDANGLE;
                case 0x4C: return MCEButton.MCE_DVDAUDIO;
                case 0x4D: return MCEButton.MCE_DVDSUBTITLE;
                case 0x5A: return MCEButton.MCE_TELETEXT;
                case 0x5B: return MCEButton.MCE_RED;
                case 0x5C: return MCEButton.MCE_GREEN;
                case 0x5D: return MCEButton.MCE_YELLOW;
                case 0x5E: return MCEButton.MCE_BLUE;
                case 0x65: return MCEButton.MCE_TVPOWER;
                case 0x80: return MCEButton.MCE_OEM1;
                case 0x81: return MCEButton.MCE_OEM2;
                case 0x8D: return MCEButton.MCE_GUIDE;
                case 0x9C: return MCEButton.MCE_CHANNELUP;
                case 0x9D: return MCEButton.MCE_CHANNELDOWN;
                case 0xB0: return MCEButton.MCE_PLAY;
                case 0xB1: return MCEButton.MCE_PAUSE;
                case 0xB2: return MCEButton.MCE_RECORD;
                case 0xB3: return MCEButton.MCE_FORWARD;
                case 0xB4: return MCEButton.MCE_REWIND;
                case 0xB5: return MCEButton.MCE_SKIP;
                case 0xB6: return MCEButton.MCE_REPLAY;
                case 0xB7: return MCEButton.MCE_STOP;
                case 0xE2: return MCEButton.MCE_MUTE;
                case 0xE9: return MCEButton.MCE_VOLUMEUP;
                case 0xEA: return MCEButton.MCE_VOLUMEDOWN;

                // Unlisted codes map to MCE_UNKNOWN, which WndProc treats as no press. OK, the
                // arrows, the digits and CLEAR have no case here, so in this class they come only
                // from LookupKey.
                default: return MCEButton.MCE_UNKNOWN;
            }
        }

        #endregion Methods 
    }
}
