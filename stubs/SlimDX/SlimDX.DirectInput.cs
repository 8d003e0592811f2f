// Stand-in for SlimDX.DirectInput (DirectInput has no Linux counterpart). No device is
// attached unless one is added to DirectInput.AttachedDevices (what a test does); a device's
// state is then whatever is set on its DeviceInstance.State.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SlimDX.DirectInput
{
    [Flags] public enum DeviceClass { GameController = 4 }
    [Flags] public enum DeviceEnumerationFlags { AllDevices = 0 }
    [Flags] public enum CooperativeLevel { Nonexclusive = 2, Background = 8 }
    [Flags] public enum DeviceAxisMode { Absolute = 0 }
    [Flags] public enum ObjectDeviceType { Axis = 3, AbsoluteAxis = 2 }
    [Flags] public enum ObjectAspect { Position = 0x100 }
    [Flags] public enum EffectType { All = 0, ConstantForce = 1 }
    [Flags] public enum EffectFlags { ObjectOffsets = 2, Cartesian = 0x10, Spherical = 0x40 }
    public enum Key { Unknown = 0 }

    public class DeviceInstance
    {
        public Guid InstanceGuid = Guid.NewGuid();
        public JoystickState State = new JoystickState();
    }

    public class DirectInput : IDisposable
    {
        /// <summary>The controllers plugged in; empty, as no joystick is reachable here.</summary>
        public static readonly List<DeviceInstance> AttachedDevices = new List<DeviceInstance>();

        /// <summary>
        /// Ignores the device class and flags, unlike DirectInput, which lists only devices of the
        /// requested class; here every attached device comes back, in a new list each call.
        /// </summary>
        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            return new List<DeviceInstance>(AttachedDevices);
        }

        public void Dispose() { }
    }

    public class DeviceProperties
    {
        public DeviceAxisMode AxisMode;
        /// <summary>
        /// Does nothing here; in DirectInput the range scales reported axis values, while here
        /// State keeps whatever values were set.
        /// </summary>
        public void SetRange(int lowerRange, int upperRange) { }
    }

    public class DeviceObjectInstance
    {
        public ObjectDeviceType ObjectType;
        public ObjectAspect Aspect;
        public int Offset;
    }

    public class EffectInfo
    {
        public EffectType Type;
        public Guid Guid;
    }

    public class Device : IDisposable
    {
        public DeviceProperties Properties = new DeviceProperties();
        protected bool Acquired;

        public void SetCooperativeLevel(Control control, CooperativeLevel level) { }
        public void Acquire() { Acquired = true; }
        public void Unacquire() { Acquired = false; }
        public Result Poll() { return new Result { IsFailure = !Acquired }; }
        /// <summary>
        /// Empty here, unlike a real device, which lists its axes, buttons and hats.
        /// </summary>
        public IList<DeviceObjectInstance> GetObjects() { return new List<DeviceObjectInstance>(); }
        public IList<EffectInfo> GetEffects(EffectType type) { return new List<EffectInfo>(); }
        public void Dispose() { }
    }

    public class Joystick : Device
    {
        DeviceInstance m_instance;

        public Joystick(DirectInput directInput, Guid instanceGuid)
        {
            m_instance = DirectInput.AttachedDevices.Find(d => d.InstanceGuid == instanceGuid);
        }

        public JoystickState GetCurrentState() { return m_instance.State; }
    }

    public class Keyboard : Device
    {
        /// <summary>
        /// A fresh state each call whose IsPressed is always false, unlike a real keyboard's state.
        /// </summary>
        public KeyboardState GetCurrentState() { return new KeyboardState(); }
    }

    public class KeyboardState
    {
        public bool IsPressed(Key key) { return false; }
    }

    /// <summary>Axes in the set range, buttons down/up, hat angles in hundredths of a degree (-1 centred).</summary>
    public class JoystickState
    {
        public int X, Y, Z, RotationZ;
        public bool[] Buttons = new bool[128];
        public int[] PointOfViewControllers = new int[] { -1, -1, -1, -1 };

        public bool[] GetButtons() { return (bool[])Buttons.Clone(); }
        public int[] GetPointOfViewControllers() { return (int[])PointOfViewControllers.Clone(); }
    }

    public class ConstantForce
    {
        public int Magnitude;
        public ConstantForce AsConditionSet() { return this; }
    }

    public class Envelope { }

    public class EffectParameters
    {
        public int Duration, Gain, SamplePeriod, TriggerButton, TriggerRepeatInterval;
        public object Parameters;
        public EffectFlags Flags;
        public Envelope Envelope;
        public void SetAxes(int[] axes, int[] directions) { }
    }

    public class Effect : IDisposable
    {
        public Effect(Device device, Guid guid, EffectParameters parameters) { }
        /// <summary>
        /// Plays nothing, unlike DirectInput, which starts the force-feedback effect.
        /// </summary>
        public void Start(int iterations) { }
        public void Dispose() { }
    }
}
