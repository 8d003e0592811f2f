/*
 * Wraps SlimDX DirectInput to turn game-controller state into JoyInput events, and adds a keyboard
 * scan that raises KeyDown and optional constant-force effects. ResourceLoad enumerates and
 * acquires every game controller and gives each one a JoyNode of per-direction timers. It then
 * starts a 33 ms timer whose ticks run on the owning control's thread and call PollJoystick.
 * PollJoystick checks each axis, the first hat and every button against thresholds. It uses the
 * JoyNode counters, measured in milliseconds against delay and speed values taken from the Windows
 * keyboard repeat settings, to emit press, auto-repeat and release events. ResourceUnload, also
 * reached through Dispose, stops the timer before it releases effects and devices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

using SlimDX.DirectInput;
using SlimDX;

namespace SetupWizard
{
    /// <summary>
    /// Wrapper around the SlimDX DirectInput library
    /// Controls all input related to the keyboard and joystick
    /// </summary>
    public class DirectInput : IDisposable
    {
        #region consts
        /// <summary>
        /// Length of m_forcesDictionary, so any joyId passed to SendForce or SetForceFeedback must
        /// be below 8, even when more controllers are enumerated.
        /// </summary>
        private const int MAX_JOYSTICKS = 8;
        /// <summary>
        /// PollKeyboard casts every integer from 0 to 255 to a Key, so it scans the whole key-code
        /// range.
        /// </summary>
        private const int MAX_KEYS = 256;
        /// <summary>
        /// Each JoyNode gets this many button counters, so the button loop in PollJoystick relies
        /// on the device's reported button array being no longer than 128.
        /// </summary>
        private const int MAX_BUTTONS = 128;

        /// <summary>
        /// ResourceLoad sets the controllers' axes to this range, so with integer division AXIS_MIN
        /// / 2 is -16384 and AXIS_MAX / 2 is 16383, the press thresholds used in PollJoystick.
        /// </summary>
        private const int AXIS_MIN = -32768;
        private const int AXIS_NONE = 0;
        /// <summary>
        /// Upper bound of the band treated as released: an axis value from -16384 to 16384 counts
        /// as centred.
        /// </summary>
        private const int AXIS_ERROR = 16384;
        private const int AXIS_MAX = 32767;

        /// <summary>
        /// Hat values are hundredths of a degree clockwise from up, and -1 means centred; diagonals
        /// such as 4500 match none of the four directions below.
        /// </summary>
        private const int POV_NONE = -1;
        private const int POV_UP = 0;
        private const int POV_RIGHT = 9000;
        private const int POV_DOWN = 18000;
        private const int POV_LEFT = 27000;

        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        // Directions
        private bool m_joyRepeat = false;
        private bool m_buttonRepeat = false;

        /// <summary>
        /// One JoyNode per enumerated controller, indexed in parallel with m_joyDevice.
        /// </summary>
        private JoyNode[] m_joyArray = null;

        public delegate void DIKeyDownHandler(object sender, Key key);
        public delegate void DIJoyButtonDownHandler(object sender, JoyEventArgs e);

        /// <summary>
        /// Raised by PollKeyboard for the first pressed key it finds.
        /// </summary>
        public event DIKeyDownHandler KeyDown;
        /// <summary>
        /// Raised from PollJoystick, on the control's thread, for every press, repeat and release.
        /// </summary>
        public event DIJoyButtonDownHandler JoyInput;

        private enum Type { BUTTON, AXIS, HAT };
        private const int JOY_AXIS_THRESHOLD = 655;

        /// <summary>
        /// Serves both as the window for the devices' cooperative level and as the timer's
        /// synchronizing object.
        /// </summary>
        private Control m_control;

        private SlimDX.DirectInput.DirectInput m_directInput;
        private Keyboard m_keyDevice;
        private SlimDX.DirectInput.Joystick[] m_joyDevice;

        /// <summary>
        /// Number of m_joyDevice slots filled by ResourceLoad; every device loop stops here.
        /// </summary>
        private int m_joyCount;

        /// <summary>
        /// Created in ResourceLoad and nulled in ResourceUnload; OnTimerElapsed treats null as
        /// unloaded.
        /// </summary>
        private System.Timers.Timer m_timer;

        /// <summary>
        /// Both values are milliseconds, read once from the system keyboard settings when the
        /// object is built. A JoyNode counter equal to -m_joyRepeatDelay means that input is idle.
        /// </summary>
        private int m_joyRepeatDelay = GetKeyboardDelay();
        private int m_joyRepeatSpeed = GetKeyboardSpeed();

        public enum ForceType { VeryBriefJolt, BriefJolt, LowRumble, HardRumble }

        /// <summary>
        /// One effect table per joystick slot; a slot stays null until SetForceFeedback fills it,
        /// and SendForce ignores null slots.
        /// </summary>
        private Dictionary<ForceType, SlimDX.DirectInput.Effect>[] m_forcesDictionary = new Dictionary<ForceType, SlimDX.DirectInput.Effect>[MAX_JOYSTICKS];

        #endregion

        #region construct/destruct
        /// <summary>
        /// Only stores its arguments; no device or timer exists until ResourceLoad runs.
        /// </summary>
        public DirectInput(Control control, bool joyRepeat, bool buttonRepeat)
        {
            m_control = control;
            m_joyRepeat = joyRepeat;
            m_buttonRepeat = buttonRepeat;
        }

        /// <summary>
        /// Dispose(false) skips ResourceUnload, so the finalizer only marks the object disposed;
        /// devices and the timer are released only by an explicit Dispose or ResourceUnload.
        /// </summary>
        ~DirectInput()
        {
            Dispose(false);
        }

        /// <summary>
        /// Must run before any polling. It creates new arrays and a new timer on every call, so
        /// call ResourceUnload before running it again.
        /// </summary>
        public void ResourceLoad()
        {
            // Create DirectInput
            m_directInput = new SlimDX.DirectInput.DirectInput();

            // Find joysticks
            IList<DeviceInstance> devices = m_directInput.GetDevices(DeviceClass.GameController, DeviceEnumerationFlags.AllDevices);
            // Counts devices as they are connected, so it always indexes the next free slot in
            // m_joyDevice.
            m_joyCount = 0;

            // Allocate joystick arrays
            m_joyArray = new JoyNode[devices.Count];
            m_joyDevice = new SlimDX.DirectInput.Joystick[devices.Count];

            // Setup joystick arrays
            for (int i = 0; i < m_joyArray.Length; i++)
            {
                // Counters start at the idle value, so no input counts as held and no release
                // fires on the first tick.
                m_joyArray[i] = new JoyNode(MAX_BUTTONS, -m_joyRepeatDelay);
            }

            // Iterate through and connect to each
            foreach (DeviceInstance device in devices)
            {
                // Connect to the joystick
                m_joyDevice[m_joyCount] = new SlimDX.DirectInput.Joystick(m_directInput, device.InstanceGuid);
                // Nonexclusive and Background let the controller be read while other programs also
                // use it and while the control's window lacks focus.
                m_joyDevice[m_joyCount].SetCooperativeLevel(m_control, CooperativeLevel.Nonexclusive | CooperativeLevel.Background);
                // Absolute mode makes X, Y, Z and RotationZ report positions rather than movement
                // deltas, which the threshold tests in PollJoystick depend on.
                m_joyDevice[m_joyCount].Properties.AxisMode = DeviceAxisMode.Absolute;

                // Set the axis
                SetAxisRange(m_joyDevice[m_joyCount], AXIS_MIN, AXIS_MAX);
                // The device must be acquired before Poll and GetCurrentState can read it; the
                // first Poll readies the initial state.
                m_joyDevice[m_joyCount].Acquire();
                m_joyDevice[m_joyCount].Poll();
                m_joyCount++;
            }

            // OnTimerElapsed passes this interval to PollJoystick as seconds, and PollJoystick
            // converts it back to whole milliseconds for the repeat counters.
            m_timer = new System.Timers.Timer(33);
            m_timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerElapsed);
            // With a SynchronizingObject set, the Elapsed handler is marshalled onto the control's
            // thread, so JoyInput handlers can work with the UI directly.
            m_timer.SynchronizingObject = m_control;
            m_timer.Start();
        }

        /// <summary>
        /// Each resource is null-checked and then nulled after release, so a second call, or a call
        /// before ResourceLoad, finds nothing to release. The timer stops first so that no tick
        /// polls a device while it is being disposed.
        /// </summary>
        public void ResourceUnload()
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;

            }
            // Effects are disposed before the devices they were created on.
            DisposeForces();

            // Dispose joystick devices
            for (int i = 0; i < m_joyCount; i++)
            {
                // A slot released by an earlier call is null and is skipped; each live device is
                // unacquired before it is disposed.
                if (m_joyDevice[i] != null)
                {
                    m_joyDevice[i].Unacquire();
                    m_joyDevice[i].Dispose();
                    m_joyDevice[i] = null;
                }
            }

            // Dispose keyboard device
            if (m_keyDevice != null)
            {
                m_keyDevice.Unacquire();
                m_keyDevice.Dispose();
                m_keyDevice = null;
            }

            // Dispose
            if (m_directInput != null)
            {
                m_directInput.Dispose();
                m_directInput = null;
            }
        }

        #endregion

        #region Polling
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A tick queued before ResourceUnload stopped the timer can still arrive; this check
            // keeps it from polling released devices.
            if (m_timer == null)
                return;
            // Passes the configured interval, not the measured time since the last tick, so a late
            // tick still advances the counters by one interval.
            PollJoystick((float)m_timer.Interval / 1000f);
        }

        /// <summary>
        /// Polls the keyboard
        /// </summary>
        /// <returns></returns>
        public void PollKeyboard()
        {
            // If the device or direct input isn't setup yet, we can't poll anything!
            if (m_keyDevice == null)
                return;

            // Reports only the lowest-coded pressed key, once per call, with no repeat or release
            // tracking. Any exception while reading the state is swallowed, and the call then
            // reports nothing.
            try
            {
                // Get the cached keyboard state (for speed's sake)
                KeyboardState keyboardState = m_keyDevice.GetCurrentState();

                // Poll each key until one comes back as TRUE
                for (int i = 0; i < MAX_KEYS; i++)
                {
                    // Get the key
                    Key key = (Key)i;

                    if (keyboardState.IsPressed(key))
                    {
                        // If the key is down, return it!
                        if (KeyDown != null)
                            KeyDown(this, key);
                        return;
                    }
                }
                return;
            }
            catch
            {
                return;
            }

        }

        /// <summary>
        /// Polls the joystick
        /// </summary>
        /// <returns></returns>
        public void PollJoystick(float elapsedTime)
        {
            // With no subscriber nothing is polled, so the JoyNode counters stay frozen until a
            // handler is attached.
            if (JoyInput == null)
                return;
            // Converts seconds to whole milliseconds (the cast truncates) with a floor of 1, so
            // the counters always advance by at least 1 per tick.
            int iElapsedTime = (int) Math.Max(elapsedTime * 1000, 1);
            try
            {
                // Poll each controller for input
                for (byte i = 0; i < m_joyCount; i++)
                {
                    // Slots nulled by ResourceUnload are skipped.
                    if (m_joyDevice[i] != null)
                    {
                        // Poll each input
                        JoystickState current = null;
                        // Declared outside the try so the threshold code below can use the state
                        // read inside it.
                        bool[] buttons = null;
                        JoyNode joyNode = m_joyArray[i];
                        try
                        {
                            // A failed Poll skips this controller for this tick and leaves its
                            // counters unchanged.
                            if (m_joyDevice[i].Poll().IsFailure)
                                continue;
                            current = m_joyDevice[i].GetCurrentState();
                            buttons = current.GetButtons();
                        }
                        catch
                        {
                            // Try to re-aquire the device
                            m_joyDevice[i].Unacquire();
                            // An exception while reading the state triggers an unacquire and
                            // acquire cycle, and this controller is skipped until the next tick.
                            // If Acquire itself throws, the outer catch ends the whole poll for
                            // this tick.
                            m_joyDevice[i].Acquire();
                            continue;
                        }

                        // Send non-repeating events
                        if (current.X >= AXIS_MIN / 2 && current.X <= AXIS_ERROR && joyNode.XAxis_Left > -m_joyRepeatDelay)
                        {
                            // Releases: when an axis is back in the centred band and a direction's
                            // counter has moved off idle, one event with isDown false fires and
                            // the counter returns to idle. Each direction is tested on its own, so
                            // only a direction that was held reports a release.
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.XAxis, JoyDirection.Left, current.X, false, current, buttons));
                            joyNode.XAxis_Left = -m_joyRepeatDelay;
                        }
                        if (current.X >= AXIS_MIN / 2 && current.X <= AXIS_ERROR && joyNode.XAxis_Right > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.XAxis, JoyDirection.Right, current.X, false, current, buttons));
                            joyNode.XAxis_Right = -m_joyRepeatDelay;
                        }
                        if (current.Y >= AXIS_MIN / 2 && current.Y <= AXIS_ERROR && joyNode.YAxis_Up > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.YAxis, JoyDirection.Up, current.Y, false, current, buttons));
                            joyNode.YAxis_Up = -m_joyRepeatDelay;
                        }
                        if (current.Y >= AXIS_MIN / 2 && current.Y <= AXIS_ERROR && joyNode.YAxis_Down > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.YAxis, JoyDirection.Down, current.Y, false, current, buttons));
                            joyNode.YAxis_Down = -m_joyRepeatDelay;
                        }
                        if (current.Z >= AXIS_MIN / 2 && current.Z <= AXIS_ERROR && joyNode.ZAxis_Neg > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.ZAxis, JoyDirection.Negative, current.Z, false, current, buttons));
                            joyNode.ZAxis_Neg = -m_joyRepeatDelay;
                        }
                        if (current.Z >= AXIS_MIN / 2 && current.Z <= AXIS_ERROR && joyNode.ZAxis_Pos > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.ZAxis, JoyDirection.Positive, current.Z, false, current, buttons));
                            joyNode.ZAxis_Pos = -m_joyRepeatDelay;
                        }
                        if (current.RotationZ >= AXIS_MIN / 2 && current.RotationZ <= AXIS_ERROR && joyNode.RZAxis_Neg > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.RZAxis, JoyDirection.Negative, current.RotationZ, false, current, buttons));
                            joyNode.RZAxis_Neg = -m_joyRepeatDelay;
                        }
                        if (current.RotationZ >= AXIS_MIN / 2 && current.RotationZ <= AXIS_ERROR && joyNode.RZAxis_Pos > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.RZAxis, JoyDirection.Positive, current.RotationZ, false, current, buttons));
                            joyNode.RZAxis_Pos = -m_joyRepeatDelay;
                        }

                        // Press and repeat: past half range in a direction, an idle counter fires
                        // at once with isDown true and moves to -delay + elapsed. After that the
                        // counter grows by the elapsed time each tick, and once it reaches
                        // m_joyRepeatSpeed it fires again and resets to 0.
                        if (current.X <= AXIS_MIN / 2)
                        {
                            if (joyNode.XAxis_Left == -m_joyRepeatDelay || joyNode.XAxis_Left >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.XAxis, JoyDirection.Left, current.X, true, current, buttons));
                                // Example with delay 500, speed 33 and 33 ms ticks: the press
                                // fires and sets -467. The counter climbs by 33 per tick and
                                // reaches 61 after sixteen ticks, so the first repeat fires on the
                                // seventeenth tick, about 560 ms after the press; from 0 it
                                // reaches 33 one tick later, so repeats come every second tick.
                                joyNode.XAxis_Left = (joyNode.XAxis_Left == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.XAxis_Left += iElapsedTime;
                        }
                        if (current.X >= AXIS_MAX / 2)
                        {
                            if (joyNode.XAxis_Right == -m_joyRepeatDelay || joyNode.XAxis_Right >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.XAxis, JoyDirection.Right, current.X, true, current, buttons));
                                joyNode.XAxis_Right = (joyNode.XAxis_Right == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.XAxis_Right += iElapsedTime;
                        }
                        if (current.Y <= AXIS_MIN / 2)
                        {
                            if (joyNode.YAxis_Up == -m_joyRepeatDelay || joyNode.YAxis_Up >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.YAxis, JoyDirection.Up, current.Y, true, current, buttons));
                                joyNode.YAxis_Up = (joyNode.YAxis_Up == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.YAxis_Up += iElapsedTime;
                        }
                        if (current.Y >= AXIS_MAX / 2)
                        {
                            if (joyNode.YAxis_Down == -m_joyRepeatDelay || joyNode.YAxis_Down >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.YAxis, JoyDirection.Down, current.Y, true, current, buttons));
                                joyNode.YAxis_Down = (joyNode.YAxis_Down == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.YAxis_Down += iElapsedTime;
                        }
                        if (current.Z <= AXIS_MIN / 2)
                        {
                            if (joyNode.ZAxis_Neg == -m_joyRepeatDelay || joyNode.ZAxis_Neg >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.ZAxis, JoyDirection.Negative, current.Z, true, current, buttons));
                                joyNode.ZAxis_Neg = (joyNode.ZAxis_Neg == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.ZAxis_Neg += iElapsedTime;
                        }
                        if (current.Z >= AXIS_MAX / 2)
                        {
                            if (joyNode.ZAxis_Pos == -m_joyRepeatDelay || joyNode.ZAxis_Pos >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.ZAxis, JoyDirection.Positive, current.Z, true, current, buttons));
                                joyNode.ZAxis_Pos = (joyNode.ZAxis_Pos == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.ZAxis_Pos += iElapsedTime;
                        }
                        if (current.RotationZ <= AXIS_MIN / 2)
                        {
                            if (joyNode.RZAxis_Neg == -m_joyRepeatDelay || joyNode.RZAxis_Neg >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.RZAxis, JoyDirection.Negative, current.RotationZ, true, current, buttons));
                                joyNode.RZAxis_Neg = (joyNode.RZAxis_Neg == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.RZAxis_Neg += iElapsedTime;
                        }
                        if (current.RotationZ >= AXIS_MAX / 2)
                        {
                            if (joyNode.RZAxis_Pos == -m_joyRepeatDelay || joyNode.RZAxis_Pos >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.RZAxis, JoyDirection.Positive, current.RotationZ, true, current, buttons));
                                joyNode.RZAxis_Pos = (joyNode.RZAxis_Pos == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.RZAxis_Pos += iElapsedTime;
                        }

                        // Only the first hat is read.
                        int pov = current.GetPointOfViewControllers()[0];
                        // Hat releases fire only when the hat is centred. Moving straight from one
                        // direction to another, or through a diagonal, leaves the first
                        // direction's counter held until the hat returns to centre.
                        if (pov == POV_NONE && joyNode.POV_Up > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Up, 0, false, current, buttons));
                            joyNode.POV_Up = -m_joyRepeatDelay;
                        }
                        if (pov == POV_NONE && joyNode.POV_Right > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Right, POV_RIGHT, false, current, buttons));
                            joyNode.POV_Right = -m_joyRepeatDelay;
                        }
                        if (pov == POV_NONE && joyNode.POV_Down > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Down, POV_DOWN, false, current, buttons));
                            joyNode.POV_Down = -m_joyRepeatDelay;
                        }
                        if (pov == POV_NONE && joyNode.POV_Left > -m_joyRepeatDelay)
                        {
                            JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Left, POV_LEFT, false, current, buttons));
                            joyNode.POV_Left = -m_joyRepeatDelay;
                        }

                        // Same press-and-repeat counting as the axes; JoyValue carries the
                        // direction's angle constant, 0 for up.
                        if (pov == POV_UP)
                        {
                            if (joyNode.POV_Up == -m_joyRepeatDelay || joyNode.POV_Up >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Up, 0, true, current, buttons));
                                joyNode.POV_Up = (joyNode.POV_Up == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.POV_Up += iElapsedTime;
                        }
                        if (pov == POV_RIGHT)
                        {
                            if (joyNode.POV_Right == -m_joyRepeatDelay || joyNode.POV_Right >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Right, POV_RIGHT, true, current, buttons));
                                joyNode.POV_Right = (joyNode.POV_Right == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.POV_Right += iElapsedTime;
                        }
                        if (pov == POV_DOWN)
                        {
                            if (joyNode.POV_Down == -m_joyRepeatDelay || joyNode.POV_Down >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Down, POV_DOWN, true, current, buttons));
                                joyNode.POV_Down = (joyNode.POV_Down == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.POV_Down += iElapsedTime;
                        }
                        if (pov == POV_LEFT)
                        {
                            if (joyNode.POV_Left == -m_joyRepeatDelay || joyNode.POV_Left >= m_joyRepeatSpeed)
                            {
                                JoyInput(this, new JoyEventArgs(i, -1, JoyType.Hatswitch, JoyDirection.Left, POV_LEFT, true, current, buttons));
                                joyNode.POV_Left = (joyNode.POV_Left == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                            }
                            else
                                joyNode.POV_Left += iElapsedTime;
                        }

                        // Buttons follow the same idle, press, repeat and release cycle as the
                        // axes, with j passed as ButtonIndex and JoyValue 1 when down and 0 when
                        // up.
                        for (int j = 0; j < buttons.Length; j++)
                        {
                            // A button that is up and whose counter is off idle fires one release
                            // event, with JoyValue 0.
                            if (!buttons[j] && joyNode.Buttons[j] > -m_joyRepeatDelay)
                            {
                                JoyInput(this, new JoyEventArgs(i, (int)j, JoyType.Button, JoyDirection.None, buttons[j] ? 1 : 0, false, current, buttons));
                                joyNode.Buttons[j] = -m_joyRepeatDelay;
                            }
                            if (buttons[j])
                            {
                                if (joyNode.Buttons[j] == -m_joyRepeatDelay || joyNode.Buttons[j] >= m_joyRepeatSpeed)
                                {
                                    JoyInput(this, new JoyEventArgs(i, (int)j, JoyType.Button, JoyDirection.None, buttons[j] ? 1 : 0, true, current, buttons));
                                    joyNode.Buttons[j] = (joyNode.Buttons[j] == -m_joyRepeatDelay) ? -m_joyRepeatDelay + iElapsedTime : 0;
                                }
                                else
                                    joyNode.Buttons[j] += iElapsedTime;
                            }
                        }
                    }
                }

                return;

            }
            catch
            {
                // An exception thrown anywhere, including inside a JoyInput handler, ends this
                // tick's poll, so later controllers are not read until the next tick.
                return;
            }
        }
        #endregion

        #region Utility

        /// <summary>
        /// Sets the range of the joystick axis to a certain range
        /// </summary>
        /// <param name="joyDevice">The joystick to change</param>
        /// <param name="lowerRange">The lower range you want to set</param>
        /// <param name="upperRange">The upper range you want to set</param>
        private void SetAxisRange(SlimDX.DirectInput.Joystick joyDevice, int lowerRange, int upperRange)
        {
            // For each device object whose type includes an axis flag, the range is set through
            // the device's Properties; PollJoystick's thresholds assume the AXIS_MIN to AXIS_MAX
            // range passed by ResourceLoad.
            foreach (DeviceObjectInstance objInst in joyDevice.GetObjects())
            {
                if ((objInst.ObjectType & (ObjectDeviceType.Axis | ObjectDeviceType.AbsoluteAxis)) > 0)
                    joyDevice.Properties.SetRange(lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Builds the four ForceType effects for one controller. It first disposes every
        /// controller's effects through DisposeForces, then takes the offsets of up to two position
        /// objects as the effect axes; if none is found, no table is created. Exceptions while
        /// creating effects are swallowed, leaving whatever entries were added before the failure.
        /// </summary>
        private void SetForceFeedback(int joyId, Device joyDevice)
        {
            DisposeForces();

            int[] axis = null;

            foreach (DeviceObjectInstance deviceObjectInstance in joyDevice.GetObjects())
            {
                if ((deviceObjectInstance.Aspect & ObjectAspect.Position) == ObjectAspect.Position)
                {
                    // The offset array grows by one per match: the first match gives length 1, the
                    // second gives length 2 and ends the scan.
                    if (axis != null)
                    {
                        int[] tmpAxis = new int[axis.Length + 1];
                        axis.CopyTo(tmpAxis, 0);
                        axis = tmpAxis;
                    }
                    else
                        axis = new int[1];

                    axis[(axis.Length - 1)] = deviceObjectInstance.Offset;

                    if (axis.Length == 2)
                        break;
                }
            }

            try
            {
                if (axis != null)
                {
                    m_forcesDictionary[joyId] = new Dictionary<ForceType, SlimDX.DirectInput.Effect>();

                    // Magnitudes are on DirectInput's 0 to 10000 scale and durations are in
                    // microseconds, so the four effects last 0.15 s, 0.25 s, 0.9 s and 2 s.
                    m_forcesDictionary[joyId].Add(ForceType.VeryBriefJolt, InitializeForce(joyDevice, EffectType.ConstantForce, axis, 6000, EffectFlags.Spherical | EffectFlags.ObjectOffsets, 150000));
                    m_forcesDictionary[joyId].Add(ForceType.BriefJolt, InitializeForce(joyDevice, EffectType.ConstantForce, axis, 10000, EffectFlags.Spherical | EffectFlags.ObjectOffsets, 250000));
                    m_forcesDictionary[joyId].Add(ForceType.LowRumble, InitializeForce(joyDevice, EffectType.ConstantForce, axis, 2000, EffectFlags.Cartesian | EffectFlags.ObjectOffsets, 900000));
                    m_forcesDictionary[joyId].Add(ForceType.HardRumble, InitializeForce(joyDevice, EffectType.ConstantForce, axis, 10000, EffectFlags.Spherical | EffectFlags.ObjectOffsets, 2000000));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// SystemInformation.KeyboardDelay runs from 0 to 3, and out-of-range values fall back to
        /// 0. The result is 250 to 1000 ms; for example, 1 gives 500.
        /// </summary>
        private static int GetKeyboardDelay()
        {
            int delay = SystemInformation.KeyboardDelay;
            if (delay < 0 || delay > 3)
                delay = 0;
            return (delay + 1) * 250;
        }

        /// <summary>
        /// SystemInformation.KeyboardSpeed runs from 0 (slowest) to 31 (fastest), and out-of-range
        /// values fall back to 31. The formula maps 31 to 33 ms and 0 to 400 ms; for example, 15
        /// gives 16 * 367 / 31 = 189 with integer division, plus 33, so 222 ms.
        /// </summary>
        private static int GetKeyboardSpeed()
        {
            int speed = SystemInformation.KeyboardSpeed;
            if (speed < 0 || speed > 31)
                speed = 31;
            return ((31 - speed) * 367 / 31) + 33;
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Makes sure ResourceUnload runs at most once through Dispose.
        /// </summary>
        bool m_disposed = false;

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true only when called from Dispose(); from the finalizer the device objects
        /// are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
                return;
            if (disposing)
            {
                ResourceUnload();
            }
            m_disposed = true;
        }

        /// <summary>
        /// Disposes every effect in each non-null table and empties the table, so SendForce
        /// afterwards finds no entry for any type.
        /// </summary>
        public void DisposeForces()
        {
            for (int i = 0; i < m_forcesDictionary.Length; i++)
            {
                Dictionary<ForceType, Effect> forceFeedback = m_forcesDictionary[i];
                if (forceFeedback != null)
                {
                    foreach (Effect effect in forceFeedback.Values)
                    {
                        effect.Dispose();
                    }

                    forceFeedback.Clear();
                    forceFeedback = null;
                }
            }
        }

        #endregion

        #region Effects
        /// <summary>
        /// Send out a certain force feedback effect (usually a bit of rumble!)
        /// </summary>
        /// <param name="type">The effect type</param>
        public void SendForce(ForceType type, int joyId)
        {
            // joyId must be below MAX_JOYSTICKS. If the slot has no table, or the table lacks the
            // type, the call does nothing.
            Dictionary<ForceType, Effect> forceFeedback = m_forcesDictionary[joyId];

            if (forceFeedback == null)
                return;

            if (!m_forcesDictionary[joyId].ContainsKey(type))
                return;

            // Start(1) plays the effect one time.
            m_forcesDictionary[joyId][type].Start(1);
        }

        /// <summary>
        /// Initialize a force feedback effect with certain settings
        /// </summary>
        /// <param name="joyDevice">The device to attach the effect to</param>
        /// <param name="type">The type of effect</param>
        /// <param name="axis">The axis modified by the effect</param>
        /// <param name="magnitude">The magnitude of the effect</param>
        /// <param name="flags">Any effect flags</param>
        /// <param name="duration">The duration of the effect (in microseconds)</param>
        /// <returns></returns>
        public Effect InitializeForce(Device joyDevice, EffectType type, int[] axis, int magnitude, EffectFlags flags, int duration)
        {
            // Stays null when the device lists no effect of the requested type; if several match,
            // the effect built for the last match is returned.
            Effect effect = null;

            foreach (EffectInfo effectInfo in joyDevice.GetEffects(EffectType.All))
            {
                if (effectInfo.Type == type)
                {
                    ConstantForce constantForce = new ConstantForce();
                    constantForce.Magnitude = magnitude;
                    constantForce.AsConditionSet();

                    EffectParameters effectParams = new EffectParameters();
                    // Gives one zero direction entry per axis.
                    effectParams.SetAxes(axis, new int[axis.Length]);
                    effectParams.Duration = duration;
                    // 10000 is full gain on DirectInput's scale.
                    effectParams.Gain = 10000;
                    effectParams.Parameters = constantForce;
                    effectParams.SamplePeriod = 0;
                    // -1 means no trigger button, so the effect plays only when started, as
                    // SendForce does.
                    effectParams.TriggerButton = -1;
                    effectParams.TriggerRepeatInterval = -1;
                    effectParams.Flags = flags;

                    Envelope envParams = new Envelope();
                    effectParams.Envelope = envParams;

                    effect = new Effect(joyDevice, effectInfo.Guid, effectParams);
                }
            }

            return effect;
        }
        #endregion
    }

    /// <summary>
    /// Repeat state for one controller: one millisecond counter for each axis direction, hat
    /// direction and button. A value of -repeatDelay marks idle; any larger value means the input
    /// is held, or has just been released and not yet reported.
    /// </summary>
    public class JoyNode
    {
        public int XAxis_Left;
        public int XAxis_Right;
        public int YAxis_Up;
        public int YAxis_Down;
        public int ZAxis_Neg;
        public int ZAxis_Pos;
        public int RZAxis_Neg;
        public int RZAxis_Pos;
        public int POV_Up;
        public int POV_Right;
        public int POV_Down;
        public int POV_Left;
        public int[] Buttons;

        public JoyNode(int maxButtons, int resetValue)
        {
            Buttons = new int[maxButtons];
            Reset(resetValue);
        }

        /// <summary>
        /// Sets every counter, including all button slots, to one value; the constructor passes the
        /// idle value.
        /// </summary>
        public void Reset(int value)
        {
            XAxis_Left = value;
            XAxis_Right = value;
            YAxis_Up = value;
            YAxis_Down = value;
            ZAxis_Neg = value;
            ZAxis_Pos = value;
            RZAxis_Neg = value;
            RZAxis_Pos = value;
            POV_Up = value;
            POV_Right = value;
            POV_Down = value;
            POV_Left = value;
            for (int i = 0; i < Buttons.Length; i++)
                Buttons[i] = value;
        }
    }

    /// <summary>
    /// Event data for one joystick input change. IsDown is true for presses and repeats and false
    /// for releases, and JoyState and ButtonArray are the full snapshot from the same poll.
    /// </summary>
    public class JoyEventArgs : EventArgs
    {
        public string Name;

        public int JoyIndex;
        public int ButtonIndex;
        public JoyType JoyType;
        public JoyDirection JoyDirection;

        public int JoyValue;
        public bool IsDown;

        public JoystickState JoyState;
        public bool[] ButtonArray;

        /// <summary>
        /// Indexed by the enums' integer values, so the order here must match the JoyType and
        /// JoyDirection declarations.
        /// </summary>
        private string[] JoyTypeName = { "XAXIS", "YAXIS", "ZAXIS", "RZAXIS", "HATSWITCH", "BUTTON" };
        private string[] JoyDirectionName = { "LEFT", "RIGHT", "UP", "DOWN", "NEG", "POS" };

        /// <summary>
        /// Name is computed first, from the same arguments that are stored below.
        /// </summary>
        public JoyEventArgs(int joyIndex, int buttonIndex, JoyType joyType, JoyDirection joyDirection, int joyValue, bool isDown, JoystickState joyState, bool[] buttonArray)
        {
            Name = GetJoyString(joyIndex, buttonIndex, joyType, joyDirection);

            JoyIndex = joyIndex;
            ButtonIndex = buttonIndex;
            JoyType = joyType;
            JoyDirection = joyDirection;
            JoyValue = joyValue;
            IsDown = isDown;
            JoyState = joyState;
            ButtonArray = buttonArray;
        }

        /// <summary>
        /// None maps to "NONE" without indexing the array.
        /// </summary>
        public string GetJoyTypeString(JoyType joyType)
        {
            if (joyType != JoyType.None)
                return JoyTypeName[(int)joyType];
            return "NONE";
        }

        public string GetJoyDirectionString(JoyDirection joyDirection)
        {
            if (joyDirection != JoyDirection.None)
                return JoyDirectionName[(int)joyDirection];
            return "NONE";
        }

        /// <summary>
        /// For joystick index 0, the axis form is
        /// [JOYCODE_1_&lt;type&gt;_&lt;direction&gt;_SWITCH]. The hat form appends only the
        /// direction's first letter to the type name. The button form appends the one-based button
        /// number, so button index 4 ends in 5.
        /// </summary>
        public string GetJoyString(int joyIndex, int buttonIndex, JoyType joyType, JoyDirection joyDirection)
        {
            string joyTypeString = GetJoyTypeString(joyType);
            string joyDirString = GetJoyDirectionString(joyDirection);

            switch (joyType)
            {
                case JoyType.None:
                case JoyType.XAxis:
                case JoyType.YAxis:
                case JoyType.ZAxis:
                case JoyType.RZAxis:
                    return string.Format("[JOYCODE_{0}_{1}_{2}_SWITCH]", joyIndex + 1, joyTypeString, joyDirString);
                case JoyType.Hatswitch:
                    return string.Format("[JOYCODE_{0}_{1}{2}]", joyIndex + 1, joyTypeString, joyDirString.Substring(0, 1));
                case JoyType.Button:
                    return string.Format("[JOYCODE_{0}_{1}{2}]", joyIndex + 1, joyTypeString, buttonIndex + 1);
                // Any other type value yields null.
                default:
                    return null;
            }
        }
    }
}
