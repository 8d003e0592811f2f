// Stand-in for Managed DirectX's DirectSound capture (Windows only, not served by a registry): the
// members the beat detection calls. There is no capture device behind it, so creating a Capture
// throws, as Managed DirectX does when no device is there, and the caller runs without sound input.
using System;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message) { }
    }
}

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag { Pcm = 1 }
    public enum LockFlag { None = 0 }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag;
        public short Channels;
        public int SamplesPerSecond;
        public int AverageBytesPerSecond;
        public short BlockAlign;
        public short BitsPerSample;
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes;
        public WaveFormat Format;
    }

    public class Capture : IDisposable
    {
        public Capture()
        {
            throw new DirectXException("No sound capture device");
        }

        public void Dispose() { }
    }

    public class CaptureBuffer : IDisposable
    {
        public CaptureBuffer(CaptureBufferDescription description, Capture capture)
        {
            throw new DirectXException("No sound capture device");
        }

        public void Start(bool looping) { }
        public void Stop() { }
        public void GetCurrentPosition(out int capturePosition, out int readPosition) { capturePosition = readPosition = 0; }
        public Array Read(int offset, Type type, LockFlag flags, int size) { return Array.CreateInstance(type, size); }
        public void Dispose() { }
    }

    public class Notify : IDisposable
    {
        public Notify(CaptureBuffer buffer) { }
        public void SetNotificationPositions(BufferPositionNotify[] positions, int count) { }
        public void Dispose() { }
    }
}
