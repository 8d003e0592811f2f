// Stand-in for the native half of NetVideoPlayer, a mixed-mode (C++/CLI) DirectShow frame grabber
// whose native code is not in the source: the DirectShow and C runtime types it names, the C
// runtime's malloc/free, and the player methods whose bodies were native. DirectShow does not exist
// here, so there is no graph: stopping and releasing find nothing to do and no frame is grabbed.
// Compiled into the NetVideoPlayer assembly (006_b), the partial class's other half.
using System;
using System.Runtime.InteropServices;

public struct NativeContext
{
}

public struct tagVIDEOINFOHEADER
{
}

public struct _AMMediaType
{
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
public struct _vmulti_client_t
{
}

internal static class Module1
{
    public static IntPtr malloc(ulong size)
    {
        return Marshal.AllocHGlobal((IntPtr)(long)size);
    }

    public static unsafe void free(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }
}

namespace NetVideoPlayer
{
    public partial class CaptureVideoPlayer
    {
        private bool GrabSampleToMemory(long buf, int l, bool wait)
        {
            return false;
        }

        private void StopWait()
        {
            SetState(PLAYER_STATE.PLAYER_STATE_Graph_Stopped1);
        }

        private void ReleaseInterfaces()
        {
        }

        private void Destroy()
        {
            InternalCleanup();
            SetState(PLAYER_STATE.PLAYER_STATE_Uninitialized);
        }
    }
}
