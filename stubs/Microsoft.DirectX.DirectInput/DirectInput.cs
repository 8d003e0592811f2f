// Stand-in for Managed DirectX's DirectInput (Windows only, not served by a registry): the members
// the joystick and keyboard polling call. No game controller is attached behind it, so the device
// list is empty and the polling finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Imitates DirectInput's device list, device and state types but does less than Managed
    /// DirectX: GetDevices always returns an empty list, where DirectInput lists the matching
    /// devices. Device methods do nothing, and the states always read zero axes, centred hats,
    /// unpressed buttons and no pressed key.
    /// </summary>
    public enum DeviceClass { GameControl = 4, Keyboard = 3 }
    [Flags] public enum EnumDevicesFlags { AttachedOnly = 1 }
    [Flags] public enum CooperativeLevelFlags { Exclusive = 1, NonExclusive = 2, Foreground = 4, Background = 8 }
    public enum DeviceDataFormat { Keyboard, Mouse, Joystick }
    public enum Key { Escape = 1 }

    public struct DeviceInstance
    {
        public Guid InstanceGuid;
        public string ProductName;
    }

    public class DeviceList : IEnumerable
    {
        private readonly List<DeviceInstance> m_devices = new List<DeviceInstance>();
        public int Count { get { return m_devices.Count; } }
        public IEnumerator GetEnumerator() { return m_devices.GetEnumerator(); }
    }

    public static class Manager
    {
        public static DeviceList GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            return new DeviceList();
        }
    }

    public struct JoystickState
    {
        public int X, Y, Z, Rz;
        public int[] GetPointOfView() { return new int[] { -1, -1, -1, -1 }; }
        public byte[] GetButtons() { return new byte[128]; }
    }

    public class KeyboardState
    {
        public bool this[Key key] { get { return false; } }
    }

    public class Device : IDisposable
    {
        public Device(Guid instance) { DeviceInformation = new DeviceInstance { InstanceGuid = instance }; }
        public DeviceInstance DeviceInformation;
        public JoystickState CurrentJoystickState { get { return new JoystickState(); } }
        public void SetCooperativeLevel(IntPtr window, CooperativeLevelFlags flags) { }
        public void SetDataFormat(DeviceDataFormat format) { }
        public void Acquire() { }
        public void Poll() { }
        public KeyboardState GetCurrentKeyboardState() { return new KeyboardState(); }
        public void Unacquire() { }
        public void Dispose() { }
    }
}
