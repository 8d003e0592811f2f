using System;
using System.Collections.Generic;
using SlimDX.DirectInput;

/// <summary>
/// The gamepads through DirectInput (MainForm's bha; Poll / h() each pass of the loop). i() finds the game
/// controllers with EnableJoystick; each poll a newly pressed button or direction gives its command word to
/// InputState2.bf when the loop has used up the last one, as the key decoder does. A joystick code is a button
/// number from 0, or 200 left, 201 right, 202 up, 203 down; custominput.ini's [JOYSTICK] lists ("n|n|n", read into
/// InputState2.ad with EnableCustomJoyInput) may also hold the setup wizard's names ([JOYCODE_1_BUTTON1] is 0,
/// [JOYCODE_1_XAXIS_LEFT_SWITCH] and [JOYCODE_1_HATSWITCHL] are 200). Without custom input the directions move,
/// button 0 is ENTER and button 1 BACK. While a shift1_Paging button is held the directions page, while a
/// Shift2_Volume button is held up and down are VOLUP and VOLDOWN.
/// </summary>
internal class JoystickInput
{
    /// <summary>The one set of pads the program polls (MainForm.bha).</summary>
    public static readonly JoystickInput Device = new JoystickInput();

    readonly DirectInput directInput = new DirectInput();
    readonly List<Joystick> sticks = new List<Joystick>();
    HashSet<int> held = new HashSet<int>();

    /// <summary>Finds and takes the game controllers; false when there is none.</summary>
    public bool i()
    {
        foreach (Joystick stick in sticks)
            stick.Dispose();
        sticks.Clear();
        foreach (DeviceInstance device in directInput.GetDevices(DeviceClass.GameController, DeviceEnumerationFlags.AllDevices))
        {
            Joystick stick = new Joystick(directInput, device.InstanceGuid);
            stick.Properties.SetRange(-1000, 1000);
            stick.Acquire();
            sticks.Add(stick);
        }
        held.Clear();
        return sticks.Count > 0;
    }

    /// <summary>The pads found.</summary>
    public int Count => sticks.Count;

    /// <summary>A pad's state now, null when there is no such pad.</summary>
    public JoystickState State(int pad)
    {
        if (pad < 0 || pad >= sticks.Count)
            return null;
        if (sticks[pad].Poll().IsFailure)
            sticks[pad].Acquire();
        return sticks[pad].GetCurrentState();
    }

    /// <summary>The codes held on every pad now (buttons, and the stick or hat as 200-203).</summary>
    static HashSet<int> Read(JoystickState state)
    {
        HashSet<int> codes = new HashSet<int>();
        bool[] buttons = state.GetButtons();
        for (int button = 0; button < buttons.Length; button++)
            if (buttons[button])
                codes.Add(button);
        int hat = state.GetPointOfViewControllers()[0];
        if (state.X < -500 || hat >= 22500 && hat <= 31500) codes.Add(200);
        if (state.X > 500 || hat >= 4500 && hat <= 13500) codes.Add(201);
        if (state.Y < -500 || hat >= 0 && (hat <= 4500 || hat >= 31500)) codes.Add(202);
        if (state.Y > 500 || hat >= 13500 && hat <= 22500) codes.Add(203);
        return codes;
    }

    /// <summary>The codes held on all pads now; moved tells whether a stick is off centre.</summary>
    HashSet<int> Current(out bool moved)
    {
        HashSet<int> codes = new HashSet<int>();
        moved = false;
        for (int pad = 0; pad < sticks.Count; pad++)
        {
            JoystickState state = State(pad);
            codes.UnionWith(Read(state));
            moved |= Math.Abs(state.X) > 500 || Math.Abs(state.Y) > 500;
        }
        return codes;
    }

    HashSet<int> Current() => Current(out bool moved);

    /// <summary>h() / Poll(): reads the pads, the word of a newly pressed code into InputState2.bf when it is free;
    /// none with EnableJoystick=2 (InputState2.aa), which only checks the pads for activity.</summary>
    public static void h()
    {
        if (!InputState2.z || InputState2.aa)
            return;
        HashSet<int> lastHeld = Device.held;
        Device.held = Device.Current();
        foreach (int code in Device.held)
        {
            string word = Device.Word(code);
            if (!lastHeld.Contains(code) && word != "" && string.IsNullOrEmpty(InputState2.bf))
                InputState2.bf = word;
        }
    }

    public static void Poll() => h();

    /// <summary>a(): a button held (ends attract mode).</summary>
    public bool a()
    {
        foreach (int code in Current())
            if (code < 200)
                return true;
        return false;
    }

    /// <summary>b(): every button of JOYSTICKEXIT (InputState2.cc) held: leave the running game.</summary>
    public bool b() => AllHeld(InputState2.cc);

    public static bool IsExitPressed() => Device.b();

    /// <summary>c(): the info command from the pad; custominput.ini names no button for it.</summary>
    public bool c() => false;

    public static bool IsInfoPressed() => Device.c();

    /// <summary>d(): every button of INGAMEJOYSTICKCOMBO (InputState2.cd) held.</summary>
    public bool d() => AllHeld(InputState2.cd);

    /// <summary>g(): any activity on a pad, a button or the stick.</summary>
    public bool g()
    {
        return Current(out bool moved).Count > 0 || moved;
    }

    bool AllHeld(string list)
    {
        if (sticks.Count == 0 || string.IsNullOrEmpty(list))
            return false;
        HashSet<int> now = Current();
        foreach (string part in list.Split('|'))
            if (!now.Contains(Code(part)))
                return false;
        return true;
    }

    /// <summary>A code of custominput.ini: a number, or the setup wizard's [JOYCODE_n_...] name; -1 for none.</summary>
    static int Code(string part)
    {
        string name = part.Trim().Trim('[', ']').ToUpperInvariant();
        int code;
        if (int.TryParse(name, out code))
            return code;
        string[] pieces = name.Split('_');
        if (pieces.Length < 3 || pieces[0] != "JOYCODE")
            return -1;
        if (pieces[2].StartsWith("BUTTON") && int.TryParse(pieces[2].Substring(6), out code))
            return code - 1;
        string direction = pieces[2].StartsWith("HATSWITCH") ? pieces[2].Substring(9) : pieces.Length > 3 ? pieces[3] : "";
        int index = direction == "" ? -1 : "LRUD".IndexOf(direction[0]);
        return index < 0 ? -1 : 200 + index;
    }

    static bool Listed(string list, int code)
    {
        if (string.IsNullOrEmpty(list))
            return false;
        foreach (string part in list.Split('|'))
            if (Code(part) == code)
                return true;
        return false;
    }

    bool HeldFrom(string list)
    {
        foreach (int code in held)
            if (Listed(list, code))
                return true;
        return false;
    }

    /// <summary>The command word of a code, "" for none.</summary>
    string Word(int code)
    {
        string word;
        if (InputState2.y)
        {
            InputState2.AdInfo map = InputState2.ad;
            if (Listed(map.bzh, code) || Listed(map.d, code))
                return "";
            string[] lists = { map.e, "UP", map.f, "DOWN", map.g, "LEFT", map.h, "RIGHT", map.a, "ENTER", map.b, "BACK", map.i, "NEXTTRACK", map.j, "PREVTRACK" };
            word = "";
            for (int i = 0; i < lists.Length; i += 2)
                if (Listed(lists[i], code))
                {
                    word = lists[i + 1];
                    break;
                }
            int direction = Array.IndexOf(new[] { "UP", "DOWN", "LEFT", "RIGHT" }, word);
            if (direction >= 0 && HeldFrom(map.bzh))
                return new[] { "PAGEUP", "PAGEDOWN", "ALPHAPAGEUP", "ALPHAPAGEDOWN" }[direction];
            if (direction >= 0 && direction < 2 && HeldFrom(map.d))
                return direction == 0 ? "VOLUP" : "VOLDOWN";
            return word;
        }
        string[] builtIn = { "ENTER", "BACK" };
        if (code < builtIn.Length)
            return builtIn[code];
        return code >= 200 && code <= 203 ? new[] { "LEFT", "RIGHT", "UP", "DOWN" }[code - 200] : "";
    }
}
