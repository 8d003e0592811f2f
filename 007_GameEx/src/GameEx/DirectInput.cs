/*
 * Turns attached game controllers into press and release events. The constructor opens up to eight
 * controllers and starts a 100 ms timer whose ticks call PollJoystick on the thread of the given
 * control. Each poll compares the current state of every axis, hat and button with per-controller
 * flags. It raises OnJoyInput only when a flag flips, with a name such as JOYCODE_1_BUTTON3 and
 * the new flag as JoyDown. PollKeyboard raises OnKeyDown for the first key found down, and Dispose
 * stops the timer before releasing the devices.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.DirectX.DirectInput;


namespace GameEx
{
    public class DirectInput : IDisposable 
	{
        /// <summary>
        /// Button bytes from GetButtons: 0 counts as released and 128 as pressed, and any other
        /// value changes nothing.
        /// </summary>
        const int BUTTON_UP = 0;
        const int BUTTON_DOWN = 128;
        const int MAX_JOYSTICKS = 8;
        const int MAX_KEYS = 256;
        const int MAX_BUTTONS = 256;
        /// <summary>
        /// The axis constants assume a range of 0 to 65535 with the centre at 32767. A direction is
        /// pressed only at an exact end (0 or 65535) and released only inside the band 27767 to
        /// 37767, with both bounds excluded. Values in between leave the state as it was.
        /// </summary>
        const int AXIS_MIN = 0;
        const int AXIS_NONE = 32767;
        const int AXIS_ERROR = 5000;
        const int AXIS_MAX = 65535;
        /// <summary>
        /// Hat values are in hundredths of a degree, clockwise from up, and -1 is taken as centred.
        /// Diagonals such as 4500 match none of these and raise nothing.
        /// </summary>
        const int POV_NONE = -1;
        const int POV_UP = 0;
        const int POV_RIGHT = 9000;
        const int POV_DOWN = 18000;
        const int POV_LEFT = 27000;
        const int JOY_AXIS_THRESHOLD = 655;
        private Device m_keyDevice=null;
        /// <summary>
        /// Slots 0 to m_joyCount-1 hold the opened controllers. A slot can be null after a failed
        /// open or after Dispose.
        /// </summary>
        private Device[] m_joyDevice;
        private int m_joyCount=0;
        private System.Timers.Timer m_timer;
        public uint InputCount = 0;

        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();
        private enum Type
        {
            BUTTON,
            AXIS,
            HAT
        }
        
        public delegate void DIKeyDownHandler(object sender, Microsoft.DirectX.DirectInput.Key key);
        /// <summary>
        /// The events use private delegates behind explicit accessors so the class can test them
        /// for null and invoke them directly.
        /// </summary>
        private DIKeyDownHandler DIKeyDown;
        public event DIKeyDownHandler OnKeyDown
        {
                add { DIKeyDown += value; }
                remove { DIKeyDown -= value; }
        }

        public delegate void DIJoyButtonDownHandler(object sender, JoyEventArgs e);
        private DIJoyButtonDownHandler DIJoyInput;
        public event DIJoyButtonDownHandler OnJoyInput
        {
                add { DIJoyInput += value; }
                remove { DIJoyInput -= value; }
        }

        /// <summary>
        /// Holds the last reported state per controller and button, indexed [controller, button].
        /// True means a press was raised and no release has followed yet.
        /// </summary>
        private bool[,] Button_State = new bool[MAX_JOYSTICKS, MAX_BUTTONS];

        /// <summary>
        /// Per-controller direction flags, indexed by slot. Each flag flips when a press or release
        /// is raised for it, so an input that stays held fires only once.
        /// </summary>
        private bool [] Pov_Up_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false , false};
        private bool [] Pov_Right_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] Pov_Down_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] Pov_Left_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] XAxis_Left_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] XAxis_Right_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] YAxis_Up_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] YAxis_Down_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] ZAxis_Neg_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] ZAxis_Pos_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] RzAxis_Neg_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };
        private bool [] RzAxis_Pos_State = new bool[MAX_JOYSTICKS] { false, false, false, false, false, false, false, false };

        public DirectInput(Control control)
        {
            // Request an enumeration of all attached joysticks

            try
            {
                // AttachedOnly lists only the devices plugged in at this moment, so a controller
                // attached later is not picked up by this instance.
                DeviceList attachedJoysticks = Manager.GetDevices(
                    DeviceClass.GameControl,	// Will match joysticks, and also gamepads etc.
                    EnumDevicesFlags.AttachedOnly);

                m_joyDevice = new Device[MAX_JOYSTICKS];

                foreach (DeviceInstance attachedJoystick in attachedJoysticks)
                {
                    // Controllers past the eighth are ignored, because every state array holds
                    // eight slots.
                    if (m_joyCount == MAX_JOYSTICKS) break;

                    m_joyDevice[m_joyCount] = new Device(attachedJoystick.InstanceGuid);
                    // Background with NonExclusive on the desktop window lets the poll read the
                    // controller while another window has focus, without locking out other
                    // programs.
                    m_joyDevice[m_joyCount].SetCooperativeLevel(GetDesktopWindow(), CooperativeLevelFlags.Background | CooperativeLevelFlags.NonExclusive);

                    m_joyDevice[m_joyCount].SetDataFormat(DeviceDataFormat.Joystick);
                    m_joyDevice[m_joyCount].Acquire();

                    LogFile.WriteEntry(String.Format("Joystick {0}: {1}", (m_joyCount + 1).ToString(), m_joyDevice[m_joyCount].DeviceInformation.ProductName));

                    m_joyCount++;
                }
                // The timer is created only after every controller has opened. An exception
                // earlier skips it, so nothing polls automatically, even for controllers that were
                // already opened.
                m_timer = new System.Timers.Timer(100);
                m_timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerElapsed);
                // With SynchronizingObject set, Elapsed is marshalled onto the control's thread,
                // so PollJoystick and every OnJoyInput handler run there.
                m_timer.SynchronizingObject = control;
                m_timer.Start();
            }
            catch (System.Exception ex)
            {
                // A failure while opening leaves the half-set-up device in slot m_joyCount, not
                // yet counted. It is disposed here, while the controllers already counted stay
                // open.
                if (m_joyDevice != null && m_joyCount < MAX_JOYSTICKS && m_joyDevice[m_joyCount] != null)
                {
                    m_joyDevice[m_joyCount].Dispose();
                    m_joyDevice[m_joyCount] = null;
                }
                LogFile.WriteEntry("DirectInput", "DirectInput", ex.Message, ex.StackTrace);
            }
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            PollJoystick();
        }

        public void PollKeyboard()
        {
            // With no keyboard device opened, the call does nothing.
            if (m_keyDevice == null) return;
            try
            {
                KeyboardState keyState = m_keyDevice.GetCurrentKeyboardState();

                // Keys are scanned by index from 0, and the method returns at the first key down.
                // One call therefore raises at most one event, for the lowest key held. No
                // previous state is kept, so it fires again on every call while the key stays
                // held.
                for (int i = 0; i < MAX_KEYS; i++)
                    if (keyState[(Key)i] == true)
                    {
                        if (DIKeyDown != null)
                            DIKeyDown(this, (Key)i);
                        return;
                    }
            }
            catch
            {
            }
        }
       
        public void PollJoystick()
        {
            // With no subscriber, the poll does nothing and the state flags stay as they are. An
            // input held when a handler subscribes is then reported as a press on the next tick.
            if (DIJoyInput == null) return;
            try
            {
                int joyIndex = 0;
                for (joyIndex = 0; joyIndex < m_joyCount; joyIndex++)
                {
                    if (m_joyDevice[joyIndex] != null)
                    {
                        JoystickState joyState;
                        try
                        {
                            // Each controller has its own try, so a lost device skips only its own
                            // slot for this tick.
                            m_joyDevice[joyIndex].Poll();
                            joyState = m_joyDevice[joyIndex].CurrentJoystickState;
                        }
                        catch (System.Exception)
                        {
                            // The device was unplugged or lost acquisition; try to get it back
                            // and carry on with the other controllers, retrying on the next tick.
                            try
                            {
                                m_joyDevice[joyIndex].Acquire();
                            }
                            catch (System.Exception)
                            {
                            }
                            continue;
                        }

                        // Release checks run before press checks. For example, X at 30000 lies
                        // inside 27767..37767, so a set Left or Right flag is cleared and an event
                        // with JoyDown false is raised. X at 0 then finds Left clear, sets it and
                        // raises JoyDown true. The value passed is the result of the assignment,
                        // which is the flag after flipping.
                        if (joyState.X > (AXIS_NONE - AXIS_ERROR) && joyState.X < (AXIS_NONE + AXIS_ERROR))
                            if (XAxis_Left_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH", joyIndex + 1, "LEFT"), joyState.X, XAxis_Left_State[joyIndex] = !XAxis_Left_State[joyIndex]));
                        if (joyState.X > (AXIS_NONE - AXIS_ERROR) && joyState.X < (AXIS_NONE + AXIS_ERROR))
                            if (XAxis_Right_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH", joyIndex + 1, "RIGHT"), joyState.X, XAxis_Right_State[joyIndex] = !XAxis_Right_State[joyIndex]));
                        if (joyState.Y > (AXIS_NONE - AXIS_ERROR) && joyState.Y < (AXIS_NONE + AXIS_ERROR))
                            if (YAxis_Up_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH", joyIndex + 1, "UP"), joyState.Y, YAxis_Up_State[joyIndex] = !YAxis_Up_State[joyIndex]));
                        if (joyState.Y > (AXIS_NONE - AXIS_ERROR) && joyState.Y < (AXIS_NONE + AXIS_ERROR))
                            if (YAxis_Down_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH", joyIndex + 1, "DOWN"), joyState.Y, YAxis_Down_State[joyIndex] = !YAxis_Down_State[joyIndex]));
                        if (joyState.Z > (AXIS_NONE - AXIS_ERROR) && joyState.Z < (AXIS_NONE + AXIS_ERROR))
                            if (ZAxis_Neg_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH", joyIndex + 1, "NEG"), joyState.Z, ZAxis_Neg_State[joyIndex] = !ZAxis_Neg_State[joyIndex]));
                        if (joyState.Z > (AXIS_NONE - AXIS_ERROR) && joyState.Z < (AXIS_NONE + AXIS_ERROR))
                            if (ZAxis_Pos_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH", joyIndex + 1, "POS"), joyState.Z, ZAxis_Pos_State[joyIndex] = !ZAxis_Pos_State[joyIndex]));
                        if (joyState.Rz > (AXIS_NONE - AXIS_ERROR) && joyState.Rz < (AXIS_NONE + AXIS_ERROR))
                            if (RzAxis_Neg_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH", joyIndex + 1, "NEG"), joyState.Rz, RzAxis_Neg_State[joyIndex] = !RzAxis_Neg_State[joyIndex]));
                        if (joyState.Rz > (AXIS_NONE - AXIS_ERROR) && joyState.Rz < (AXIS_NONE + AXIS_ERROR))
                            if (RzAxis_Pos_State[joyIndex] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH", joyIndex + 1, "POS"), joyState.Rz, RzAxis_Pos_State[joyIndex] = !RzAxis_Pos_State[joyIndex]));
                        // Presses fire only at the exact ends, so X at 1 raises nothing. If the
                        // axis goes from 0 to 65535 between two ticks, Right is set while Left
                        // stays set until the axis passes back through the centre band.
                        if (joyState.X == AXIS_MIN)
                            if (!XAxis_Left_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH", joyIndex + 1, "LEFT"), joyState.X, XAxis_Left_State[joyIndex] = !XAxis_Left_State[joyIndex]));
                        if (joyState.X == AXIS_MAX)
                            if (!XAxis_Right_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_XAXIS_{1}_SWITCH", joyIndex + 1, "RIGHT"), joyState.X, XAxis_Right_State[joyIndex] = !XAxis_Right_State[joyIndex]));
                        if (joyState.Y == AXIS_MIN)
                            if (!YAxis_Up_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH", joyIndex + 1, "UP"), joyState.Y, YAxis_Up_State[joyIndex] = !YAxis_Up_State[joyIndex]));
                        if (joyState.Y == AXIS_MAX)
                            if (!YAxis_Down_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_YAXIS_{1}_SWITCH", joyIndex + 1, "DOWN"), joyState.Y, YAxis_Down_State[joyIndex] = !YAxis_Down_State[joyIndex]));
                        if (joyState.Z == AXIS_MIN)
                            if (!ZAxis_Neg_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH", joyIndex + 1, "NEG"), joyState.Z, ZAxis_Neg_State[joyIndex] = !ZAxis_Neg_State[joyIndex]));
                        if (joyState.Z == AXIS_MAX)
                            if (!ZAxis_Pos_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_ZAXIS_{1}_SWITCH", joyIndex + 1, "POS"), joyState.Z, ZAxis_Pos_State[joyIndex] = !ZAxis_Pos_State[joyIndex]));
                        if (joyState.Rz == AXIS_MIN)
                            if (!RzAxis_Neg_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH", joyIndex + 1, "NEG"), joyState.Rz, RzAxis_Neg_State[joyIndex] = !RzAxis_Neg_State[joyIndex]));
                        if (joyState.Rz == AXIS_MAX)
                            if (!RzAxis_Pos_State[joyIndex])
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_RZXAXIS_{1}_SWITCH", joyIndex + 1, "POS"), joyState.Rz, RzAxis_Pos_State[joyIndex] = !RzAxis_Pos_State[joyIndex]));

                        // Only the first hat of the controller is read.
                        int pov = joyState.GetPointOfView()[0];

                        // Reading centred releases every hat direction still flagged, while a
                        // direction reading sets only its own flag. For example, up (0) sets Up,
                        // and then right (9000) sets Right while Up stays set until the hat reads
                        // -1.
                        if (pov == POV_NONE && Pov_Up_State[joyIndex] == true)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "U"), POV_UP, Pov_Up_State[joyIndex] = false));
                        if (pov == POV_NONE && Pov_Right_State[joyIndex] == true)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "R"), POV_RIGHT, Pov_Right_State[joyIndex] = false));
                        if (pov == POV_NONE && Pov_Down_State[joyIndex] == true)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "D"), POV_DOWN, Pov_Down_State[joyIndex] = false));
                        if (pov == POV_NONE && Pov_Left_State[joyIndex] == true)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "L"), POV_LEFT, Pov_Left_State[joyIndex] = false));
                        if (pov == POV_UP && Pov_Up_State[joyIndex] == false)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "U"), POV_UP, Pov_Up_State[joyIndex] = true));
                        if (pov == POV_RIGHT && Pov_Right_State[joyIndex] == false)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "R"), POV_RIGHT, Pov_Right_State[joyIndex] = true));
                        if (pov == POV_DOWN && Pov_Down_State[joyIndex] == false)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "D"), POV_DOWN, Pov_Down_State[joyIndex] = true));
                        if (pov == POV_LEFT && Pov_Left_State[joyIndex] == false)
                            DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_HATSWITCH{1}", joyIndex + 1, "L"), POV_LEFT, Pov_Left_State[joyIndex] = true));


                        // The event name numbers a button by its index plus one, so index 0
                        // becomes BUTTON1, and Value carries the raw byte. The flag array allows
                        // indexes up to 255.
                        byte[] b = joyState.GetButtons();
                        for (int i = 0; i < b.Length; i++)
                        {
                            if (b[i] == BUTTON_UP && Button_State[joyIndex, i] == true)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_BUTTON{1}", joyIndex + 1, i + 1), b[i], Button_State[joyIndex, i] = !Button_State[joyIndex, i]));
                            if (b[i] == BUTTON_DOWN && Button_State[joyIndex, i] == false)
                                DIJoyInput(this, new JoyEventArgs(String.Format("JOYCODE_{0}_BUTTON{1}", joyIndex + 1, i + 1), b[i], Button_State[joyIndex, i] = !Button_State[joyIndex, i]));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown by a subscriber also land here and end this tick's loop.
                // Controllers after the one being handled are then not polled until the next tick.
                LogFile.WriteEntry("DirectInput", "PollJoystick", ex.Message, ex.StackTrace);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Stops the timer first, so no tick polls a device that is being released. Entries are set
        /// to null, so a second call finds nothing to release.
        /// </summary>
        public void Dispose()
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
            }

            for (int i = 0; i < m_joyCount; i++)
            {
                if (m_joyDevice[i] != null)
                {
                    m_joyDevice[i].Unacquire();
                    m_joyDevice[i].Dispose();
                    m_joyDevice[i] = null;
                }
            }

            if (m_keyDevice != null) 
            {
                m_keyDevice.Unacquire();
                m_keyDevice.Dispose();
                m_keyDevice = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Name identifies the input, for example JOYCODE_2_HATSWITCHU. Value carries the raw axis
    /// value, the hat angle constant or the button byte. JoyDown is true for a press and false for
    /// a release.
    /// </summary>
    public class JoyEventArgs : EventArgs
    {
        public String Name;
        public int Value;
        public bool JoyDown;

        public JoyEventArgs(String name, int value, bool joydown)
        {
            Name = name;
            Value = value;
            JoyDown = joydown;
        }
    }
}
