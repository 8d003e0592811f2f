/*
 * Builds one lookup table from input names to numeric codes, so keyboard keys, joystick controls
 * and remote-control buttons can be named in strings and compared as a single uint. Keyboard names
 * keep their Win32 virtual-key codes, while the constructor numbers joystick and MCE names one
 * after another from 0xFF through the shared counter m_maxInputCount, so the call order in the
 * constructor fixes every generated code. Callers turn a name into a code with GetKey, test a
 * pressed code against one or several '|'-separated names with CheckKeys, and turn a virtual-key
 * code back into its first matching name with GetKeyName. Dispose drops the table, and lookups
 * fail after that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX;

namespace GameEx
{
    class InputManager : IDisposable
    {
        /// <summary>
        /// Each of the eight joysticks gets its own block of names, so this count times the
        /// per-stick block size sets how many codes the joystick section uses.
        /// </summary>
        const int MAX_JOYSTICKS = 8;
        /// <summary>
        /// Buttons are named from BUTTON1 to BUTTON256 per stick, which makes 256 of the 268 codes
        /// each stick takes.
        /// </summary>
        const int MAX_BUTTONS = 256;

        /// <summary>
        /// Holds every name the Create methods add; Dictionary.Add throws ArgumentException on a
        /// repeated name, so each name may appear only once across all sections.
        /// </summary>
        public Dictionary<string, uint> InputHash;

        /// <summary>
        /// Names may share a code, as KEYCODE_ENTER and KEYCODE_ENTERPAD both use VK_RETURN;
        /// GetKeyName then returns whichever entry comes first. Entries given as plain numbers are
        /// raw virtual-key codes.
        /// </summary>
        public KeyCodeNode[] KeyCodeMap = new KeyCodeNode[] 
        { 
		    new KeyCodeNode("KEYCODE_ESC", Win32.VirtualKeys.VK_ESCAPE),
		    new KeyCodeNode("KEYCODE_1", '1'),
		    new KeyCodeNode("KEYCODE_2", '2'),
		    new KeyCodeNode("KEYCODE_3", '3'),
		    new KeyCodeNode("KEYCODE_4", '4'),
		    new KeyCodeNode("KEYCODE_5", '5'),
		    new KeyCodeNode("KEYCODE_6", '6'),
		    new KeyCodeNode("KEYCODE_7", '7'),
		    new KeyCodeNode("KEYCODE_8", '8'),
		    new KeyCodeNode("KEYCODE_9", '9'),
		    new KeyCodeNode("KEYCODE_0", '0'),
		    new KeyCodeNode("KEYCODE_MINUS", 0xBD),
		    new KeyCodeNode("KEYCODE_EQUALS", 0xBB),
		    new KeyCodeNode("KEYCODE_BACKSPACE", Win32.VirtualKeys.VK_BACK),
		    new KeyCodeNode("KEYCODE_TAB", Win32.VirtualKeys.VK_TAB),
		    new KeyCodeNode("KEYCODE_Q", 'Q'),
		    new KeyCodeNode("KEYCODE_W", 'W'),
		    new KeyCodeNode("KEYCODE_E", 'E'),
		    new KeyCodeNode("KEYCODE_R", 'R'),
		    new KeyCodeNode("KEYCODE_T", 'T'),
		    new KeyCodeNode("KEYCODE_Y", 'Y'),
		    new KeyCodeNode("KEYCODE_U", 'U'),
		    new KeyCodeNode("KEYCODE_I", 'I'),
		    new KeyCodeNode("KEYCODE_O", 'O'),
		    new KeyCodeNode("KEYCODE_P", 'P'),
		    new KeyCodeNode("KEYCODE_OPENBRACE", 0xDB),
		    new KeyCodeNode("KEYCODE_CLOSEBRACE", 0xDD),
		    new KeyCodeNode("KEYCODE_ENTER", Win32.VirtualKeys.VK_RETURN),
		    new KeyCodeNode("KEYCODE_LCONTROL", Win32.VirtualKeys.VK_LCONTROL),
		    new KeyCodeNode("KEYCODE_A", 'A'),
		    new KeyCodeNode("KEYCODE_S", 'S'),
		    new KeyCodeNode("KEYCODE_D", 'D'),
		    new KeyCodeNode("KEYCODE_F", 'F'),
		    new KeyCodeNode("KEYCODE_G", 'G'),
		    new KeyCodeNode("KEYCODE_H", 'H'),
		    new KeyCodeNode("KEYCODE_J", 'J'),
		    new KeyCodeNode("KEYCODE_K", 'K'),
		    new KeyCodeNode("KEYCODE_L", 'L'),
		    new KeyCodeNode("KEYCODE_COLON", 0xBA),
		    new KeyCodeNode("KEYCODE_QUOTE", 0xDE),
		    new KeyCodeNode("KEYCODE_TILDE", 0xC0),
		    new KeyCodeNode("KEYCODE_LSHIFT", Win32.VirtualKeys.VK_LSHIFT),
		    new KeyCodeNode("KEYCODE_BACKSLASH", 0xDC),
		    new KeyCodeNode("KEYCODE_Z", 'Z'),
		    new KeyCodeNode("KEYCODE_X", 'X'),
		    new KeyCodeNode("KEYCODE_C", 'C'),
		    new KeyCodeNode("KEYCODE_V", 'V'),
		    new KeyCodeNode("KEYCODE_B", 'B'),
		    new KeyCodeNode("KEYCODE_N", 'N'),
		    new KeyCodeNode("KEYCODE_M", 'M'),
		    new KeyCodeNode("KEYCODE_COMMA", 0xBC),
		    new KeyCodeNode("KEYCODE_STOP", 0xBE),
		    new KeyCodeNode("KEYCODE_SLASH", 0xBF),
		    new KeyCodeNode("KEYCODE_RSHIFT", Win32.VirtualKeys.VK_RSHIFT),
		    new KeyCodeNode("KEYCODE_ASTERISK", Win32.VirtualKeys.VK_MULTIPLY),
		    new KeyCodeNode("KEYCODE_LALT", Win32.VirtualKeys.VK_LMENU),
		    new KeyCodeNode("KEYCODE_SPACE", Win32.VirtualKeys.VK_SPACE),
		    new KeyCodeNode("KEYCODE_CAPSLOCK", Win32.VirtualKeys.VK_CAPITAL),
		    new KeyCodeNode("KEYCODE_F1", Win32.VirtualKeys.VK_F1),
		    new KeyCodeNode("KEYCODE_F2", Win32.VirtualKeys.VK_F2),
		    new KeyCodeNode("KEYCODE_F3", Win32.VirtualKeys.VK_F3),
		    new KeyCodeNode("KEYCODE_F4", Win32.VirtualKeys.VK_F4),
		    new KeyCodeNode("KEYCODE_F5", Win32.VirtualKeys.VK_F5),
		    new KeyCodeNode("KEYCODE_F6", Win32.VirtualKeys.VK_F6),
		    new KeyCodeNode("KEYCODE_F7", Win32.VirtualKeys.VK_F7),
		    new KeyCodeNode("KEYCODE_F8", Win32.VirtualKeys.VK_F8),
		    new KeyCodeNode("KEYCODE_F9", Win32.VirtualKeys.VK_F9),
		    new KeyCodeNode("KEYCODE_F10", Win32.VirtualKeys.VK_F10),
		    new KeyCodeNode("KEYCODE_NUMLOCK", Win32.VirtualKeys.VK_NUMLOCK),
		    new KeyCodeNode("KEYCODE_SCRLOCK", Win32.VirtualKeys.VK_SCROLL),
		    new KeyCodeNode("KEYCODE_7PAD", Win32.VirtualKeys.VK_NUMPAD7),
		    new KeyCodeNode("KEYCODE_8PAD", Win32.VirtualKeys.VK_NUMPAD8),
		    new KeyCodeNode("KEYCODE_9PAD", Win32.VirtualKeys.VK_NUMPAD9),
		    new KeyCodeNode("KEYCODE_MINUSPAD", Win32.VirtualKeys.VK_SUBTRACT),
		    new KeyCodeNode("KEYCODE_4PAD", Win32.VirtualKeys.VK_NUMPAD4),
		    new KeyCodeNode("KEYCODE_5PAD", Win32.VirtualKeys.VK_NUMPAD5),
		    new KeyCodeNode("KEYCODE_6PAD", Win32.VirtualKeys.VK_NUMPAD6),
		    new KeyCodeNode("KEYCODE_PLUSPAD", Win32.VirtualKeys.VK_ADD),
		    new KeyCodeNode("KEYCODE_1PAD", Win32.VirtualKeys.VK_NUMPAD1),
		    new KeyCodeNode("KEYCODE_2PAD", Win32.VirtualKeys.VK_NUMPAD2),
		    new KeyCodeNode("KEYCODE_3PAD", Win32.VirtualKeys.VK_NUMPAD3),
		    new KeyCodeNode("KEYCODE_0PAD", Win32.VirtualKeys.VK_NUMPAD0),
		    new KeyCodeNode("KEYCODE_DELPAD", Win32.VirtualKeys.VK_DECIMAL),
		    new KeyCodeNode("KEYCODE_F11", Win32.VirtualKeys.VK_F11),
		    new KeyCodeNode("KEYCODE_F12", Win32.VirtualKeys.VK_F12),
		    new KeyCodeNode("KEYCODE_F13", Win32.VirtualKeys.VK_F13),
		    new KeyCodeNode("KEYCODE_F14", Win32.VirtualKeys.VK_F14),
		    new KeyCodeNode("KEYCODE_F15", Win32.VirtualKeys.VK_F15),
		    new KeyCodeNode("KEYCODE_ENTERPAD", Win32.VirtualKeys.VK_RETURN),
		    new KeyCodeNode("KEYCODE_RCONTROL", Win32.VirtualKeys.VK_RCONTROL),
		    new KeyCodeNode("KEYCODE_SLASHPAD", Win32.VirtualKeys.VK_DIVIDE),
		    new KeyCodeNode("KEYCODE_PRTSCR", 0),
		    new KeyCodeNode("KEYCODE_RALT", Win32.VirtualKeys.VK_RMENU),
		    new KeyCodeNode("KEYCODE_HOME", Win32.VirtualKeys.VK_HOME),
		    new KeyCodeNode("KEYCODE_UP", Win32.VirtualKeys.VK_UP),
		    new KeyCodeNode("KEYCODE_PGUP", Win32.VirtualKeys.VK_PRIOR),
		    new KeyCodeNode("KEYCODE_LEFT", Win32.VirtualKeys.VK_LEFT),
		    new KeyCodeNode("KEYCODE_RIGHT", Win32.VirtualKeys.VK_RIGHT),
		    new KeyCodeNode("KEYCODE_END", Win32.VirtualKeys.VK_END),
		    new KeyCodeNode("KEYCODE_DOWN", Win32.VirtualKeys.VK_DOWN),
		    new KeyCodeNode("KEYCODE_PGDN", Win32.VirtualKeys.VK_NEXT ),
		    new KeyCodeNode("KEYCODE_INSERT", Win32.VirtualKeys.VK_INSERT),
		    new KeyCodeNode("KEYCODE_DEL", Win32.VirtualKeys.VK_DELETE),
		    new KeyCodeNode("KEYCODE_LWIN", Win32.VirtualKeys.VK_LWIN),
		    new KeyCodeNode("KEYCODE_RWIN", Win32.VirtualKeys.VK_RWIN),
		    new KeyCodeNode("KEYCODE_MENU", Win32.VirtualKeys.VK_APPS),
		    new KeyCodeNode("KEYCODE_PAUSE", Win32.VirtualKeys.VK_PAUSE),
		    new KeyCodeNode("KEYCODE_CANCEL", Win32.VirtualKeys.VK_CANCEL)
        };

        /// <summary>
        /// Next code to hand out; CreateVKHash sets it to 0xFF and each generated name takes the
        /// current value and then increments it, ending at 2445 after the constructor.
        /// </summary>
        uint m_maxInputCount;
        public InputManager()
        {
            InputHash = new Dictionary<string, uint>();

            // The order matters: CreateVKHash must run first so the counter starts at 0xFF;
            // otherwise joystick codes would start at 0 and could equal keyboard codes.
            CreateVKHash();
            CreateJoyHash();
            CreateMCEHash();
        }

        void MouseHook_OnGlobalMouseEvent(object sender, MouseEventArgs e)
        {
        }
        
        void CreateVKHash()
        {
            for (int i = 0; i < KeyCodeMap.Length; i++)
            {
                // The value stored is the virtual-key code itself, so a key press can be compared
                // with GetKey results with no translation.
                InputHash.Add(KeyCodeMap[i].Name, (uint)KeyCodeMap[i].KeyCode);
            }
            // Set after the loop so generated codes begin at 0xFF, above every code listed in
            // KeyCodeMap.
            m_maxInputCount = 0xFF;
        }

        /// <summary>
        /// Takes the next five codes from the counter, so its values depend on which Create methods
        /// ran before it; calling it twice throws on the repeated names.
        /// </summary>
        void CreateMouseHash()
        {
            InputHash.Add("MOUSECODE_1_XAXIS_POS_SWITCH", m_maxInputCount++);
            InputHash.Add("MOUSECODE_1_YAXIS_POS_SWITCH", m_maxInputCount++);

            InputHash.Add("MOUSECODE_1_BUTTON1", m_maxInputCount++);
            InputHash.Add("MOUSECODE_1_BUTTON2", m_maxInputCount++);
            InputHash.Add("MOUSECODE_1_BUTTON3", m_maxInputCount++);
        }

        /// <summary>
        /// Each stick takes 268 codes: 12 for axes and hat directions, then 256 buttons. Starting
        /// at 0xFF, stick 1 runs from JOYCODE_1_XAXIS_LEFT_SWITCH = 255 through JOYCODE_1_BUTTON256
        /// = 522, stick 2 starts at 523, and the last stick ends at 2398.
        /// </summary>
        void CreateJoyHash()
        {
            for (int i = 0; i < MAX_JOYSTICKS; i++)
            {
                InputHash.Add(string.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH",
                    (i + 1),
                    "LEFT"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH",
                    (i + 1),
                    "RIGHT"), m_maxInputCount++);

                InputHash.Add(string.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH",
                    (i + 1),
                    "UP"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH",
                    (i + 1),
                    "DOWN"), m_maxInputCount++);

                InputHash.Add(string.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH",
                    (i + 1),
                    "NEG"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH",
                    (i + 1),
                    "POS"), m_maxInputCount++);

                InputHash.Add(string.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH",
                    (i + 1),
                    "NEG"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH",
                    (i + 1),
                    "POS"), m_maxInputCount++);

                // The hat names have no separator before the direction, giving for example
                // JOYCODE_1_HATSWITCHU = 263.
                InputHash.Add(string.Format("JOYCODE_{0}_HATSWITCH{1}",
                    (i + 1), 
                    "U"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_HATSWITCH{1}",
                    (i + 1), 
                    "R"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_HATSWITCH{1}",
                    (i + 1), 
                    "D"), m_maxInputCount++);
                InputHash.Add(string.Format("JOYCODE_{0}_HATSWITCH{1}",
                    (i + 1), 
                    "L"), m_maxInputCount++);

                // b + 1 makes the names start at BUTTON1; for stick 1, BUTTON1 is 267.
                for (int b = 0; b < MAX_BUTTONS; b++)
                    InputHash.Add(string.Format("JOYCODE_{0}_BUTTON{1}",
                        (i + 1), 
                        b + 1), m_maxInputCount++);
            }
        }

        /// <summary>
        /// Adds 46 names; run after the joystick section, they take codes 2399 (MCEBUTTON_UNKNOWN)
        /// through 2444 (MCEBUTTON_VOLUMEUP).
        /// </summary>
        void CreateMCEHash()
        {
            InputHash.Add("MCEBUTTON_UNKNOWN", m_maxInputCount++);

            InputHash.Add("MCEBUTTON_OK", m_maxInputCount++);

            InputHash.Add("MCEBUTTON_MOVEUP", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MOVELEFT", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MOVERIGHT", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MOVEDOWN", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_BACK", m_maxInputCount++);

            InputHash.Add("MCEBUTTON_NUMBER1", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER2", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER3", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER4", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER5", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER6", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER7", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER8", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER9", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_NUMBER0", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_CLEAR", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_ENTER", m_maxInputCount++);

            InputHash.Add("MCEBUTTON_PAUSE", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_PLAY", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_RECORD", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_REPLAY", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_REWIND", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_FORWARD", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_SKIP", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_CHANNELDOWN", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_CHANNELUP", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_STOP", m_maxInputCount++);

            InputHash.Add("MCEBUTTON_MOREINFO", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_DVDANGLE", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_DVDAUDIO", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_DVDMENU", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_DVDSUBTITLE", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_GUIDE", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MUTE", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MYTV", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MYMUSIC", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MYPICTURES", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_MYVIDEOS", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_RECORDEDTV", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_OEM1", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_OEM2", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_LIVETV", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_VOLUMEDOWN", m_maxInputCount++);
            InputHash.Add("MCEBUTTON_VOLUMEUP", m_maxInputCount++);
        }

        /// <summary>
        /// Returns true if key equals the code of any '|'-separated name in input. For example,
        /// CheckKeys(0x1B, "KEYCODE_ESC|JOYCODE_1_BUTTON1") is true, because the first name maps to
        /// VK_ESCAPE (0x1B). A null input throws at Contains.
        /// </summary>
        public bool CheckKeys(uint key, string input)
        {
            // Check each input
            if (input.Contains("|"))
            {
                // Dropping empty entries lets "A||B" or a trailing '|' work; an input of only '|'
                // leaves no names, so the method returns false.
                string[] keys = input.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < keys.Length; i++)
                {
                    // An unknown name resolves to 0, so it can match only a key of 0.
                    if (key == GetKey(keys[i]))
                        return true;
                }
            }
            else
                return key == GetKey(input);

            return false;
        }

        /// <summary>
        /// Looks up the name exactly as given, so case and spelling must match the stored names.
        /// </summary>
        public uint GetKey(string input)
        {
            uint key;

            if (InputHash.TryGetValue(input, out key))
                return key;

            // 0 stands for an unknown name; callers get no other sign that the lookup failed.
            return 0;
        }

        /// <summary>
        /// Searches only KeyCodeMap in order, so a generated joystick or MCE code returns null, and
        /// a shared code returns the earlier name: 0x0D gives KEYCODE_ENTER, not KEYCODE_ENTERPAD.
        /// </summary>
        public string GetKeyName(int KeyCode)
        {
            for (int i = 0; i < KeyCodeMap.Length; i++)
            {
                if (KeyCodeMap[i].KeyCode == KeyCode)
                    return KeyCodeMap[i].Name;
            }

            return null;
        }

        /// <summary>
        /// The null check makes repeated calls harmless, but after the first call GetKey and
        /// CheckKeys throw NullReferenceException on the null table; GetKeyName still works because
        /// it reads only KeyCodeMap.
        /// </summary>
        public void Dispose()
        {
            if (InputHash != null)
            {
                InputHash.Clear();
                InputHash = null;
            }
        }
    }
}
