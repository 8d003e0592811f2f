/*
 * Input-setting box and the key table it uses. The type string chooses what feeds Add. For "keys"
 * it is key presses mapped through KeyTable. For "joystick" it is a DirectInput reader that lives
 * only from OnEnter to OnLeave. For "remote" it is an MCE reader that sees window messages only
 * while the box has the focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SetupWizard
{
    /// <summary>
    /// The edit box of an input setting: while it has the focus, each key ("keys": DirectInput scan
    /// codes, as CustomInput.ini holds them), joystick move or button ("joystick": JOYCODE names)
    /// or remote button ("remote": MCE names) pressed is added to its value, '|' between them.
    /// Backspace or Delete empties it.
    /// </summary>
    public class InputCaptureBox : TextBox
    {
        string m_type;
        DirectInput m_directInput;
        MCERemote m_remote;

        public InputCaptureBox(string type)
        {
            m_type = type;
            // The box is read-only so typing can't edit it; only Add and the clear keys change the
            // text.
            ReadOnly = true;

            if (m_type == "remote")
            {
                m_remote = new MCERemote();
                m_remote.OnMCEButton += delegate(object sender, MCEButton button) { Add(m_remote.MCEButtonToName(button)); };
                // The remote reader needs the window handle, which exists only once the control
                // has been created.
                HandleCreated += delegate { m_remote.Initialize(Handle); };
            }
        }

        void Add(string code)
        {
            // Codes build up: pressing Q and then W in a "keys" box gives "16|17".
            Text = string.IsNullOrEmpty(Text) ? code : Text + "|" + code;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keeps the key's character from reaching the box.
            e.SuppressKeyPress = true;

            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                Text = string.Empty;
            }
            else if (m_type == "keys")
            {
                // Windows Forms names only the generic Control, Shift and Alt keys: they count as the left ones.
                Keys key = e.KeyCode == Keys.ControlKey ? Keys.LControlKey : e.KeyCode == Keys.ShiftKey ? Keys.LShiftKey : e.KeyCode == Keys.Menu ? Keys.LMenu : e.KeyCode;
                // A key missing from the table, such as the Windows key, adds nothing.
                KeyCodeNode node = KeyTable.Find((uint)key);

                if (node != null)
                {
                    Add(node.DIKey.ToString());
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Only the focused box passes messages to its remote reader, so each press lands in
            // one box.
            if (m_remote != null && Focused)
            {
                m_remote.WndProc(ref m);
            }

            base.WndProc(ref m);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (m_type == "joystick")
            {
                // A fresh reader is made on each entry and OnLeave disposes it, so only the
                // focused box reads the joystick.
                m_directInput = new DirectInput(this, false, false);
                m_directInput.JoyInput += delegate(object sender, JoyEventArgs joy)
                {
                    // Releases are ignored; only presses add a name.
                    if (joy.IsDown)
                    {
                        Add(joy.Name);
                    }
                };
                m_directInput.ResourceLoad();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            if (m_directInput != null)
            {
                m_directInput.Dispose();
                m_directInput = null;
            }

            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the joystick reader if the box is disposed while it still has the focus.
            OnLeave(EventArgs.Empty);
            base.Dispose(disposing);
        }
    }

    /// <summary>The keyboard: each key's name, virtual-key code, DirectInput scan code and character.</summary>
    public class KeyTable
    {
        /// <summary>
        /// Built once, when KeyTable is first used.
        /// </summary>
        public static readonly List<KeyCodeNode> Keys = Build();

        public static KeyCodeNode Find(uint vkKey)
        {
            // A linear search that returns the first node with that virtual-key code, or null.
            return Keys.Find(node => node.VKKey == vkKey);
        }

        static void AddRow(List<KeyCodeNode> keys, string characters, uint firstScanCode)
        {
            for (int i = 0; i < characters.Length; i++)
            {
                // For letters and digits, the character itself is the virtual-key code, which
                // matches Windows' codes for uppercase letters and digits. Scan codes count up
                // from the first, so in "QWERTYUIOP" from 16, Q is 16 and P is 25.
                keys.Add(new KeyCodeNode("KEYCODE_" + characters[i], characters[i], firstScanCode + (uint)i, characters[i]));
            }
        }

        static List<KeyCodeNode> Build()
        {
            List<KeyCodeNode> keys = new List<KeyCodeNode>();
            AddRow(keys, "1234567890", 2);
            AddRow(keys, "QWERTYUIOP", 16);
            AddRow(keys, "ASDFGHJKL", 30);
            AddRow(keys, "ZXCVBNM", 44);

            for (uint i = 0; i < 12; i++)
            {
                // F1 to F10 get scan codes 59 to 68, while F11 and F12 jump to 87 and 88 (77 + 10
                // and 77 + 11); their virtual-key codes run up from 0x70.
                keys.Add(new KeyCodeNode("KEYCODE_F" + (i + 1), 0x70 + i, i < 10 ? 59 + i : 77 + i, 0));
            }

            // name, virtual-key code, scan code, character
            object[] others =
            {
                "ESC", 0x1B, 1, 27, "MINUS", 0xBD, 12, '-', "EQUALS", 0xBB, 13, '=', "BACKSPACE", 0x08, 14, 8,
                "TAB", 0x09, 15, 9, "OPENBRACE", 0xDB, 26, '[', "CLOSEBRACE", 0xDD, 27, ']', "ENTER", 0x0D, 28, 13,
                "LCONTROL", 0xA2, 29, 0, "COLON", 0xBA, 39, ';', "QUOTE", 0xDE, 40, '\'', "TILDE", 0xC0, 41, '`',
                "LSHIFT", 0xA0, 42, 0, "BACKSLASH", 0xDC, 43, '\\', "COMMA", 0xBC, 51, ',', "STOP", 0xBE, 52, '.',
                "SLASH", 0xBF, 53, '/', "RSHIFT", 0xA1, 54, 0, "ASTERISK", 0x6A, 55, '*', "LALT", 0xA4, 56, 0,
                "SPACE", 0x20, 57, ' ', "CAPSLOCK", 0x14, 58, 0, "NUMLOCK", 0x90, 69, 0, "SCRLOCK", 0x91, 70, 0,
                "7_PAD", 0x67, 71, '7', "8_PAD", 0x68, 72, '8', "9_PAD", 0x69, 73, '9', "MINUS_PAD", 0x6D, 74, '-',
                "4_PAD", 0x64, 75, '4', "5_PAD", 0x65, 76, '5', "6_PAD", 0x66, 77, '6', "PLUS_PAD", 0x6B, 78, '+',
                "1_PAD", 0x61, 79, '1', "2_PAD", 0x62, 80, '2', "3_PAD", 0x63, 81, '3', "0_PAD", 0x60, 82, '0',
                "DEL_PAD", 0x6E, 83, '.', "RCONTROL", 0xA3, 157, 0, "SLASH_PAD", 0x6F, 181, '/', "RALT", 0xA5, 184, 0,
                "HOME", 0x24, 199, 0, "UP", 0x26, 200, 0, "PGUP", 0x21, 201, 0, "LEFT", 0x25, 203, 0,
                "RIGHT", 0x27, 205, 0, "END", 0x23, 207, 0, "DOWN", 0x28, 208, 0, "PGDN", 0x22, 209, 0,
                "INSERT", 0x2D, 210, 0, "DEL", 0x2E, 211, 0
            };

            // Each key takes four entries, so the array's length must stay a multiple of four.
            for (int i = 0; i < others.Length; i += 4)
            {
                // The numbers are boxed ints, so they unbox to int before becoming uint. The
                // character column holds either a char or an int (0 where the key has none), and
                // either way it reaches the node as a number.
                keys.Add(new KeyCodeNode("KEYCODE_" + others[i], (uint)(int)others[i + 1], (uint)(int)others[i + 2], others[i + 3] is char ? (char)others[i + 3] : (uint)(int)others[i + 3]));
            }

            return keys;
        }
    }
}
