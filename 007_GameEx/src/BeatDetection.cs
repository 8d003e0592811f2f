/*
 * Captures 16-bit stereo PCM at 44.1 kHz from the default DirectSound capture device and turns it
 * into a level reading, a decaying peak and a color. StartDirectSoundCapture tears down any
 * earlier session. It then builds a looping capture buffer cut into 16 equal segments, each ending
 * in a position notification, and starts a background thread that wakes on each notification. Each
 * wake reads every whole segment filled since the last read and runs 256-point FFTs over it. It
 * averages low-frequency band magnitudes and updates _BeatValue, _BeatMaximum and _BeatColor,
 * which the read-only properties expose. Those fields are written on the capture thread and read
 * from the caller's thread without locking.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using System.Collections;
using System.Drawing;

using Exocortex.DSP;
using System.Threading;

public class BeatDetection : IDisposable
{
    private delegate void UpdateBufferSizeDelegate(long size);
    private delegate void UpdateGraphDelegate(float[] nums);

    Capture ApplicationDevice = null;
    CaptureBuffer ApplicationBuffer = null;
    /// <summary>
    /// Total bytes in the looping capture buffer; NotifySize times NumberRecordNotifications.
    /// </summary>
    int CaptureBufferSize = 0;
    /// <summary>
    /// Byte offset in the looping buffer where the next unread data starts; it wraps modulo
    /// CaptureBufferSize.
    /// </summary>
    int NextCaptureOffset = 0;
    Notify ApplicationNotify = null;
    AutoResetEvent NotificationEvent = null;
    int NotifySize = 0;
    const int NumberRecordNotifications = 16;
    Thread notifyThread;
    WaveFormat InputFormat;

    /// <summary>
    /// One slot longer than needed; only the first NumberRecordNotifications entries are filled and
    /// registered.
    /// </summary>
    BufferPositionNotify[] PositionNotify = new BufferPositionNotify[NumberRecordNotifications + 1];

    private float _BeatValue = 0;
    private float _BeatMaximum = 0;

    private System.Drawing.Color _BeatColor = System.Drawing.Color.Black;

    bool Capturing = false;

    public BeatDetection()
    {
    }

    public void Dispose()
    {
        StopDirectSoundCapture();
    }

    /// <summary>
    /// Stopping first lets this be called repeatedly without leaking the previous device, buffer or
    /// thread. Any failure is swallowed, so capture simply stays off and the properties keep their
    /// last values.
    /// </summary>
    public void StartDirectSoundCapture()
    {
        StopDirectSoundCapture();

        try
        {
            ApplicationDevice = new Capture();

            InputFormat = new WaveFormat();
            InputFormat.BitsPerSample = 16;
            InputFormat.SamplesPerSecond = 44100; //Easier to work with than 22kHz
            InputFormat.Channels = 2; //Capture works better with more channels, even for mono.
            // 2 channels * 16 bits / 8 gives 4 bytes per frame, and 4 * 44100 gives 176400 bytes
            // per second.
            InputFormat.BlockAlign = (short)(InputFormat.Channels * InputFormat.BitsPerSample / 8);
            InputFormat.AverageBytesPerSecond = InputFormat.BlockAlign * InputFormat.SamplesPerSecond;
            InputFormat.FormatTag = WaveFormatTag.Pcm;
            this.InitializeCaptureBuffer();
            ApplicationBuffer.Start(true);
        }
        catch { }
    }

    /// <summary>
    /// Works when nothing was started, since every step checks for null. The notifier is disposed
    /// before the buffer it was built on, and the event is closed only after being set.
    /// </summary>
    public void StopDirectSoundCapture()
    {
        if (this.notifyThread != null)
        {
            this.notifyThread.Abort();
            this.notifyThread = null;
        }

        if (this.NotificationEvent != null)
        {
            Capturing = false;
            this.NotificationEvent.Set();
        }

        if (ApplicationNotify != null)
        {
            ApplicationNotify.Dispose();
            ApplicationNotify = null;
        }

        if (ApplicationBuffer != null)
        {
            ApplicationBuffer.Stop();
            ApplicationBuffer.Dispose();
            ApplicationBuffer = null;
        }

        if (this.NotificationEvent != null)
        {
            this.NotificationEvent.Close();
            this.NotificationEvent = null;
        }

        if (ApplicationDevice != null)
        {
            ApplicationDevice.Dispose();
            ApplicationDevice = null;
        }
    }

    private void InitializeCaptureBuffer()
    {
        // The segment is an eighth of a second but at least 512 bytes: 176400 / 8 = 22050, which
        // beats 512.
        NotifySize = (512 > (InputFormat.AverageBytesPerSecond / 8)) ? 512 : (InputFormat.AverageBytesPerSecond / 8);

        // Trims to a whole frame: 22050 % 4 = 2, so NotifySize becomes 22048 and the buffer 22048
        // * 16 = 352768 bytes.
        NotifySize -= NotifySize % InputFormat.BlockAlign;

        CaptureBufferSize = NotifySize * NumberRecordNotifications;

        CaptureBufferDescription BufferDescription = new CaptureBufferDescription();
        BufferDescription.BufferBytes = CaptureBufferSize;
        BufferDescription.Format = InputFormat;

        try
        {
            ApplicationBuffer = new CaptureBuffer(BufferDescription, ApplicationDevice);
        }
        catch
        {
            // Leaves ApplicationBuffer null, so the Start call in StartDirectSoundCapture throws
            // and its catch swallows it.
            return;
        }

        NextCaptureOffset = 0;
        InitNotifications();
    }

    /// <summary>
    /// Initialize for direct sound capture
    /// </summary>
    private void InitNotifications()
    {
        // Capturing thread starts here
        if (ApplicationBuffer == null)
        {
            throw new NullReferenceException();
        }

        if (this.notifyThread == null)
        {
            this.notifyThread = new Thread(CaptureWaitThread);
            this.Capturing = true;
            this.notifyThread.Start();
            this.NotificationEvent = new AutoResetEvent(false);
        }

        //Set Notification Positions
        for (int i = 0; i < NumberRecordNotifications; i++)
        {
            // Each notification sits on the last byte of its segment: 22047 for segment 0, 352767
            // for segment 15, all signalling the same event.
            PositionNotify[i].Offset = (NotifySize * i) + NotifySize - 1;
            PositionNotify[i].EventNotifyHandle = NotificationEvent.SafeWaitHandle.DangerousGetHandle();
        }

        //Set Notifications
        ApplicationNotify = new Notify(ApplicationBuffer);
        ApplicationNotify.SetNotificationPositions(PositionNotify, NumberRecordNotifications);

    }

    /// <summary>
    /// Does the capture waiting
    /// </summary>
    private void CaptureWaitThread()
    {
        // Each signal from a segment end, or from StopDirectSoundCapture after it clears
        // Capturing, runs one pass of ProcessCapturedData.
        while (Capturing)
        {
            if (NotificationEvent != null)
            {
                NotificationEvent.WaitOne(-1, true); //wait forever for a notification
            }

            // Either wait for 1 notification or the stop event
            ProcessCapturedData();
        }
    }

    private void ProcessCapturedData()
    {
        byte[] CaptureData = null;

        int ReadPosition;
        int CapturePosition;

        // The read position marks how far data is complete. The difference from NextCaptureOffset
        // is the unread span, wrapped when the read position has passed the buffer end.
        ApplicationBuffer.GetCurrentPosition(out CapturePosition, out ReadPosition);
        int LockSize = ReadPosition - NextCaptureOffset;

        // Example: NextCaptureOffset 330720 and read position 22100 give -308620 + 352768 = 44148;
        // trimming the 52-byte remainder leaves 44096, two segments.
        if (LockSize < 0)
            LockSize += CaptureBufferSize;

        //Block align lock size so that we are always write on a boundary
        LockSize -= (LockSize % NotifySize);

        // Less than one full segment is ready, so nothing is read and the offset is unchanged.
        if (LockSize == 0)
            return;

        CaptureData = (byte[])ApplicationBuffer.Read(NextCaptureOffset, typeof(byte), LockFlag.None, LockSize);

        NextCaptureOffset += CaptureData.Length;
        // Continuing the example: (330720 + 44096) % 352768 = 22048, the start of segment 1.
        NextCaptureOffset %= CaptureBufferSize;

        UpdateVolume(CaptureData);
    }

    /// <summary>
    /// Update the graph for when recording
    /// </summary>
    /// <param name="captureData"></param>
    private void UpdateVolume(byte[] captureData)
    {
        //convert to 16bit pcm sound array
        //assume the data in the buffer is 16bit stereo pcm samples
        int numSamples = captureData.Length / (InputFormat.BlockAlign / InputFormat.Channels);
        int shiftamt = (int)Math.Pow(2.0, (InputFormat.BlockAlign / InputFormat.Channels)) / 2;

        // Each frame is two 16-bit samples, 4 bytes, so a 22048-byte segment gives 5512 frames;
        // the divisor is 2.
        numSamples = captureData.Length / 2 / 2;
        shiftamt = (int)Math.Pow(2.0, 2.0) / 2;

        ComplexF[] tempSamples = new ComplexF[numSamples];

        Queue[] queues = new Queue[8];
        for (int i = 0; i < 8; i++)
        {
            queues[i] = new Queue();
        }

        using (System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(captureData)))
        {
            for (int i = 0; i < numSamples; i++)
            {
                // Left and right magnitudes, halved by integer division to the range 0..16384,
                // become the real and imaginary parts of one complex sample.
                int sample1 = System.Math.Abs((Int16)reader.ReadInt16() / shiftamt);
                int sample2 = System.Math.Abs((Int16)reader.ReadInt16() / shiftamt);
                //copy the data
                tempSamples[i] = new ComplexF(sample1, sample2);
            }
        }

        // Works in blocks of 256 frames and drops the tail: 5512 frames give 21 blocks with 136
        // frames unused.
        for (int i = 0; i < tempSamples.Length; i += 256)
        {
            if ((tempSamples.Length - i) < 256)
            {
                break;
            }
            //do the transform
            ComplexF[] currChannel = new ComplexF[256];

            // copy into smaller array
            System.Array.Copy(tempSamples, i, currChannel, 0, 256);

            Transforms.FFT(currChannel, 256, FourierDirection.Forward);

            float[] moduli = new float[256];
            for (int j = 0; j < 256; j++)
            {
                moduli[j] = currChannel[j].GetModulus();
            }
            float[] vals = new float[8];

            // Eight bands of eight bins each use only bins 0..63; each band sum is scaled by 1/32.
            for (int j = 0; j < 8; j++)
            {
                float tot = 0;
                for (int k = j * 8; k < (j + 1) * 8; k++)
                {
                    tot += ((float)moduli[k]);
                }
                vals[j] = (float)((1 / 32.0) * tot);
            }

            for (int x = 0; x < 8; x++)
            {
                // Caps each band's history at 44100 / 1024 = 43 blocks, dropping the oldest. The
                // queues are new on every call, so history never spans two reads.
                if (queues[x].Count == (44100 / 1024))
                {
                    queues[x].Dequeue();
                }
                queues[x].Enqueue(vals[x]);
            }
        }

        // Pump straight to graphs
        float[] flt = new float[8];
        // With no full block, flt stays all zero and is still passed on.
        if (queues[0].Count > 0)
        {
            for (int n = 0; n < 8; n++)
            {
                float tot = 0;
                foreach (float val in queues[n])
                {
                    tot += val;
                }
                float val2 = tot / queues[n].Count;
                flt[n] = val2;
            }
        }

        // Only the first band, the mean over this read's blocks, is used downstream.
        UpdateGraph(flt);
    }

    /// <summary>
    /// ObjectDisposedException is ignored and any other exception reaches the capture thread.
    /// </summary>
    private void UpdateGraph(float[] nums)
    {
        try
        {
            UpdateGraphDirect(nums);
        }
        catch (ObjectDisposedException) { }
    }

    /// <summary>
    /// Peak-hold with decay: a new high sets the maximum. Otherwise slopeLevel is int(0.9 * max),
    /// and the maximum drops by it once the level falls below the remaining tenth. Example: max 100
    /// gives slope 90, so a value under 10 cuts max to 10.
    /// </summary>
    private void UpdateGraphDirect(float[] nums)
    {
        if (nums[0] > _BeatMaximum)
        {
            _BeatMaximum = nums[0];
        }
        else
        {
            int slopeLevel = (int)(_BeatMaximum - ((float)_BeatMaximum / (float)10));
            if ((_BeatMaximum - slopeLevel) < 0)
            {
                slopeLevel = 0;
            }
            if ((int)nums[0] < (_BeatMaximum - slopeLevel))
            {
                _BeatMaximum -= slopeLevel;
            }
        }

        _BeatValue = nums[0];

        // The level as a fraction of the peak maps onto the hue circle. Example: value 50 with max
        // 100 gives 180, which is cyan, and a value equal to the peak gives 360, which wraps to
        // red.
        _BeatColor = RotateHue(((nums[0]/_BeatMaximum)*360));
    }

    private System.Drawing.Color RotateHue(float hue)
    {
        // Hues outside (0, 360), and NaN from a silent first buffer (0 / 0), become 0, which is red.
        if ((hue >= 360) || (hue <= 0) || float.IsNaN(hue))
        {
            hue = 0;
        }
        // Splits the hue into a sector i from 0 to 5 and a fraction f. Example: 90 gives 1.5, so i
        // = 1 and f = 0.5, and then Red = int(255 * 0.5) = 127 and Green = 255.
        hue /= 60;
        float f, q;
        int i = (int)Math.Floor(hue);
        f = hue - i;
        q = 1 - f;
        int Red, Green, Blue;
        switch (i)
        {
            //red
            case 0:
                Red = 255;
                Green = (int)((255f * f) % 256);
                Blue = 0;
                break;

            //yellow
            case 1:
                Red = (int)((255f * q) % 256);
                Green = 255;
                Blue = 0;
                break;

            //green
            case 2:
                Red = 0;
                Green = 255;
                Blue = (int)((255f * f) % 256);
                break;

            //cyan
            case 3:
                Red = 0;
                Green = (int)((255f * q) % 256);
                Blue = 255;
                break;

            //blue
            case 4:
                Red = (int)((255f * f) % 256);
                Green = 0;
                Blue = 255;
                break;

            //magenta
            default:
                Red = 255;
                Green = 0;
                Blue = (int)((255f * q) % 256);
                break;
        }

        return Color.FromArgb(Red, Green, Blue);
    }

    public float BeatValue
    {
        get
        {
            return _BeatValue;
        }
    }

    /// <summary>
    /// Recomputed on the capture thread after each processed read.
    /// </summary>
    public System.Drawing.Color BeatColor
    {
        get
        {
            return _BeatColor;
        }
    }

    public float BeatMaximum
    {
        get
        {
            return _BeatMaximum;
        }
    }
}
