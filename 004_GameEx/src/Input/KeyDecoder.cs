using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The keys as the main loop reads them. The window's key presses (ProcessCmdKey), releases and mouse wheel come
/// here: each key goes into InputState's table of held keys (what InputState.ax polls), and each press that means
/// a command is queued as its command word. qe() (Poll) then hands the next word to InputState2.bf, once the
/// last one is used up (the loop clears bf after each pass, and a command put there this pass by another
/// source, such as the remote, is left alone), and the word of the key held down to InputState2.ch.
/// The words: the built-in keys below, and with EnableCustomInput the KEYBOARD keys of CONFIG\custominput.ini
/// (DirectInput scan codes, "n|n|n", read by c() into InputState2.ab; with EnableAdvCustomInput also
/// ADVKEYBOARD, into InputState2.ac), which come first. While a Shift1_Paging key is held UP/DOWN/LEFT/RIGHT
/// page (PAGEUP, PAGEDOWN, ALPHAPAGEUP, ALPHAPAGEDOWN); while a Shift2_Volume key is held UP/DOWN are VOLUP/VOLDOWN.
/// </summary>
internal static class KeyDecoder
{
    static readonly Queue<string> pressed = new Queue<string>();
    static int heldKey = -1;

    /// <summary>The built-in words by Win32 virtual-key code; letters and digits are themselves.</summary>
    static readonly Dictionary<Keys, string> builtIn = new Dictionary<Keys, string>
    {
        { Keys.Up, "UP" }, { Keys.Down, "DOWN" }, { Keys.Left, "LEFT" }, { Keys.Right, "RIGHT" },
        { Keys.PageUp, "PAGEUP" }, { Keys.PageDown, "PAGEDOWN" }, { Keys.Home, "HOME" }, { Keys.BrowserHome, "HOME" },
        { Keys.End, "END" }, { Keys.Enter, "ENTER" }, { Keys.Back, "BACK" }, { Keys.Escape, "BACK" },
        { Keys.BrowserBack, "BACK" }, { Keys.Delete, "DELETE" }, { Keys.Apps, "MENU" },
        { Keys.VolumeUp, "VOLUP" }, { Keys.VolumeDown, "VOLDOWN" }, { Keys.MediaPlayPause, "PLAY" },
        { Keys.Play, "PLAY" }, { Keys.Pause, "PAUSE" }, { Keys.MediaStop, "STOP" }
    };

    /// <summary>DirectInput scan codes (as custominput.ini holds them) by virtual-key code.</summary>
    static readonly Dictionary<Keys, int> scanCodes = BuildScanCodes();

    static Dictionary<Keys, int> BuildScanCodes()
    {
        Dictionary<Keys, int> codes = new Dictionary<Keys, int>();
        string[] rows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM" };
        int[] firstCodes = { 2, 16, 30, 44 };
        for (int row = 0; row < rows.Length; row++)
            for (int i = 0; i < rows[row].Length; i++)
                codes[(Keys)rows[row][i]] = firstCodes[row] + i;
        for (int i = 0; i < 12; i++)
            codes[Keys.F1 + i] = i < 10 ? 59 + i : 77 + i;
        object[] others =
        {
            Keys.Escape, 1, Keys.OemMinus, 12, Keys.Oemplus, 13, Keys.Back, 14, Keys.Tab, 15, Keys.OemOpenBrackets, 26,
            Keys.OemCloseBrackets, 27, Keys.Enter, 28, Keys.ControlKey, 29, Keys.LControlKey, 29, Keys.OemSemicolon, 39,
            Keys.OemQuotes, 40, Keys.Oemtilde, 41, Keys.ShiftKey, 42, Keys.LShiftKey, 42, Keys.OemBackslash, 43,
            Keys.Oemcomma, 51, Keys.OemPeriod, 52, Keys.OemQuestion, 53, Keys.RShiftKey, 54, Keys.Multiply, 55,
            Keys.Menu, 56, Keys.LMenu, 56, Keys.Space, 57, Keys.CapsLock, 58, Keys.NumLock, 69, Keys.Scroll, 70,
            Keys.NumPad7, 71, Keys.NumPad8, 72, Keys.NumPad9, 73, Keys.Subtract, 74, Keys.NumPad4, 75, Keys.NumPad5, 76,
            Keys.NumPad6, 77, Keys.Add, 78, Keys.NumPad1, 79, Keys.NumPad2, 80, Keys.NumPad3, 81, Keys.NumPad0, 82,
            Keys.Decimal, 83, Keys.RControlKey, 157, Keys.Divide, 181, Keys.RMenu, 184, Keys.Home, 199, Keys.Up, 200,
            Keys.PageUp, 201, Keys.Left, 203, Keys.Right, 205, Keys.End, 207, Keys.Down, 208, Keys.PageDown, 209,
            Keys.Insert, 210, Keys.Delete, 211, Keys.Apps, 221
        };
        for (int i = 0; i < others.Length; i += 2)
            codes[(Keys)others[i]] = (int)others[i + 1];
        return codes;
    }

    /// <summary>A key pressed in the window (each auto-repeat too).</summary>
    public static void KeyDown(Keys key)
    {
        InputState.SetKey((int)key & 255, true);
        string word = Word(key);
        if (word != "")
        {
            pressed.Enqueue(word);
            heldKey = (int)key;
        }
    }

    /// <summary>A key released in the window.</summary>
    public static void KeyUp(Keys key)
    {
        InputState.SetKey((int)key & 255, false);
        if ((int)key == heldKey)
            heldKey = -1;
    }

    /// <summary>The window's mouse wheel: a notch away from the user is MOUSEUP, towards the user MOUSEDOWN.</summary>
    public static void Wheel(int delta)
    {
        if (delta != 0)
            pressed.Enqueue(delta > 0 ? "MOUSEUP" : "MOUSEDOWN");
    }

    /// <summary>qe(): the next command word into InputState2.bf when it is free, the held key's word into ch.</summary>
    public static void Poll()
    {
        if (string.IsNullOrEmpty(InputState2.bf) && pressed.Count > 0)
            InputState2.bf = pressed.Dequeue();
        InputState2.ch = heldKey >= 0 && InputState.ax(heldKey & 255) != 0 ? Word((Keys)heldKey) : "";
    }

    /// <summary>wd(): a key list of custominput.ini, its scan codes (1-255) kept, "|" between them.</summary>
    public static string KeyList(string list)
    {
        List<string> codes = new List<string>();
        foreach (string part in (list ?? "").Split('|'))
        {
            int code;
            if (int.TryParse(part.Trim(), out code) && code > 0 && code < 256)
                codes.Add(code.ToString());
        }
        return string.Join("|", codes.ToArray());
    }

    /// <summary>The command word of a key, "" for none (a shift key of custom input means none by itself).</summary>
    public static string Word(Keys key)
    {
        int scanCode;
        if (InputState2.w && scanCodes.TryGetValue(key, out scanCode))
        {
            if (Listed(InputState2.ab.d, scanCode) || Listed(InputState2.ab.e, scanCode))
                return "";
            string word = CustomWord(scanCode);
            if (word != null)
            {
                if (HeldFrom(InputState2.ab.d))
                {
                    int direction = Array.IndexOf(new[] { "UP", "DOWN", "LEFT", "RIGHT" }, word);
                    if (direction >= 0)
                        return new[] { "PAGEUP", "PAGEDOWN", "ALPHAPAGEUP", "ALPHAPAGEDOWN" }[direction];
                }
                if (HeldFrom(InputState2.ab.e) && (word == "UP" || word == "DOWN"))
                    return word == "UP" ? "VOLUP" : "VOLDOWN";
                return word;
            }
        }
        string builtInWord;
        if (builtIn.TryGetValue(key, out builtInWord))
            return builtInWord;
        if (key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9)
            return ((char)key).ToString();
        if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            return ((char)('0' + (key - Keys.NumPad0))).ToString();
        return "";
    }

    static string CustomWord(int scanCode)
    {
        object[] lists =
        {
            InputState2.ab.f, "UP", InputState2.ab.g, "DOWN", InputState2.ab.h, "LEFT", InputState2.ab.i, "RIGHT",
            InputState2.ab.bzg, "ENTER", InputState2.ab.c, "BACK", InputState2.ab.a, "HOME"
        };
        object[] advanced =
        {
            InputState2.ac.bzf, "PAGEUP", InputState2.ac.b, "PAGEDOWN", InputState2.ac.c, "VOLUP", InputState2.ac.d, "VOLDOWN",
            InputState2.ac.e, "FORWARD", InputState2.ac.f, "REWIND", InputState2.ac.g, "STOP", InputState2.ac.h, "PLAY"
        };
        for (int i = 0; i < lists.Length; i += 2)
            if (Listed(lists[i], scanCode))
                return (string)lists[i + 1];
        if (InputState2.x)
            for (int i = 0; i < advanced.Length; i += 2)
                if (Listed(advanced[i], scanCode))
                    return (string)advanced[i + 1];
        return null;
    }

    static bool Listed(object list, int scanCode)
    {
        return Array.IndexOf(KeyList(Convert.ToString(list)).Split('|'), scanCode.ToString()) >= 0;
    }

    /// <summary>Whether a key of the list is held down now.</summary>
    static bool HeldFrom(object list)
    {
        foreach (KeyValuePair<Keys, int> code in scanCodes)
            if (InputState.ax((int)code.Key & 255) != 0 && Listed(list, code.Value))
                return true;
        return false;
    }
}
