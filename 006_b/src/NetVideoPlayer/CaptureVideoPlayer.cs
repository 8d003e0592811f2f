/*
 * Holds the state of a video capture player (grab buffer pointer, frame size and pitch, frame rate
 * and a PLAYER_STATE value) and exposes it through small accessors. Teardown goes through
 * Dispose(true), which calls Destroy, while InternalCleanup stops first and then releases
 * interfaces. Native blocks from vmulti_alloc belong to the caller until they are passed to
 * vmulti_free.
 */
using System;
using System.Runtime.InteropServices;

public enum PLAYER_STATE
{
    PLAYER_STATE_Uninitialized,
    PLAYER_STATE_Graph_Stopped1,
    PLAYER_STATE_Graph_Stopped2,
    PLAYER_STATE_Nav_Stopped,
    PLAYER_STATE_Playing,
    PLAYER_STATE_Graph_Paused,
    PLAYER_STATE_Nav_Paused,
    PLAYER_STATE_Scanning
}

namespace NetVideoPlayer
{
    public partial class CaptureVideoPlayer : IDisposable
    {
#pragma warning disable CA1051 // Do not declare visible instance fields
        public int FrameCount;
        public int cntgrabs;
        public unsafe sbyte* pBuffer;
        public double _fps;
        public bool m_bFirstPlay;
        public PLAYER_STATE m_State;
        public string lastfile;
        public bool lastaudio;
#pragma warning restore CA1051 // Do not declare visible instance fields
        private long LastMem;

        private unsafe NativeContext* pC;

        private unsafe tagVIDEOINFOHEADER* pVih;
        private int W;
        private int H;

        private int pitch;

        #region Public Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GrabSampleToMemory(long buf, int l)
        {
            // Delegates to the three-argument overload with its flag set to false.
            var t = GrabSampleToMemory(buf, l, false);
            return t;
        }

        public unsafe int GrabSampleToMemoryGetBuffer()
        {
            var l = unchecked((int)this.pBuffer);
            return l;
        }

        public double FPS()
        {
            double l;
            // Rates at or below 10.0, including an unset zero, fall back to 30.0; for example 10.0
            // gives 30.0 and 25.0 gives 25.0.
            if (_fps <= 10.0)
            {
                l = 30.0;
            }
            else
            {
                l = _fps;
            }
            return l;
        }

        public int VideoWidth()
        {
            var l = W;
            return l;
        }

        public int VideoHeight()
        {
            var l = H;
            return l;
        }

        public int VideoPitch()
        {
            var l = pitch;
            return l;
        }

        public void InternalCleanup()
        {
            // StopWait always runs before ReleaseInterfaces here.
            StopWait();
            ReleaseInterfaces();
        }

        public PLAYER_STATE State()
        {
            var l = this.m_State;
            return l;
        }

        public unsafe _vmulti_client_t* vmulti_alloc()
        {
            // Allocates 88 uninitialized bytes from the native heap; the block is not tracked by
            // the GC and must be returned through vmulti_free.
            var p = Module1.malloc(88UL);
            // Keeps this instance reachable until the native allocation has returned.
            GC.KeepAlive(this);
            var l = unchecked((_vmulti_client_t*)(void*)p);
            return l;
        }

        public unsafe void vmulti_free(_vmulti_client_t* vmulti)
        {
            Module1.free(vmulti);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Methods
        private void SetState(PLAYER_STATE state)
        {
            m_State = state;
        }

        private unsafe void MyDeleteMediaType(_AMMediaType* pmt)
        {
        }
        #endregion

        #region Cleanup
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is released here.
            if (disposing)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already run the cleanup.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion Cleanup
    }
}
