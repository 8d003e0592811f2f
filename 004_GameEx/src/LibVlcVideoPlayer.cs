/*
 * Plays a video into an ImageView's RenderTexture through one of two backends: a LibVLCSharp
 * MediaPlayer, used when the static NativeBackendAllowed flag is set, or a Unity VideoPlayer
 * component added to the "Main Camera" object. The constructor picks the backend and calls
 * LoadMedia. LoadMedia turns the path into a URL and then either starts LibVLC or prepares the
 * Unity player, whose prepareCompleted and loopPointReached events drive that backend's state. On
 * the LibVLC path, native callbacks only set values in arrays shared with a PlaybackProbe.
 * OnFrameUpdate, run once per Unity frame, reads those values, steps a start/stop/loop state
 * machine and blits the decoded texture into the surface. The public playing, ready, opened,
 * paused, ended and hasError fields report that state, and the getters convert between frames,
 * hundredths of a second and LibVLC time units.
 */
using LibVLCSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Video;
using Application = UnityEngine.Application;
using Color = UnityEngine.Color;
using Graphics_ = UnityEngine.Graphics;
using RenderTexture_ = UnityEngine.RenderTexture;
using Vector2_ = UnityEngine.Vector2;
using Math_ = System.Math;

/// <summary>
/// One object carries the state of both backends; usingLibVlc decides which branch every public
/// method takes, and most private fields matter only to one of the two paths.
/// </summary>
public sealed class LibVlcVideoPlayer : MonoBehaviour
{
	/// <summary>
	/// True between StartLibVlc and the next LoadMedia that chooses the Unity backend; every public
	/// getter and control method branches on it.
	/// </summary>
	private bool usingLibVlc;
	/// <summary>
	/// One LibVLC instance for the whole process. sharedLibVlcUsers counts the players holding it:
	/// StartLibVlc increments the count and ReleaseLibVlc decrements it, disposing the instance
	/// when it reaches zero.
	/// </summary>
	private static LibVLC sharedLibVlc;
	private static int sharedLibVlcUsers;
	/// <summary>
	/// Set only by Fail and cleared only by ReleaseLibVlc; while set, OnFrameUpdate does nothing
	/// but refresh the native texture, and failedRefreshFaulted stops even that after the first
	/// exception.
	/// </summary>
	private bool failed;
	private bool failedRefreshFaulted;
	/// <summary>
	/// Seconds on the Now() clock before which HandleSeamlessLoop will not start another rewind;
	/// DeferRewind sets it 2 s ahead and RequestRewind 0.25 s ahead.
	/// </summary>
	private double rewindCooldownUntil;
	/// <summary>
	/// After a loop rewind is confirmed, these hold the wait for the position to start moving
	/// forward again: a 3 s deadline and the last position seen, compared with a 1e-6 tolerance.
	/// </summary>
	private bool awaitingForwardProgress;
	private double forwardProgressDeadline;
	private double forwardProgressPosition;
	/// <summary>
	/// Filled by ResolveStateValues from enum names rather than numeric constants, so state
	/// comparisons follow whatever layout the loaded LibVLCSharp assembly uses.
	/// </summary>
	private VLCState stateNothingSpecial;
	private VLCState stateOpening;
	private VLCState stateBuffering;
	private VLCState statePlaying;
	private VLCState statePaused;
	private VLCState stateStopped;
	private VLCState stateStopping;
	private VLCState stateError;
	/// <summary>
	/// Text such as "NothingSpecial=0,Opening=1,..." built by ResolveStateValues and put into the
	/// exception message when the layout check fails.
	/// </summary>
	private string stateLayout;
	private string timeUnitSource;
	private VLCState lastState;
	private long lastTime;
	private double lastPosition;
	private LibVLC libVlc;
	private MediaPlayer mediaPlayer;
	private Media media;
	private Texture2D videoTexture;
	/// <summary>
	/// frameAvailable means a decoded texture has been produced since the last ReleaseVideoTexture;
	/// frameUpdatePending carries an update seen by RefreshNativeTexture into the next
	/// UpdateVideoFrame so that frame is still blitted.
	/// </summary>
	private bool frameAvailable;
	private bool frameUpdatePending;
	/// <summary>
	/// Android start-up warm-up: after the first updated texture, UpdateVideoFrame holds back the
	/// first blit until two later Unity frames and 0.25 s have passed.
	/// </summary>
	private bool androidStartup;
	private bool androidWarmupStarted;
	private int androidWarmupFrames;
	private int androidLastFrame;
	private double androidWarmupUntil;
	private bool callbacksRegistered;
	/// <summary>
	/// Time.frameCount of the last OnFrameUpdate run, so the method works only once per frame even
	/// though both onBeforeRender and the PlayerLoop hook can call it.
	/// </summary>
	private int lastUpdateFrame;
	/// <summary>
	/// Reflection handles to Unity's PlayerLoop API, resolved by InstallPlayerLoopHook and cleared
	/// by RemovePlayerLoopHook; playerLoopDelegate is the inserted callback, later matched by
	/// equality for removal.
	/// </summary>
	private Delegate playerLoopDelegate;
	private MethodInfo getPlayerLoopMethod;
	private MethodInfo setPlayerLoopMethod;
	private Type playerLoopSystemType;
	private FieldInfo loopTypeField;
	private FieldInfo loopSubSystemListField;
	private FieldInfo loopUpdateDelegateField;
	private bool playerLoopInstalled;
	/// <summary>
	/// Shared with PlaybackProbe.stateFlags: index 0 is the Playing event, 1 Stopped and 2
	/// EncounteredError. The probe sets them to 1 on LibVLC's threads, and OnFrameUpdate clears
	/// each with Interlocked.Exchange as it reads it.
	/// </summary>
	private int[] eventFlags;
	private EventHandler<EventArgs> playingHandler;
	private EventHandler<EventArgs> stoppedHandler;
	private EventHandler<EventArgs> errorHandler;
	private EventHandler<MediaPlayerPositionChangedEventArgs> positionChangedHandler;
	/// <summary>
	/// Five values shared with PlaybackProbe and used as their own lock: [0] last position times
	/// 1e9, [1] lowest position since the last reset, [2] event count, [3] highest position since
	/// that low point, [4] Stopwatch timestamp of the last event. Reset clears [1] and [3] to -1.
	/// </summary>
	private long[] positionTrace;
	/// <summary>
	/// Rate tracking for PredictPosition: an anchor sample, the latest sample and its time. A value
	/// of -1 means no sample yet.
	/// </summary>
	private double rateAnchorPosition;
	private double rateAnchorTime;
	private double lastSamplePosition;
	private double lastSampleTime;
	private long lastTraceCount;
	/// <summary>
	/// Seconds needed to cover the whole 0..1 position range, learned from position samples; 0
	/// means not yet estimated, and HandleSeamlessLoop then falls back to mediaLength.
	/// </summary>
	private double estimatedDuration;
	/// <summary>
	/// Smoothed gap between position samples (starting at 0.25 s) and between frame updates
	/// (starting at 1/60 s); both feed the prediction window and the end-of-loop margin.
	/// </summary>
	private double sampleInterval;
	private double lastFrameTime;
	private double frameInterval;
	private double predictedPosition;
	/// <summary>
	/// Last margin, in seconds before the end, that HandleSeamlessLoop used to decide when to
	/// rewind.
	/// </summary>
	private double endMargin;
	private long spareCounter;
	/// <summary>
	/// LibVLC start/stop state machine: playRequested is the caller's intent; started becomes true
	/// once LibVLC reports Playing or Paused; stopping waits for stopConfirmed, which needs a
	/// Stopped event or two idle polls; restartAfterStop makes the stop end in StartPlayback(true).
	/// </summary>
	private bool playRequested;
	private bool started;
	private bool awaitingFirstFrame;
	private bool stopping;
	private bool stopConfirmed;
	private int stoppedPolls;
	private bool restartAfterStop;
	private double stopDeadline;
	private double startDeadline;
	private long mediaLength;
	/// <summary>
	/// True from a replay StartPlayback until LibVLC leaves the idle states; until then
	/// OnFrameUpdate keeps the old texture and waits, failing once startDeadline passes.
	/// </summary>
	private bool replayQueued;
	/// <summary>
	/// mediaPlayer.Time at the previous playing poll, used by DetectLoopWrap to spot a wrap; -1
	/// means no usable previous value. loopCheckAfter holds wrap detection off until that moment.
	/// </summary>
	private long previousLoopTime;
	private double loopCheckAfter;
	private double spareTimeA;
	private double spareTimeB;
	private double lastBlitTime;
	private bool localLoopFile;
	/// <summary>
	/// Chosen in StartLibVlc: always on Linux, macOS and Android, and elsewhere only for local
	/// looping files. It enables the PlayerLoop hook and the predictive rewind in
	/// HandleSeamlessLoop.
	/// </summary>
	private bool useFrameHook;
	/// <summary>
	/// State of one loop rewind: the time and position it started from, its confirmation deadline,
	/// the number of SetPosition attempts in the current batch (up to 3) and whether LibVLC
	/// accepted the last one.
	/// </summary>
	private bool rewindPending;
	private long rewindFromTime;
	private double rewindFromPosition;
	private double rewindDeadline;
	private long traceMark;
	private int rewindAttempts;
	private bool rewindAccepted;
	/// <summary>
	/// Set by Pause and cleared by StartPlayback and StopPlayback; while set, no loop rewind is
	/// requested and DetectLoopWrap skips wrap checks.
	/// </summary>
	private bool pausedByCaller;
	private int spareIndex;
	/// <summary>
	/// Filled by RefreshTrackInfo; aspectRatio stays 0 until track info is first read, and
	/// GetVideoSize uses that as its signal to report the surface size instead of nativeSize.
	/// </summary>
	private double aspectRatio;
	private Size nativeSize;
	private double trackInfoRefreshAt;
	/// <summary>
	/// LibVLC time units per second: 1000 (milliseconds) unless ResolveStateValues recognises the
	/// native changeset that uses microseconds. Every conversion of Time and Length divides or
	/// multiplies by this.
	/// </summary>
	private long timeUnitsPerSecond;
	/// <summary>
	/// Optional TextureHelper methods found by reflection, with argument arrays reused on each
	/// call; slots 0 and 1 are overwritten with the current texture and player before every invoke.
	/// </summary>
	private MethodInfo createNativeTextureMethod;
	private MethodInfo updateTextureMethod;
	private object[] createTextureArgs;
	private object[] updateTextureArgs;
	/// <summary>
	/// Whether OnPrepareCompleted and OnLoopPointReached are subscribed to unityVideoPlayer, so
	/// ReleaseUnityPlayer unsubscribes only what was added.
	/// </summary>
	private bool unityEventsHooked;
	public VideoPlayer unityVideoPlayer;
	public AudioSource audioSource;
	public ImageView surface;
	public bool ended;
	public string lastError;
	public bool playing;
	public bool ready;
	public bool paused;
	private bool audioEnabled;
	public string sourceUrl;
	public string requestedPath;
	public string originalPath;
	private bool looping;
	private GraphicsContext graphicsContext;
	public bool opened;
	public bool hasError;
	private float frameRate;
	private long totalFrames;
	private long playedFrames;
	private int resetCount;
	private long lastFrame;
	private int lastFrameTicks;
	private bool frameAdvanced;
	private int stallCount;
	/// <summary>
	/// Unity-path stall detection in GetPlaybackPosition: the frame counter is sampled only when
	/// frameProbe is 0 (one call in ten), and a stall is counted once the frame has not changed for
	/// 1.7 s.
	/// </summary>
	private int frameProbe;
	private string requestedFile;
	private bool requestedLoop;
	private bool requestedAudio;
	private ImageView requestedSurface;
	private GraphicsContext requestedGraphics;
	/// <summary>
	/// When true, LoadMedia and OnPrepareCompleted keep the existing VideoPlayer component, its
	/// event subscriptions and its render target instead of rebuilding them.
	/// </summary>
	private bool reuseUnityPlayer;
	public bool startPending;
	/// <summary>
	/// Extra stall calls allowed before GetPlaybackPosition reports a position past the end;
	/// computed from PathUtil.b() times 20 in LoadMedia and times 30 in Play.
	/// </summary>
	private int stallTolerance;
	public int lastStartTicks;

	/// <summary>
	/// Read by LoadMedia to choose the backend. Because it is static, the most recent constructor's
	/// choice applies to every later LoadMedia call on any instance.
	/// </summary>
	public static bool NativeBackendAllowed = true;

	/// <summary>
	/// Reports the video's pixel size, or 0x0 when nothing is known yet. The LibVLC path uses the
	/// track size after the first RefreshTrackInfo; the Unity path prefers the VideoPlayer's size
	/// once its height is nonzero. Otherwise both fall back to the surface's drawState values.
	/// </summary>
	public Size GetVideoSize()
	{
		Size result;

		if (usingLibVlc)
		{
			if (aspectRatio == 0.0)
			{
				if (surface != null && surface.drawState != null)
				{
					result = new Size(surface.drawState.a(), surface.drawState.b());
				}
				else
				{
					result = new Size(0, 0);
				}
			}
			else
			{
				result = nativeSize;
			}
		}
		else if (unityVideoPlayer != null && unityVideoPlayer.height > 0L)
		{
			result = new Size((int)unityVideoPlayer.width, (int)unityVideoPlayer.height);
		}
		else if (surface != null && surface.drawState != null)
		{
			result = new Size(surface.drawState.a(), surface.drawState.b());
		}
		else
		{
			result = new Size(0, 0);
		}
		return result;
	}

	/// <summary>
	/// Caches the first positive frame rate and returns it; 0 means unknown. On LibVLC the rate is
	/// read from the selected video track only after started: 30000/1001 gives about 29.97, and a
	/// zero denominator leaves it 0 for a later try. LoadMedia and StartLibVlc reset the cache.
	/// </summary>
	public float GetFrameRate()
	{
		float result;

		if (usingLibVlc)
		{
			if (frameRate <= 0f && mediaPlayer != null && started)
			{
				using (var track = mediaPlayer.SelectedTrack(TrackType.Video))
				{
					if (track != null && track.Data.Video.FrameRateDen > 0L)
					{
						frameRate = (float)((double)track.Data.Video.FrameRateNum / track.Data.Video.FrameRateDen);
					}
				}
			}
			result = frameRate;
		}
		else
		{
			if (playing && frameRate <= 0f)
			{
				frameRate = unityVideoPlayer.frameRate;
			}
			result = frameRate;
		}
		return result;
	}

	/// <summary>
	/// Returns the total length, in hundredths of a second when hundredths is true and in frames
	/// otherwise; 0 when unknown. LibVLC divides mediaLength by a hundredth of the unit: 125000 ms
	/// / 10 = 12500. The Unity path computes frames / fps * 100: 900 frames at 30 fps gives 3000.
	/// </summary>
	public long GetPlaybackTime(bool hundredths)
	{
		long result = default;

		if (usingLibVlc)
		{
			if (mediaPlayer != null && mediaPlayer.Length > 0L)
			{
				mediaLength = mediaPlayer.Length;
			}
			if (hundredths)
			{
				result = mediaLength / (timeUnitsPerSecond / 100L);
			}
			else
			{
				result = GetDuration();
			}
		}
		else if (playing)
		{
			if (hundredths)
			{
				if (GetFrameRate() > 0f)
				{
					result = (long)Math_.Round((double)(GetDuration() / GetFrameRate() * 100f));
				}
				else
				{
					result = 0L;
				}
			}
			else
			{
				result = GetDuration();
			}
		}
		return result;
	}

	/// <summary>
	/// Current position in hundredths or frames; 0 when idle, stopping or unknown. On LibVLC,
	/// frames = floor(time * fps / unitsPerSecond), so 2500 ms at 24 fps gives 60.
	/// </summary>
	public long GetPlaybackPosition(bool hundredths)
	{
		if (usingLibVlc)
		{
			if (mediaPlayer == null || !playRequested || stopping)
			{
				return 0L;
			}
			long time = Math_.Max(0L, mediaPlayer.Time);
			if (hundredths)
			{
				return time / (timeUnitsPerSecond / 100L);
			}
			if (GetFrameRate() <= 0f)
			{
				return 0L;
			}
			return (long)Math_.Floor(time * (double)GetFrameRate() / timeUnitsPerSecond);
		}
		if (!playing)
		{
			return 0L;
		}
		if (hundredths)
		{
			if (GetFrameRate() > 0f && GetPlaybackTime(true) > 0L)
			{
				return (long)Math_.Round((double)(unityVideoPlayer.frame / GetFrameRate() * 100f));
			}
			return 0L;
		}
		// Unity frame path. Calls where frameProbe is not 0 keep frame at 0 and do not sample, so
		// only the stall branch can act on them.
		long frame = 0L;
		if (frameProbe > 9)
		{
			frameProbe = 0;
		}
		if (frameProbe == 0)
		{
			frame = unityVideoPlayer.frame;
		}
		if ((frame != lastFrame | lastFrameTicks == 0) && frameProbe == 0)
		{
			if (frame > 0L)
			{
				frameAdvanced = true;
			}
			lastFrameTicks = Environment.TickCount;
			lastFrame = frame;
			stallCount = 0;
		}
		else if (Environment.TickCount - lastFrameTicks > 1700 && frameAdvanced && !paused)
		{
			if (stallCount < 500)
			{
				stallCount++;
			}
			// Past 100 + stallTolerance stalled calls, the method returns the total frame count
			// plus 600, a value beyond the reported length.
			if (stallCount > 100 + stallTolerance)
			{
				long ahead = GetPlaybackTime(false) + 600L;
				frameProbe++;
				return ahead;
			}
		}
		frameProbe++;
		return lastFrame;
	}

	/// <summary>
	/// Seeks to a position given in hundredths or frames. On LibVLC the target is computed in
	/// decimal, clamped to the media length and rounded to whole time units. Nothing happens while
	/// stopping, when the media is not seekable, or when a frame target is given but the frame rate
	/// is unknown.
	/// </summary>
	public void SetPlaybackPosition(bool hundredths, long value)
	{
		if (usingLibVlc)
		{
			if (mediaPlayer != null && playRequested && !stopping && mediaPlayer.IsSeekable)
			{
				decimal target = new decimal(Math_.Max(0L, value));
				if (hundredths)
				{
					target = decimal.Multiply(target, new decimal(timeUnitsPerSecond / 100L));
				}
				else
				{
					if (GetFrameRate() <= 0f)
					{
						return;
					}
					// Frames to time units: frame 300 at 25 fps with millisecond units gives 300 *
					// 1000 / 25 = 12000.
					target = decimal.Divide(decimal.Multiply(target, new decimal(timeUnitsPerSecond)), new decimal(GetFrameRate()));
				}
				target = Math_.Min(target, new decimal(long.MaxValue));
				if (mediaLength > 0L)
				{
					target = Math_.Min(target, new decimal(mediaLength));
				}
				if (!mediaPlayer.SetTime(Convert.ToInt64(target), false))
				{
					lastError = "LibVLC could not seek to the requested position.";
					return;
				}
				// After a successful seek, rewind tracking is cleared and loop-wrap detection is
				// held off for 1 s, so a backward jump is not taken as the media looping.
				ResetRewind();
				rewindCooldownUntil = 0.0;
				previousLoopTime = -1L;
				loopCheckAfter = Now() + 1.0;
			}
		}
		else if (playing)
		{
			if (hundredths)
			{
				if (GetFrameRate() > 0f && GetPlaybackTime(true) > 0L)
				{
					// Hundredths to frames on the Unity path: 1500 at 30 fps gives 1500 / (100 /
					// 30) = 450.
					unityVideoPlayer.frame = (long)Math_.Round((double)(value / (100f / GetFrameRate())));
					return;
				}
			}
			else
			{
				unityVideoPlayer.frame = value;
				stallCount = 0;
			}
		}
	}

	/// <summary>
	/// Total length in frames: LibVLC computes round(length * fps / unitsPerSecond), so 10000 ms at
	/// 30 fps gives 300. The Unity path caches the VideoPlayer's frameCount while playing. Both
	/// give 0 when unknown.
	/// </summary>
	public long GetDuration()
	{
		long result;

		if (usingLibVlc)
		{
			if (mediaPlayer != null && mediaPlayer.Length > 0L)
			{
				mediaLength = mediaPlayer.Length;
			}
			if (mediaLength <= 0L || GetFrameRate() <= 0f)
			{
				result = 0L;
			}
			else
			{
				result = (long)Math_.Round(mediaLength * (double)GetFrameRate() / timeUnitsPerSecond);
			}
		}
		else
		{
			if (playing && totalFrames <= 0L)
			{
				totalFrames = (long)unityVideoPlayer.frameCount;
			}
			result = totalFrames;
		}
		return result;
	}

	public LibVlcVideoPlayer(string filename, bool loop, bool audio, ImageView view, GraphicsContext graphics) : this(filename, loop, audio, view, graphics, false)
	{
	}

	/// <summary>
	/// The -1 values set here mean "no sample yet" for the tracking fields. Loading starts straight
	/// from the constructor through LoadMedia.
	/// </summary>
	public LibVlcVideoPlayer(string filename, bool loop, bool audio, ImageView view, GraphicsContext graphics, bool forceNative)
	{
		forwardProgressPosition = -1;
		lastTime = -1;
		lastPosition = -1;
		androidLastFrame = -1;
		lastUpdateFrame = -1;
		rateAnchorPosition = -1;
		lastSamplePosition = -1;
		sampleInterval = 0.25;
		frameInterval = 0.016666666666666666;
		predictedPosition = -1;
		previousLoopTime = -1;
		lastBlitTime = -1;
		rewindFromPosition = -1;
		spareIndex = -1;
		nativeSize = new Size(0, 0);
		timeUnitsPerSecond = 1000L;
		unityVideoPlayer = null;
		audioSource = null;
		surface = null;
		frameProbe = 0;
		stallTolerance = 0;
		// NativeBackendAllowed is static: each instance sets it for its own LoadMedia.
		NativeBackendAllowed = !(Application.platform == RuntimePlatform.WindowsPlayer & !forceNative);
		LoadMedia(filename, loop, audio, view, graphics);
	}

	/// <summary>
	/// Restarts playback from the beginning. On LibVLC this only asks for a stop with restart;
	/// OnFrameUpdate calls StartPlayback(true) once the stop is confirmed. The Unity path restarts
	/// the existing component directly and marks it for reuse.
	/// </summary>
	public void Play()
	{
		if (usingLibVlc)
		{
			ended = false;
			StopPlayback(true);
		}
		else
		{
			Close();
			stallTolerance = Convert.ToInt32(PathUtil.b() * 30f);
			startPending = true;
			ready = false;
			opened = true;
			playing = true;
			paused = false;
			playedFrames = 0L;
			lastFrame = 0L;
			lastFrameTicks = 0;
			stallCount = 0;
			frameAdvanced = false;
			frameProbe = 0;
			playedFrames = 0L;
			reuseUnityPlayer = true;
			unityVideoPlayer.Play();
			startPending = true;
			ready = false;
			opened = true;
			playing = true;
			paused = false;
			playedFrames = 0L;
			lastFrame = 0L;
			lastFrameTicks = 0;
			stallCount = 0;
			frameAdvanced = false;
			frameProbe = 0;
			// The stall timer starts from this Play call, not from 0.
			lastFrameTicks = Environment.TickCount;
		}
	}

	/// <summary>
	/// Resets the error and progress flags, stores the request, turns the path into a URL and
	/// starts the chosen backend. A null or empty filename only sets hasError. On LibVLC,
	/// StartLibVlc reports failures through hasError and lastError; its return value is not used
	/// here.
	/// </summary>
	public void LoadMedia(string filename, bool loop, bool audio, ImageView view, GraphicsContext graphics)
	{
		hasError = false;
		lastError = null;
		frameRate = 0f;
		totalFrames = 0L;
		paused = false;
		ready = false;
		ended = false;
		PathUtil.cuh();
		stallTolerance = Convert.ToInt32(PathUtil.b() * 20f);
		looping = loop;
		requestedFile = filename;
		requestedAudio = audio;
		requestedSurface = view;
		requestedGraphics = graphics;
		if (filename == null)
		{
			hasError = true;
		}
		else if (filename.Length < 1)
		{
			hasError = true;
		}
		else
		{
			requestedPath = filename;
			filename = filename.Replace("\\", "/");
			if (!filename.ToLower().StartsWith("http") & !filename.ToLower().StartsWith("file"))
			{
				if (filename.StartsWith("/"))
				{
					filename = "file://" + filename;
				}
				else
				{
					filename = "file:///" + filename;
				}
			}
			if (NativeBackendAllowed)
			{
				StartLibVlc(filename, loop, audio, view, graphics);
			}
			else
			{
				// Switching from LibVLC to Unity tears down the native player first and forces a
				// fresh VideoPlayer component.
				if (usingLibVlc)
				{
					ReleaseLibVlc();
					usingLibVlc = false;
					reuseUnityPlayer = false;
				}
				if (view != null)
				{
					surface = view;
				}
				graphicsContext = graphics;
				sourceUrl = filename;
				audioEnabled = audio;
				try
				{
					// The components go on the GameObject named "Main Camera". If no such object
					// exists, AddComponent throws, and the outer catch turns that into hasError.
					GameObject camera = GameObject.Find("Main Camera");
					if (!reuseUnityPlayer)
					{
						ReleaseUnityPlayer();
						unityVideoPlayer = (VideoPlayer)camera.AddComponent(typeof(VideoPlayer));
						audioSource = (AudioSource)camera.AddComponent(typeof(AudioSource));
					}
					unityVideoPlayer.playOnAwake = false;
					unityVideoPlayer.renderMode = VideoRenderMode.RenderTexture;
					unityVideoPlayer.source = VideoSource.Url;
					unityVideoPlayer.url = sourceUrl;
					unityVideoPlayer.isLooping = loop;
					// A failure while routing audio is ignored, so the video can still play.
					try
					{
						if (!audioEnabled)
						{
							unityVideoPlayer.audioOutputMode = VideoAudioOutputMode.None;
						}
						else
						{
							unityVideoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
							unityVideoPlayer.SetTargetAudioSource(0, audioSource);
						}
					}
					catch (Exception)
					{
					}
					if (!reuseUnityPlayer && surface == null)
					{
						Canvas canvas = new Canvas();
						canvas.a(240);
						canvas.b(240);
						surface = new ImageView(canvas, graphicsContext);
					}
					if (!reuseUnityPlayer)
					{
						unityVideoPlayer.prepareCompleted += OnPrepareCompleted;
						unityVideoPlayer.loopPointReached += OnLoopPointReached;
					}
					unityEventsHooked = true;
					// Prepare is asynchronous; OnPrepareCompleted finishes set-up and starts
					// playback.
					unityVideoPlayer.Prepare();
				}
				catch (Exception)
				{
					hasError = true;
				}
			}
		}
	}

	/// <summary>
	/// Unity loop-end handler; ignores other players and the LibVLC mode. Non-looping playback
	/// stops. Looping playback resets the stall detectors, because the frame counter goes back to
	/// the start.
	/// </summary>
	public void OnLoopPointReached(VideoPlayer source)
	{
		if (!usingLibVlc && ReferenceEquals(source, unityVideoPlayer))
		{
			ended = true;
			if (!looping)
			{
				playing = false;
			}
			else
			{
				lastFrameTicks = 0;
				playedFrames = 0L;
				lastFrame = 0L;
				lastFrameTicks = 0;
				stallCount = 0;
				frameAdvanced = false;
				frameProbe = 0;
				lastFrameTicks = Environment.TickCount;
			}
			ready = false;
		}
	}

	/// <summary>
	/// Finishes Unity start-up. On first preparation it replaces the surface's textures with an
	/// ARGB32 RenderTexture the size of the video, then plays. Any exception sets hasError and
	/// calls Release, which also disposes the surface.
	/// </summary>
	public void OnPrepareCompleted(VideoPlayer source)
	{
		if (!usingLibVlc && ReferenceEquals(source, unityVideoPlayer))
		{
			ready = false;
			try
			{
				if (!reuseUnityPlayer)
				{
					if (surface.RenderTarget != null)
					{
						try
						{
							DestroyImmediate(surface.RenderTarget);
						}
						catch (Exception)
						{
						}
						surface.RenderTarget = null;
					}
					if (surface.Texture != null)
					{
						try
						{
							DestroyImmediate(surface.Texture);
						}
						catch (Exception)
						{
						}
						surface.Texture = null;
					}
					surface.drawState.a(Convert.ToInt32(unityVideoPlayer.texture.width));
					surface.drawState.b(Convert.ToInt32(unityVideoPlayer.texture.height));
					surface.drawState.c(Convert.ToInt32(unityVideoPlayer.texture.width));
					surface.drawState.d(Convert.ToInt32(unityVideoPlayer.texture.height));
					surface.RenderTarget = new RenderTexture(Convert.ToInt32(unityVideoPlayer.texture.width), Convert.ToInt32(unityVideoPlayer.texture.height), 0, RenderTextureFormat.ARGB32);
					unityVideoPlayer.targetTexture = surface.RenderTarget;
				}
				lastFrameTicks = 0;
				playedFrames = 0L;
				lastFrame = 0L;
				lastFrameTicks = 0;
				stallCount = 0;
				frameProbe = 0;
				frameAdvanced = false;
				unityVideoPlayer.Play();
				lastFrameTicks = 0;
				playedFrames = 0L;
				lastFrame = 0L;
				lastFrameTicks = 0;
				stallCount = 0;
				frameProbe = 0;
				frameAdvanced = false;
				ready = true;
				playing = true;
				startPending = false;
				opened = true;
				lastStartTicks = Environment.TickCount;
			}
			catch (Exception)
			{
				hasError = true;
				playing = false;
				opened = false;
				try
				{
					Release();
				}
				catch (Exception)
				{
				}
			}
		}
	}

	/// <summary>
	/// LibVLC stops asynchronously with no restart. Unity stops only an opened player, ignoring
	/// exceptions from Stop.
	/// </summary>
	public void Stop()
	{
		if (usingLibVlc)
		{
			StopPlayback(false);
		}
		else if (opened)
		{
			try
			{
				unityVideoPlayer.Stop();
			}
			catch (Exception)
			{
			}
			ready = false;
			playedFrames = 0L;
			playing = false;
		}
	}

	/// <summary>
	/// LibVLC pauses only while playing, not stopping, and when the media reports CanPause. The
	/// pausedByCaller mark keeps the loop logic from rewinding a paused stream.
	/// </summary>
	public void Pause()
	{
		if (usingLibVlc)
		{
			if (mediaPlayer != null && playing && !stopping && mediaPlayer.CanPause)
			{
				pausedByCaller = true;
				mediaPlayer.SetPause(true);
				paused = true;
			}
		}
		else if (playing & !paused)
		{
			unityVideoPlayer.Pause();
			paused = true;
		}
	}

	/// <summary>
	/// On LibVLC, Close is an asynchronous stop that also clears opened; the native player and
	/// textures stay allocated until Release or the next load.
	/// </summary>
	public void Close()
	{
		if (usingLibVlc)
		{
			StopPlayback(false);
			opened = false;
		}
		else
		{
			if (opened & playing)
			{
				Stop();
			}
			playedFrames = 0L;
			ready = false;
			opened = false;
			playing = false;
			paused = false;
		}
	}

	/// <summary>
	/// Releases both backends and then the surface. The surface field is cleared before
	/// ReleaseResources, so an exception still leaves it detached; the message goes into lastError.
	/// Also subscribed to Application.quitting while LibVLC callbacks are registered.
	/// </summary>
	public void Release()
	{
		ReleaseLibVlc();
		ReleaseUnityPlayer();
		if (surface != null)
		{
			ImageView released = surface;
			surface = null;
			try
			{
				released.ReleaseResources();
			}
			catch (Exception ex)
			{
				lastError = ex.Message;
			}
		}
		opened = false;
		playing = false;
		paused = false;
		ready = false;
		startPending = false;
	}

	/// <summary>
	/// Builds a fresh LibVLC pipeline: it tears down any previous player, takes a reference to the
	/// shared LibVLC instance, resolves state layout and texture helpers, creates the Media with
	/// options, wires the event probe and per-frame callbacks, and requests play. Any exception
	/// goes to Fail, and the method returns false.
	/// </summary>
	private bool StartLibVlc(string filename, bool loop, bool audio, ImageView view, GraphicsContext graphics)
	{
		ReleaseLibVlc();
		ReleaseUnityPlayer();
		failed = false;
		failedRefreshFaulted = false;
		usingLibVlc = true;
		opened = false;
		hasError = false;
		lastError = null;
		playing = false;
		paused = false;
		ready = false;
		ended = false;
		startPending = false;
		frameRate = 0f;
		totalFrames = 0L;
		mediaLength = 0L;
		androidStartup = Application.platform == RuntimePlatform.Android;
		androidWarmupStarted = false;
		androidWarmupFrames = 2;
		androidLastFrame = -1;
		androidWarmupUntil = 0.0;
		ResetFrameCounters();
		bool result;
		try
		{
			PlaybackProbe probe = new PlaybackProbe();
			if (string.IsNullOrWhiteSpace(filename))
			{
				throw new ArgumentException("A video filename or absolute media URL is required.", "filename");
			}
			graphicsContext = graphics;
			requestedGraphics = graphics;
			sourceUrl = filename;
			requestedPath = filename;
			originalPath = filename;
			requestedFile = filename;
			looping = loop;
			requestedLoop = loop;
			audioEnabled = audio;
			requestedAudio = audio;
			reuseUnityPlayer = false;
			// A new view replaces the current surface, whose resources are released first; without
			// either, a 240x240 placeholder surface is created.
			if (view != null && view != surface)
			{
				if (surface != null)
				{
					surface.ReleaseResources();
				}
				surface = view;
			}
			if (surface == null)
			{
				Canvas canvas = new Canvas();
				canvas.a(240);
				canvas.b(240);
				surface = new ImageView(canvas, graphicsContext);
			}
			requestedSurface = surface;
			if (androidStartup)
			{
				PrepareAndroidTarget();
			}
			if (sharedLibVlc == null)
			{
				// Core.Initialize runs only when the shared instance is first created.
				Core.Initialize(Application.dataPath);
				sharedLibVlc = new LibVLC(new string[0]);
			}
			libVlc = sharedLibVlc;
			sharedLibVlcUsers++;
			// Must follow the libVlc assignment, because ResolveStateValues reads libVlc.Changeset
			// to choose time units.
			ResolveStateValues();
			mediaPlayer = new MediaPlayer(libVlc);
			// Runs after the MediaPlayer exists, because the helper argument arrays capture it.
			ResolveTextureHelper();
			string location = filename.Trim(new char[]
			{
				'"'
			});
			// Throws UriFormatException for a string that is not a valid URI; the catch below
			// turns that into Fail.
			Uri mediaUri = new Uri(location);
			media = new Media(mediaUri, new string[0]);
			RuntimePlatform platform = Application.platform;
			bool desktopUnix = platform == RuntimePlatform.LinuxPlayer || platform == RuntimePlatform.LinuxEditor || platform == RuntimePlatform.OSXPlayer || platform == RuntimePlatform.OSXEditor;
			bool localLoop = loop && mediaUri.IsAbsoluteUri && mediaUri.IsFile && (string.IsNullOrEmpty(mediaUri.Host) || mediaUri.IsLoopback);
			localLoopFile = localLoop;
			bool tunedLoop = localLoopFile && platform != RuntimePlatform.Android;
			bool otherDesktop = !desktopUnix && platform != RuntimePlatform.Android;
			useFrameHook = (desktopUnix || platform == RuntimePlatform.Android || (localLoopFile && otherDesktop));
			// File caching in ms for local looping files: Linux/macOS 25, other non-Android
			// platforms 50, Android 100. Other media get no caching option (-1). Trace: Linux gets
			// 50 from the first choice, and tunedLoop then sets 25.
			int caching = (localLoop && desktopUnix) ? 50 : ((localLoop && platform == RuntimePlatform.Android) ? 100 : -1);
			if (tunedLoop)
			{
				caching = desktopUnix ? 25 : 50;
			}
			int cachingMs = -1;
			if (caching >= 0)
			{
				cachingMs = Math_.Min(60000, caching);
				media.AddOption(":file-caching=" + cachingMs.ToString(CultureInfo.InvariantCulture));
			}
			bool lowDelay = localLoop && desktopUnix || tunedLoop;
			if (lowDelay)
			{
				media.AddOption(":low-delay");
			}
			if (!audio)
			{
				media.AddOption(":no-audio");
			}
			if (loop)
			{
				// Looping media repeats up to 65535 times at the input level, in addition to the
				// restart and rewind logic in OnFrameUpdate.
				media.AddOption(":input-repeat=" + ushort.MaxValue.ToString(CultureInfo.InvariantCulture));
			}
			mediaPlayer.Media = media;
			// The probe holds the arrays and this player keeps references to the same arrays, so
			// the two sides share state without the probe referencing the player.
			probe.stateFlags = new int[3];
			eventFlags = probe.stateFlags;
			playingHandler = new EventHandler<EventArgs>(probe.OnPlaying);
			stoppedHandler = new EventHandler<EventArgs>(probe.OnStopped);
			errorHandler = new EventHandler<EventArgs>(probe.OnEncounteredError);
			probe.positionTrace = new long[]
			{
				-1L,
				-1L,
				0L,
				-1L,
				0L
			};
			positionTrace = probe.positionTrace;
			positionChangedHandler = new EventHandler<MediaPlayerPositionChangedEventArgs>(probe.OnPositionChanged);
			// The handler delegates are kept in fields so ReleaseLibVlc can unsubscribe the same
			// instances.
			mediaPlayer.PositionChanged += positionChangedHandler;
			mediaPlayer.Playing += playingHandler;
			mediaPlayer.Stopped += stoppedHandler;
			mediaPlayer.EncounteredError += errorHandler;
			// OnFrameUpdate runs before rendering and, when useFrameHook is set, also from the
			// PlayerLoop Update hook; lastUpdateFrame limits it to one run per frame.
			Application.onBeforeRender += OnFrameUpdate;
			InstallPlayerLoopHook();
			Application.quitting += Release;
			callbacksRegistered = true;
			lastUpdateFrame = -1;
			// Play is requested only after all handlers are attached, so events raised by starting
			// playback reach the probe.
			StartPlayback(false);
			result = true;
		}
		catch (Exception ex)
		{
			Fail(ex.GetBaseException().Message);
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Maps the required VLCState names to their values, throwing if any is missing; Buffering is
	/// optional and becomes int.MinValue, which matches no real state. For the changeset prefix
	/// checked below, each listed value must equal its list index, and time units switch from
	/// milliseconds to microseconds.
	/// </summary>
	private void ResolveStateValues()
	{
		Type stateType = typeof(VLCState);
		string[] names = new string[]
		{
			"NothingSpecial",
			"Opening",
			"Playing",
			"Paused",
			"Stopped",
			"Stopping",
			"Error"
		};
		VLCState[] values = new VLCState[names.Length];
		List<string> layout = new List<string>();
		for (int i = 0; i < names.Length; i++)
		{
			if (!Enum.IsDefined(stateType, names[i]))
			{
				throw new InvalidOperationException("The loaded LibVLCSharp DLL has no VLCState." + names[i] + ". Use a matching VLC for Unity managed/native package.");
			}
			values[i] = (VLCState)Enum.Parse(stateType, names[i], false);
			layout.Add(names[i] + "=" + ((int)values[i]).ToString(CultureInfo.InvariantCulture));
		}
		stateNothingSpecial = values[0];
		stateOpening = values[1];
		statePlaying = values[2];
		statePaused = values[3];
		stateStopped = values[4];
		stateStopping = values[5];
		stateError = values[6];
		if (Enum.IsDefined(stateType, "Buffering"))
		{
			stateBuffering = (VLCState)Enum.Parse(stateType, "Buffering", false);
			layout.Add("Buffering=" + ((int)stateBuffering).ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			stateBuffering = (VLCState)int.MinValue;
			layout.Add("Buffering=absent");
		}
		stateLayout = string.Join(",", layout.ToArray());
		lastState = stateNothingSpecial;
		timeUnitsPerSecond = 1000L;
		timeUnitSource = "legacy uploaded-binding assumption (milliseconds)";
		if ((libVlc.Changeset ?? string.Empty).Trim().StartsWith("2b3db14", StringComparison.OrdinalIgnoreCase))
		{
			for (int j = 0; j < values.Length; j++)
			{
				if ((int)values[j] != j)
				{
					throw new InvalidOperationException("Native VLC 2b3db14 and the loaded LibVLCSharp state layout disagree: " + stateLayout + ". Deploy the matching managed DLL from the VLC for Unity package used on Linux.");
				}
			}
			timeUnitsPerSecond = 1000000L;
			timeUnitSource = "verified native changeset 2b3db14 (microseconds)";
		}
	}

	/// <summary>
	/// Begins or restarts playback; does nothing after a failure. A replay of an opened, ready
	/// stream with a created render target keeps ready true, so the last frame stays on screen
	/// until the new one arrives. It clears the event flags and stop state, sets a 30 s first-frame
	/// deadline, and throws if LibVLC rejects Play.
	/// </summary>
	private void StartPlayback(bool replay = false)
	{
		if (mediaPlayer != null && media != null && !failed)
		{
			bool keepFrame = replay && opened && ready && surface != null && surface.RenderTarget != null && surface.RenderTarget.IsCreated();
			ResetRewind();
			rewindCooldownUntil = 0.0;
			pausedByCaller = false;
			replayQueued = replay;
			previousLoopTime = -1L;
			loopCheckAfter = 0.0;
			// Clears event flags left over from the previous run so they are not read as events
			// for this one.
			Interlocked.Exchange(ref eventFlags[0], 0);
			Interlocked.Exchange(ref eventFlags[1], 0);
			Interlocked.Exchange(ref eventFlags[2], 0);
			stopping = false;
			stopConfirmed = false;
			stoppedPolls = 0;
			stopDeadline = 0.0;
			restartAfterStop = false;
			playRequested = true;
			started = false;
			awaitingFirstFrame = true;
			trackInfoRefreshAt = 0.0;
			startDeadline = Now() + 30.0;
			playing = (replay && opened);
			paused = false;
			ready = keepFrame;
			startPending = !keepFrame;
			ResetFrameCounters();
			if (!mediaPlayer.Play())
			{
				throw new InvalidOperationException("LibVLC rejected the play request for: " + sourceUrl);
			}
		}
	}

	/// <summary>
	/// Records stop intent at once, then issues the stop only when none is in progress, or when a
	/// replay was queued. It returns early if a stop is already confirmed and LibVLC is idle, or if
	/// LibVLC is already Stopping. A rejected Stop counts as an error only when the player is not
	/// already idle or stopping. OnFrameUpdate completes the stop within the 10 s deadline.
	/// </summary>
	private void StopPlayback(bool restart)
	{
		ResetRewind();
		rewindCooldownUntil = 0.0;
		pausedByCaller = false;
		if (mediaPlayer != null)
		{
			bool wasReplayQueued = replayQueued;
			replayQueued = false;
			previousLoopTime = -1L;
			playRequested = restart;
			restartAfterStop = restart;
			playing = false;
			paused = false;
			ready = false;
			startPending = restart;
			ResetFrameCounters();
			if (!stopping || wasReplayQueued)
			{
				try
				{
					stopping = true;
					stopDeadline = Now() + 10.0;
					VLCState state = mediaPlayer.State;
					if (!wasReplayQueued && stopConfirmed)
					{
						if (state == stateStopped || state == stateNothingSpecial)
						{
							return;
						}
					}
					stopConfirmed = false;
					stoppedPolls = 0;
					if (state == stateStopping && !wasReplayQueued)
					{
						return;
					}
					if (!mediaPlayer.Stop())
					{
						state = mediaPlayer.State;
						if (state != stateStopped && state != stateNothingSpecial && state != stateStopping)
						{
							throw new InvalidOperationException("LibVLC rejected the stop request (state: " + state.ToString() + ").");
						}
					}
				}
				catch (Exception ex)
				{
					Fail(ex.GetBaseException().Message);
				}
			}
		}
	}

	/// <summary>
	/// Inserts OnFrameUpdate into the Update phase of Unity's PlayerLoop through reflection, trying
	/// both the current and the experimental namespace. Any mismatch or exception leaves the hook
	/// off, and onBeforeRender alone then drives the updates.
	/// </summary>
	private void InstallPlayerLoopHook()
	{
		if (useFrameHook && !playerLoopInstalled)
		{
			try
			{
				Type playerLoopType = null;
				string[] typeNames = new string[]
				{
					"UnityEngine.LowLevel.PlayerLoop",
					"UnityEngine.Experimental.LowLevel.PlayerLoop"
				};
				for (int i = 0; i < typeNames.Length; i++)
				{
					string typeName = typeNames[i];
					Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
					for (int j = 0; j < assemblies.Length; j++)
					{
						playerLoopType = assemblies[j].GetType(typeName, false);
						if (playerLoopType != null)
						{
							break;
						}
					}
					if (playerLoopType != null)
					{
						break;
					}
				}
				if (playerLoopType == null)
				{
					return;
				}
				BindingFlags staticFlags = BindingFlags.Static | BindingFlags.Public;
				BindingFlags instanceFlags = BindingFlags.Instance | BindingFlags.Public;
				getPlayerLoopMethod = playerLoopType.GetMethod("GetCurrentPlayerLoop", staticFlags, null, Type.EmptyTypes, null);
				if (getPlayerLoopMethod == null)
				{
					return;
				}
				playerLoopSystemType = getPlayerLoopMethod.ReturnType;
				if (!playerLoopSystemType.IsValueType)
				{
					throw new NotSupportedException("The installed Unity PlayerLoopSystem is not a structure.");
				}
				setPlayerLoopMethod = playerLoopType.GetMethod("SetPlayerLoop", staticFlags, null, new Type[]
				{
					playerLoopSystemType
				}, null);
				loopTypeField = playerLoopSystemType.GetField("type", instanceFlags);
				loopSubSystemListField = playerLoopSystemType.GetField("subSystemList", instanceFlags);
				loopUpdateDelegateField = playerLoopSystemType.GetField("updateDelegate", instanceFlags);
				if (setPlayerLoopMethod == null || loopTypeField == null || loopSubSystemListField == null || loopUpdateDelegateField == null)
				{
					throw new NotSupportedException("The installed Unity PlayerLoop API has an unsupported signature.");
				}
				if (loopTypeField.FieldType != typeof(Type) || loopSubSystemListField.FieldType != playerLoopSystemType.MakeArrayType() || !typeof(Delegate).IsAssignableFrom(loopUpdateDelegateField.FieldType))
				{
					throw new NotSupportedException("The installed Unity PlayerLoop fields have unsupported types.");
				}
				Action update = OnFrameUpdate;
				// The delegate is created as the field's own delegate type, bound to
				// OnFrameUpdate, because the update field cannot take an Action directly.
				playerLoopDelegate = Delegate.CreateDelegate(loopUpdateDelegateField.FieldType, RuntimeHelpers.GetObjectValue(update.Target), update.Method);
				ValueType loop = (ValueType)getPlayerLoopMethod.Invoke(null, null);
				if (UpdatePlayerLoop(loop, true))
				{
					setPlayerLoopMethod.Invoke(null, new object[]
					{
						loop
					});
					playerLoopInstalled = true;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Removes the hook from the current loop, swallowing errors, and always clears the cached
	/// reflection handles, so the next install resolves them again.
	/// </summary>
	private void RemovePlayerLoopHook()
	{
		try
		{
			if (playerLoopDelegate != null && getPlayerLoopMethod != null && setPlayerLoopMethod != null)
			{
				ValueType loop = (ValueType)getPlayerLoopMethod.Invoke(null, null);
				if (UpdatePlayerLoop(loop, false))
				{
					setPlayerLoopMethod.Invoke(null, new object[]
					{
						loop
					});
				}
			}
		}
		catch (Exception)
		{
		}
		finally
		{
			playerLoopInstalled = false;
			playerLoopDelegate = null;
			getPlayerLoopMethod = null;
			setPlayerLoopMethod = null;
			playerLoopSystemType = null;
			loopTypeField = null;
			loopSubSystemListField = null;
			loopUpdateDelegateField = null;
		}
	}

	/// <summary>
	/// Recursively edits a boxed PlayerLoopSystem: SetValue changes the box itself, so callers
	/// store the same box back into their list. Install: at the Update node, existing copies of the
	/// delegate are removed and a new subsystem typed LibVlcVideoPlayer is appended; above that
	/// node, recursion stops at the first child that changed. Remove: matching entries are dropped
	/// at every depth. The array is rebuilt only when something changed.
	/// </summary>
	private bool UpdatePlayerLoop(ValueType system, bool install)
	{
		List<ValueType> subSystems = new List<ValueType>();
		Array current = loopSubSystemListField.GetValue(system) as Array;
		if (current != null)
		{
			for (int i = 0; i < current.Length; i++)
			{
				subSystems.Add((ValueType)current.GetValue(i));
			}
		}
		Type systemType = loopTypeField.GetValue(system) as Type;
		bool isUpdate = systemType != null && (string.Compare(systemType.FullName, "UnityEngine.PlayerLoop.Update", false) == 0 || string.Compare(systemType.FullName, "UnityEngine.Experimental.PlayerLoop.Update", false) == 0);
		bool changed = false;
		if (install && isUpdate)
		{
			// The list is walked backwards so RemoveAt does not shift entries that are still to be
			// visited.
			for (int j = subSystems.Count - 1; j >= 0; j--)
			{
				if (object.Equals(RuntimeHelpers.GetObjectValue(loopUpdateDelegateField.GetValue(subSystems[j])), playerLoopDelegate))
				{
					subSystems.RemoveAt(j);
				}
			}
			ValueType hook = (ValueType)Activator.CreateInstance(playerLoopSystemType);
			loopTypeField.SetValue(hook, typeof(LibVlcVideoPlayer));
			loopUpdateDelegateField.SetValue(hook, playerLoopDelegate);
			subSystems.Add(hook);
			changed = true;
		}
		else
		{
			for (int k = subSystems.Count - 1; k >= 0; k--)
			{
				ValueType entry = subSystems[k];
				if (!install && object.Equals(RuntimeHelpers.GetObjectValue(loopUpdateDelegateField.GetValue(entry)), playerLoopDelegate))
				{
					subSystems.RemoveAt(k);
					changed = true;
				}
				else if (UpdatePlayerLoop(entry, install))
				{
					subSystems[k] = entry;
					changed = true;
					if (install)
					{
						break;
					}
				}
			}
		}
		if (changed)
		{
			Array updated = Array.CreateInstance(playerLoopSystemType, subSystems.Count);
			for (int l = 0; l < subSystems.Count; l++)
			{
				updated.SetValue(subSystems[l], l);
			}
			loopSubSystemListField.SetValue(system, updated);
		}
		return changed;
	}

	/// <summary>
	/// Per-frame driver for the LibVLC path. It reads and clears the event flags, then handles, in
	/// order: errors, a queued replay, stop confirmation, an in-progress stop, end of media, the
	/// Stopping state, loop detection, track info and the frame blit. Any exception becomes Fail.
	/// </summary>
	private void OnFrameUpdate()
	{
		if (usingLibVlc && mediaPlayer != null && eventFlags != null && lastUpdateFrame != Time.frameCount)
		{
			lastUpdateFrame = Time.frameCount;
			if (failed)
			{
				if (!failedRefreshFaulted)
				{
					try
					{
						RefreshNativeTexture();
					}
					catch (Exception)
					{
						failedRefreshFaulted = true;
					}
				}
				return;
			}
			try
			{
				// The error flag is read first, so an error raised together with Stopped ends in
				// Fail rather than a normal end.
				bool errorRaised = Interlocked.Exchange(ref eventFlags[2], 0) != 0;
				bool stopRaised = Interlocked.Exchange(ref eventFlags[1], 0) != 0;
				bool playingRaised = Interlocked.Exchange(ref eventFlags[0], 0) != 0;
				VLCState state = mediaPlayer.State;
				lastState = state;
				double now = Now();
				if (errorRaised || state == stateError)
				{
					Fail("LibVLC reported a playback error for: " + sourceUrl + ". Check the media path and the matching VLC Unity native plugins.");
					return;
				}
				if (replayQueued)
				{
					// A replay counts as started once LibVLC leaves the idle states or raises
					// Playing; only then is the old texture dropped.
					if (playingRaised || state == stateOpening || state == stateBuffering || state == statePlaying || state == statePaused)
					{
						replayQueued = false;
						ReleaseVideoTexture();
					}
					else
					{
						RefreshNativeTexture();
						if (now > startDeadline)
						{
							Fail("Queued LibVLC replay did not start (state: " + state.ToString() + ").");
						}
						return;
					}
				}
				if (playingRaised || state == statePlaying || state == statePaused)
				{
					started = true;
				}
				bool idle = state == stateStopped || state == stateNothingSpecial;
				// Idle only counts after the player has started or while a stop is pending, so the
				// idle state before start-up is not read as a stop. Without a Stopped event, two
				// idle frames confirm the stop: the first sets stoppedPolls to 1, the second to 2.
				if (idle && (started || stopping))
				{
					if (stoppedPolls < 2)
					{
						stoppedPolls++;
					}
					if (stopRaised || stoppedPolls >= 2)
					{
						stopConfirmed = true;
					}
				}
				else
				{
					stoppedPolls = 0;
					stopConfirmed = false;
				}
				if (stopping)
				{
					if (stopConfirmed)
					{
						stopping = false;
						started = false;
						awaitingFirstFrame = false;
						stopDeadline = 0.0;
						ReleaseVideoTexture();
						// Play() arrives here: the stop is confirmed, so playback restarts as a
						// replay.
						if (restartAfterStop && playRequested)
						{
							StartPlayback(true);
						}
						else
						{
							startPending = false;
						}
					}
					else
					{
						RefreshNativeTexture();
						if (now > stopDeadline)
						{
							Fail("LibVLC did not finish stopping before the restart timeout (state: " + state.ToString() + ").");
						}
					}
					return;
				}
				if (!playRequested)
				{
					return;
				}
				if (mediaPlayer.Length > 0L)
				{
					mediaLength = mediaPlayer.Length;
				}
				if (started && stopConfirmed)
				{
					// If the stream ended before any frame was blitted, that is a failure;
					// otherwise it is a normal end, which either restarts for looping or clears
					// all playback flags.
					if (awaitingFirstFrame && !opened)
					{
						Fail("Playback ended before any video texture was received: " + sourceUrl);
						return;
					}
					ended = true;
					paused = false;
					ResetFrameCounters();
					if (looping)
					{
						StartPlayback(true);
					}
					else
					{
						ready = false;
						playing = false;
						playRequested = false;
						started = false;
						awaitingFirstFrame = false;
						stopDeadline = 0.0;
						startPending = false;
						ReleaseVideoTexture();
					}
					return;
				}
				if (state == stateStopping)
				{
					// A looping stream that has already shown a frame restarts at once from
					// Stopping; otherwise a 10 s deadline bounds the wait.
					if (looping && started && (!awaitingFirstFrame || opened))
					{
						ended = true;
						StartPlayback(true);
					}
					else
					{
						if (stopDeadline == 0.0)
						{
							stopDeadline = now + 10.0;
						}
						if (now > stopDeadline)
						{
							Fail("LibVLC remained in Stopping at the end of: " + sourceUrl);
							return;
						}
					}
					RefreshNativeTexture();
					return;
				}
				stopDeadline = 0.0;
				// Idle after starting but not yet confirmed: wait for the next poll.
				if (idle && started)
				{
					return;
				}
				// Reported as playing once started, or before that while an opened player is
				// waiting for its start or for its first new frame while still showing the kept
				// one.
				playing = (started || (opened && (startPending || (awaitingFirstFrame && ready))));
				if (state == statePaused)
				{
					paused = true;
				}
				if (state == statePlaying)
				{
					paused = false;
				}
				DetectLoopWrap(state, now);
				if (stopping || replayQueued)
				{
					RefreshNativeTexture();
					return;
				}
				RefreshTrackInfo();
				UpdateVideoFrame();
				// The start-up timeout is not enforced while paused.
				if (awaitingFirstFrame && !paused && now > startDeadline)
				{
					Fail("No LibVLC video texture arrived within the startup timeout. Check that the media has a video track and that VLCUnityPlugin matches LibVLCSharp.");
				}
			}
			catch (Exception ex)
			{
				Fail(ex.GetBaseException().Message);
			}
		}
	}

	/// <summary>
	/// Linux and macOS only, and only when both helper methods were found. It updates the existing
	/// native texture, or creates one; a newly created texture counts as updated except on Vulkan.
	/// An update sets frameUpdatePending, so the next UpdateVideoFrame still blits that frame.
	/// </summary>
	private void RefreshNativeTexture()
	{
		RuntimePlatform platform = Application.platform;
		bool helperPlatform = platform == RuntimePlatform.LinuxPlayer || platform == RuntimePlatform.LinuxEditor || platform == RuntimePlatform.OSXPlayer || platform == RuntimePlatform.OSXEditor;
		if (helperPlatform && mediaPlayer != null && createNativeTextureMethod != null && updateTextureMethod != null)
		{
			bool updated = false;
			if (videoTexture != null)
			{
				updateTextureArgs[0] = videoTexture;
				updateTextureArgs[1] = mediaPlayer;
				updated = Convert.ToBoolean(updateTextureMethod.Invoke(null, updateTextureArgs));
			}
			else
			{
				createTextureArgs[0] = mediaPlayer;
				videoTexture = (createNativeTextureMethod.Invoke(null, createTextureArgs) as Texture2D);
				if (videoTexture != null)
				{
					videoTexture.wrapMode = TextureWrapMode.Clamp;
					updated = (SystemInfo.graphicsDeviceType != GraphicsDeviceType.Vulkan);
				}
			}
			if (updated)
			{
				frameAvailable = true;
				frameUpdatePending = true;
			}
		}
	}

	/// <summary>
	/// Seconds from the Stopwatch counter; every deadline and sample time in the class is measured
	/// on this clock.
	/// </summary>
	private static double Now()
	{
		return (double)Stopwatch.GetTimestamp() / Stopwatch.Frequency;
	}

	/// <summary>
	/// Drops the current rate samples and the prediction. full also resets the learned averages to
	/// their defaults. lastTraceCount is set to the current event count, so older position events
	/// are not used as samples.
	/// </summary>
	private void ResetRateTracking(bool full)
	{
		rateAnchorPosition = -1;
		rateAnchorTime = 0.0;
		lastSamplePosition = -1;
		lastSampleTime = 0.0;
		lastFrameTime = 0.0;
		predictedPosition = -1;
		if (full)
		{
			estimatedDuration = 0.0;
			sampleInterval = 0.25;
			frameInterval = 0.016666666666666666;
			endMargin = 0.0;
		}
		if (positionTrace != null)
		{
			lock (positionTrace)
			{
				lastTraceCount = positionTrace[2];
			}
		}
		else
		{
			lastTraceCount = 0L;
		}
	}

	/// <summary>
	/// Returns a position in 0..1 that may run ahead of the polled one, so a rewind can start
	/// before the last frame. Each call also updates the smoothed frame interval, the sample
	/// interval and estimatedDuration from new position samples.
	/// </summary>
	private double PredictPosition(double position, double now)
	{
		if (lastFrameTime > 0.0)
		{
			double elapsed = Math_.Max(0.0, now - lastFrameTime);
			// A longer gap (up to 0.1 s) is taken at once, while shorter gaps only decay the value
			// by 5% per call: from 0.05, a gap of 0.016 gives max(0.016, 0.0475) = 0.0475.
			frameInterval = Math_.Max(Math_.Min(0.1, elapsed), frameInterval * 0.95);
		}
		lastFrameTime = now;
		double samplePosition = position;
		double sampleTime = now;
		bool traced = false;
		if (positionTrace != null)
		{
			lock (positionTrace)
			{
				if (positionTrace[2] > lastTraceCount)
				{
					lastTraceCount = positionTrace[2];
					if (positionTrace[0] >= 0L && positionTrace[4] > 0L)
					{
						samplePosition = (double)positionTrace[0] / 1000000000.0;
						sampleTime = positionTrace[4] / (double)Stopwatch.Frequency;
						// The traced event is used only if it is at most 1 s old, not in the
						// future, and equal to the polled position within 1e-6; it then supplies a
						// more exact sample time.
						traced = (sampleTime <= now && now - sampleTime <= 1.0 && Math_.Abs(samplePosition - position) <= 1E-06);
					}
				}
			}
		}
		if (!traced)
		{
			samplePosition = position;
			sampleTime = now;
		}
		if ((lastSamplePosition < 0.0 || Math_.Abs(samplePosition - lastSamplePosition) > 1E-06) && sampleTime >= lastSampleTime)
		{
			// The first sample, or a backward jump of more than 0.05, starts a new anchor instead
			// of producing a rate.
			if (lastSamplePosition < 0.0 || samplePosition < lastSamplePosition - 0.05)
			{
				rateAnchorPosition = samplePosition;
				rateAnchorTime = sampleTime;
			}
			else if (samplePosition > lastSamplePosition)
			{
				double sinceLastSample = sampleTime - lastSampleTime;
				if (sinceLastSample > 0.0)
				{
					sampleInterval = Math_.Max(Math_.Min(1.0, sinceLastSample), sampleInterval * 0.9);
				}
				double sinceAnchor = sampleTime - rateAnchorTime;
				double advance = samplePosition - rateAnchorPosition;
				if (sinceAnchor >= 0.05 && advance >= 0.005)
				{
					// Seconds per full position range: anchor 0.40 at 10.0 s and sample 0.42 at
					// 10.6 s give 0.6 / 0.02 = 30 s. Values outside 0.05 s to one day are
					// discarded; accepted ones are smoothed 75/25, and the anchor moves forward
					// once it is over 1 s old.
					double duration = sinceAnchor / advance;
					if (duration >= 0.05 && duration <= 86400.0)
					{
						if (estimatedDuration <= 0.0)
						{
							estimatedDuration = duration;
						}
						else
						{
							estimatedDuration = 0.75 * estimatedDuration + 0.25 * duration;
						}
					}
					if (sinceAnchor >= 1.0)
					{
						rateAnchorPosition = samplePosition;
						rateAnchorTime = sampleTime;
					}
				}
			}
			lastSamplePosition = samplePosition;
			lastSampleTime = sampleTime;
		}
		double predicted = position;
		double sinceSample = Math_.Max(0.0, now - lastSampleTime);
		double window = Math_.Min(1.0, Math_.Max(0.5, 2.0 * sampleInterval));
		// Extrapolation happens only while the last sample and the last blit both fall within a
		// window of twice the sample interval, clamped to 0.5..1 s. Last sample 0.98 taken 0.2 s
		// ago with a 30 s duration gives 0.9867. The result is never below the polled position and
		// never above 1.
		if (estimatedDuration > 0.0 && lastSamplePosition >= 0.0 && sinceSample <= window && lastBlitTime >= 0.0 && now - lastBlitTime <= window)
		{
			predicted = Math_.Max(predicted, lastSamplePosition + sinceSample / estimatedDuration);
		}
		predictedPosition = Math_.Min(1.0, predicted);
		return predictedPosition;
	}

	/// <summary>
	/// Clears all rewind and forward-progress state, and the trace's min/max, and records the
	/// current event count in traceMark, so only position events that arrive later count as
	/// evidence of a rewind.
	/// </summary>
	private void ResetRewind()
	{
		ResetRateTracking(false);
		rewindPending = false;
		rewindFromTime = 0L;
		rewindFromPosition = -1;
		rewindDeadline = 0.0;
		rewindAttempts = 0;
		rewindAccepted = false;
		awaitingForwardProgress = false;
		forwardProgressDeadline = 0.0;
		forwardProgressPosition = -1;
		rewindCooldownUntil = 0.0;
		if (positionTrace != null)
		{
			lock (positionTrace)
			{
				positionTrace[1] = -1L;
				positionTrace[3] = -1L;
				traceMark = positionTrace[2];
			}
		}
	}

	/// <summary>
	/// Seeks to position 0 only while LibVLC is actually Playing, seekable and not paused by the
	/// caller. The fast flag is used only on the first attempt for local loop files. An accepted
	/// seek gets 3 s to show up; a rejected one is retried after 0.25 s.
	/// </summary>
	private void RequestRewind(double now)
	{
		if (mediaPlayer != null && !failed && !pausedByCaller && playRequested && !stopping && !replayQueued && mediaPlayer.State == statePlaying && mediaPlayer.IsSeekable)
		{
			ResetRateTracking(false);
			rewindAttempts++;
			rewindPending = true;
			rewindAccepted = false;
			if (positionTrace != null)
			{
				lock (positionTrace)
				{
					positionTrace[1] = -1L;
					positionTrace[3] = -1L;
					traceMark = positionTrace[2];
				}
			}
			bool fast = localLoopFile && rewindAttempts == 1;
			rewindAccepted = mediaPlayer.SetPosition(0.0, fast);
			rewindCooldownUntil = now + 0.25;
			rewindDeadline = now + (rewindAccepted ? 3.0 : 0.25);
		}
	}

	/// <summary>
	/// Predictive seamless looping: it rewinds to 0 just before the end instead of letting LibVLC
	/// stop, confirms that the rewind took effect, and then waits for forward progress. It returns
	/// true while it is managing a rewind, which makes DetectLoopWrap skip its own wrap check.
	/// </summary>
	private bool HandleSeamlessLoop(VLCState state, double now)
	{
		if (!useFrameHook)
		{
			return false;
		}
		if (!looping || !playRequested || stopping || replayQueued || failed || !started)
		{
			return false;
		}
		// While paused or not Playing, rate samples are discarded and pending deadlines are
		// extended by 3 s, so a pause does not use up the rewind's time budget.
		if (pausedByCaller || state != statePlaying)
		{
			ResetRateTracking(false);
			if (rewindPending)
			{
				rewindDeadline = now + 3.0;
			}
			if (awaitingForwardProgress)
			{
				forwardProgressDeadline = now + 3.0;
			}
			return rewindPending || awaitingForwardProgress;
		}
		long time = mediaPlayer.Time;
		lastTime = time;
		double position = mediaPlayer.Position;
		lastPosition = position;
		bool positionValid = !double.IsNaN(position) && !double.IsInfinity(position) && position >= 0.0 && position <= 1.0;
		double tracedMinimum = -1;
		double tracedMaximum = -1;
		bool traceAdvanced = false;
		if (positionTrace != null)
		{
			lock (positionTrace)
			{
				traceAdvanced = (positionTrace[2] > traceMark);
				if (positionTrace[1] >= 0L)
				{
					tracedMinimum = (double)positionTrace[1] / 1000000000.0;
				}
				if (positionTrace[3] >= 0L)
				{
					tracedMaximum = (double)positionTrace[3] / 1000000000.0;
				}
			}
		}
		bool rewoundByTrace = traceAdvanced && tracedMinimum >= 0.0 && rewindFromPosition > 0.0 && tracedMinimum < rewindFromPosition - 0.1;
		bool progressedByTrace = rewoundByTrace && tracedMaximum > tracedMinimum + 1E-06;
		if (rewindPending)
		{
			// Confirmed when the polled position or the traced minimum is more than 0.1 below
			// where the rewind started: from 0.97, anything under 0.87. If the trace already rose
			// after that minimum, forward progress is already proven.
			if ((positionValid && rewindFromPosition > 0.0 && position < rewindFromPosition - 0.1) || rewoundByTrace)
			{
				rewindPending = false;
				rewindAttempts = 0;
				rewindCooldownUntil = 0.0;
				awaitingForwardProgress = !progressedByTrace;
				forwardProgressPosition = (positionValid ? position : tracedMinimum);
				forwardProgressDeadline = now + 3.0;
				previousLoopTime = time;
				ended = true;
				ResetFrameCounters();
				lastStartTicks = Environment.TickCount;
				trackInfoRefreshAt = 0.0;
				return true;
			}
			if (now >= rewindDeadline)
			{
				// At the deadline, a position that is invalid or below 90% of the starting point
				// abandons the attempt; otherwise the seek is retried up to 3 times, then deferred
				// for 2 s.
				if (!positionValid || position < rewindFromPosition * 0.9)
				{
					ResetRewind();
				}
				else if (rewindAttempts < 3)
				{
					RequestRewind(now);
				}
				else
				{
					DeferRewind(now, "Loop rewind still unconfirmed; another bounded attempt batch will follow the cooldown.");
				}
			}
			return true;
		}
		if (awaitingForwardProgress)
		{
			if (progressedByTrace || (positionValid && forwardProgressPosition >= 0.0 && position > forwardProgressPosition + 1E-06))
			{
				awaitingForwardProgress = false;
			}
			else
			{
				if (now >= forwardProgressDeadline)
				{
					DeferRewind(now, "Forward progress was not observed after rewind; re-arming after cooldown rather than waiting forever.");
					return true;
				}
				// The baseline follows the latest position, so each frame has to beat the previous
				// one.
				if (positionValid)
				{
					forwardProgressPosition = position;
				}
				return true;
			}
		}
		if (now < loopCheckAfter || now < rewindCooldownUntil || !mediaPlayer.IsSeekable)
		{
			return false;
		}
		if (!positionValid || position < 0.0 || mediaLength <= 0L)
		{
			return false;
		}
		double predicted = PredictPosition(position, now);
		double duration = estimatedDuration;
		if (duration <= 0.0)
		{
			duration = (double)mediaLength / timeUnitsPerSecond;
		}
		if (duration <= 0.0)
		{
			return false;
		}
		// Margin for a 30 s clip: min(min(0.3, 3), max(min(0.2, 1.5), 2/60)) = 0.2 s, so the
		// rewind fires once predicted ≥ 1 - 0.2/30 ≈ 0.9933. For a 2 s clip the margin is 0.1 s
		// and the threshold 0.95. It never fires before position 0.5.
		double minimumMargin = Math_.Min(0.2, duration * 0.05);
		double margin = Math_.Min(Math_.Min(0.3, duration * 0.1), Math_.Max(minimumMargin, 2.0 * frameInterval));
		endMargin = margin;
		if (position < 0.5 || predicted < 1.0 - margin / duration)
		{
			return false;
		}
		rewindFromTime = time;
		rewindFromPosition = position;
		rewindAttempts = 0;
		RequestRewind(now);
		// False here means RequestRewind's preconditions blocked the seek.
		return rewindPending;
	}

	/// <summary>
	/// Resets rewind tracking and blocks new rewinds for 2 s. The reason goes into lastError
	/// without setting hasError or failed.
	/// </summary>
	private void DeferRewind(double now, string reason)
	{
		ResetRewind();
		rewindCooldownUntil = now + 2.0;
		lastError = reason;
	}

	/// <summary>
	/// Fallback wrap detection, used when HandleSeamlessLoop is not managing a rewind: a jump from
	/// at least 75% of the length to under 25% marks ended. With a length of 10000, a previous time
	/// of 9800 and a current time of 120 count as a wrap. Any state other than Playing clears the
	/// previous time, so resuming after a pause is not read as a wrap.
	/// </summary>
	private void DetectLoopWrap(VLCState state, double now)
	{
		if (looping && playRequested && !HandleSeamlessLoop(state, now) && !pausedByCaller)
		{
			long time = mediaPlayer.Time;
			lastTime = time;
			if (state == statePlaying && !paused && time >= 0L)
			{
				if (now >= loopCheckAfter && mediaLength > 0L && previousLoopTime >= mediaLength * 0.75 && time < mediaLength * 0.25)
				{
					ended = true;
					ResetFrameCounters();
					lastStartTicks = Environment.TickCount;
					trackInfoRefreshAt = 0.0;
				}
				previousLoopTime = time;
			}
			else
			{
				previousLoopTime = -1L;
			}
		}
	}

	/// <summary>
	/// Looks for LibVLCSharp.TextureHelper in any loaded assembly and picks the
	/// CreateNativeTexture(MediaPlayer, bool, enum, bool) and UpdateTexture(Texture2D, MediaPlayer)
	/// overloads, with MediaPlayer allowed by reference. It throws if the helper exists but has no
	/// matching create method, or if Vulkan or Linux lacks either method. Without the helper,
	/// UpdateVideoFrame uses MediaPlayer.GetTexture.
	/// </summary>
	private void ResolveTextureHelper()
	{
		Type helperType = null;
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		for (int i = 0; i < assemblies.Length; i++)
		{
			helperType = assemblies[i].GetType("LibVLCSharp.TextureHelper", false);
			if (helperType != null)
			{
				break;
			}
		}
		if (helperType != null)
		{
			BindingFlags staticFlags = BindingFlags.Static | BindingFlags.Public;
			MethodInfo[] methods = helperType.GetMethods(staticFlags);
			for (int j = 0; j < methods.Length; j++)
			{
				MethodInfo method = methods[j];
				ParameterInfo[] parameters = method.GetParameters();
				if (string.Compare(method.Name, "CreateNativeTexture", false) == 0 && method.ReturnType == typeof(Texture2D) && parameters.Length == 4)
				{
					Type playerType = parameters[0].ParameterType;
					if (playerType.IsByRef)
					{
						playerType = playerType.GetElementType();
					}
					if (playerType == typeof(MediaPlayer) && parameters[1].ParameterType == typeof(bool) && parameters[2].ParameterType.IsEnum && parameters[3].ParameterType == typeof(bool))
					{
						createNativeTextureMethod = method;
						createTextureArgs = new object[]
						{
							mediaPlayer,
							true,
							Enum.ToObject(parameters[2].ParameterType, 8),
							false
						};
					}
				}
				else if (string.Compare(method.Name, "UpdateTexture", false) == 0 && method.ReturnType == typeof(bool) && parameters.Length == 2)
				{
					Type playerType = parameters[1].ParameterType;
					if (playerType.IsByRef)
					{
						playerType = playerType.GetElementType();
					}
					if (parameters[0].ParameterType == typeof(Texture2D) && playerType == typeof(MediaPlayer))
					{
						updateTextureMethod = method;
						updateTextureArgs = new object[]
						{
							null,
							mediaPlayer
						};
					}
				}
			}
		}
		if (helperType != null && createNativeTextureMethod == null)
		{
			throw new InvalidOperationException("The installed VLC for Unity TextureHelper has an unsupported signature. Use the package matching LibVLCSharp.dll.");
		}
		if (SystemInfo.graphicsDeviceType == GraphicsDeviceType.Vulkan || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.LinuxEditor)
		{
			if (createNativeTextureMethod == null || updateTextureMethod == null)
			{
				throw new InvalidOperationException("This graphics backend needs the matching VLC for Unity TextureHelper.CreateNativeTexture/UpdateTexture. Keep the package's runtime scripts and native plugins installed; for IL2CPP retain the helper with link.xml.");
			}
		}
	}

	/// <summary>
	/// Reads the selected video track's size and display aspect at most every 0.5 s. A missing
	/// track or a zero size returns without moving the refresh time, so it retries on the next
	/// frame.
	/// </summary>
	private void RefreshTrackInfo()
	{
		if (mediaPlayer != null && playRequested && !stopping)
		{
			double now = Now();
			if (!(now < trackInfoRefreshAt))
			{
				using (MediaTrack mediaTrack = mediaPlayer.SelectedTrack(TrackType.Video))
				{
					if (mediaTrack == null)
					{
						return;
					}
					VideoTrack video = mediaTrack.Data.Video;
					if (video.Width == 0u || video.Height == 0u)
					{
						return;
					}
					// Display aspect is width/height times the sample aspect: 720x576 with SAR
					// 16:15 gives 1.25 * 1.0667 ≈ 1.333.
					double ratio = video.Width / (double)video.Height;
					if (video.SarNum > 0u && video.SarDen > 0u)
					{
						ratio *= (double)video.SarNum / video.SarDen;
					}
					VideoOrientation orientation = video.Orientation;
					// The unsigned subtraction is true only for orientation values 4 through 7;
					// lower values wrap to large numbers. Those four values invert the ratio.
					if ((uint)(orientation - 4) <= 3u)
					{
						ratio = 1.0 / ratio;
					}
					nativeSize = new Size((int)video.Width, (int)video.Height);
					aspectRatio = ratio;
					trackInfoRefreshAt = now + 0.5;
				}
			}
		}
	}

	/// <summary>
	/// Before the first frame on Android, makes sure the surface has a created RenderTexture
	/// cleared to black, sized from drawState and clamped to 1..maxTextureSize, or 240x240 by
	/// default. The previously active target is restored afterwards.
	/// </summary>
	private void PrepareAndroidTarget()
	{
		if (androidStartup && surface != null)
		{
			RenderTexture renderTexture = surface.RenderTarget;
			RenderTexture active = RenderTexture_.active;
			try
			{
				if (renderTexture == null)
				{
					int width = 240;
					int height = 240;
					if (surface.drawState != null)
					{
						width = Math_.Max(1, Math_.Min(SystemInfo.maxTextureSize, surface.drawState.a()));
						height = Math_.Max(1, Math_.Min(SystemInfo.maxTextureSize, surface.drawState.b()));
					}
					renderTexture = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);
					renderTexture.wrapMode = TextureWrapMode.Clamp;
					surface.RenderTarget = renderTexture;
				}
				if (!renderTexture.IsCreated() && !renderTexture.Create())
				{
					throw new InvalidOperationException("Unity could not create the Android video startup RenderTexture.");
				}
				RenderTexture_.active = renderTexture;
				GL.Clear(false, true, Color.black);
			}
			finally
			{
				if (renderTexture != null && active == renderTexture && !renderTexture.IsCreated())
				{
					RenderTexture_.active = null;
				}
				else
				{
					RenderTexture_.active = active;
				}
			}
			if (surface.Texture != null)
			{
				Destroy(surface.Texture);
				surface.Texture = null;
			}
		}
	}

	/// <summary>
	/// Fetches the current decoded frame and blits it into the surface's RenderTexture. It
	/// recreates textures when the video size changes and applies the Android warm-up; the first
	/// blit marks the stream opened and ready. Without a known video size yet, it only refreshes
	/// the native texture.
	/// </summary>
	private void UpdateVideoFrame()
	{
		if (androidStartup && surface != null && (surface.RenderTarget == null || !surface.RenderTarget.IsCreated()))
		{
			PrepareAndroidTarget();
		}
		uint width = 0u;
		uint height = 0u;
		if (!mediaPlayer.Size(0u, ref width, ref height) || width == 0u || height == 0u)
		{
			RefreshNativeTexture();
		}
		else
		{
			if (width > SystemInfo.maxTextureSize || height > SystemInfo.maxTextureSize)
			{
				throw new InvalidOperationException("The LibVLC video exceeds Unity's maximum texture size.");
			}
			int textureWidth = (int)width;
			int textureHeight = (int)height;
			// A size change drops the old texture and re-reads track info, so the new size and
			// aspect are picked up.
			if (videoTexture != null && (videoTexture.width != textureWidth || videoTexture.height != textureHeight))
			{
				ReleaseVideoTexture();
				ready = false;
				trackInfoRefreshAt = 0.0;
				RefreshTrackInfo();
			}
			bool updated = frameUpdatePending;
			frameUpdatePending = false;
			if (createNativeTextureMethod != null)
			{
				if (videoTexture == null)
				{
					createTextureArgs[0] = mediaPlayer;
					videoTexture = (createNativeTextureMethod.Invoke(null, createTextureArgs) as Texture2D);
					if (videoTexture == null)
					{
						return;
					}
					// A helper texture of the wrong size is discarded and created again on a later
					// frame.
					if (videoTexture.width != textureWidth || videoTexture.height != textureHeight)
					{
						ReleaseVideoTexture();
						return;
					}
					videoTexture.wrapMode = TextureWrapMode.Clamp;
					updated = (SystemInfo.graphicsDeviceType != GraphicsDeviceType.Vulkan);
				}
				if (updateTextureMethod != null)
				{
					updateTextureArgs[0] = videoTexture;
					updateTextureArgs[1] = mediaPlayer;
					bool refreshed = Convert.ToBoolean(updateTextureMethod.Invoke(null, updateTextureArgs));
					updated = (updated || refreshed);
				}
				else if (!updated)
				{
					IntPtr texture = mediaPlayer.GetTexture(width, height, out updated);
					updated = (updated && texture != IntPtr.Zero);
					if (updated)
					{
						videoTexture.UpdateExternalTexture(texture);
					}
				}
			}
			else
			{
				IntPtr texture = mediaPlayer.GetTexture(width, height, out updated);
				updated = (updated && texture != IntPtr.Zero);
				if (updated)
				{
					if (videoTexture == null)
					{
						videoTexture = Texture2D.CreateExternalTexture(textureWidth, textureHeight, TextureFormat.RGBA32, false, true, texture);
						videoTexture.wrapMode = TextureWrapMode.Clamp;
					}
					else
					{
						videoTexture.UpdateExternalTexture(texture);
					}
				}
			}
			if (videoTexture == null)
			{
				return;
			}
			if (androidStartup)
			{
				int frame = Time.frameCount;
				// Warm-up starts at the first updated frame. The blit then waits until two
				// distinct later Unity frames have passed and at least 0.25 s has elapsed, and is
				// then forced.
				if (!androidWarmupStarted)
				{
					if (!updated)
					{
						return;
					}
					androidWarmupStarted = true;
					androidWarmupFrames = 2;
					androidLastFrame = frame;
					androidWarmupUntil = Now() + Math_.Max(0.0, 0.25);
				}
				if (frame != androidLastFrame)
				{
					androidLastFrame = frame;
					if (androidWarmupFrames > 0)
					{
						androidWarmupFrames--;
					}
				}
				if (androidWarmupFrames > 0 || Now() < androidWarmupUntil)
				{
					return;
				}
				updated = true;
			}
			if (updated)
			{
				frameAvailable = true;
			}
			if (!frameAvailable)
			{
				return;
			}
			if (surface == null)
			{
				Canvas canvas = new Canvas();
				canvas.a(textureWidth);
				canvas.b(textureHeight);
				surface = new ImageView(canvas, graphicsContext);
			}
			requestedSurface = surface;
			surface.drawState.a(textureWidth);
			surface.drawState.b(textureHeight);
			surface.drawState.c(textureWidth);
			surface.drawState.d(textureHeight);
			if (surface.Texture != null)
			{
				Destroy(surface.Texture);
				surface.Texture = null;
			}
			RenderTexture renderTexture = surface.RenderTarget;
			bool targetChanged = renderTexture == null || renderTexture.width != textureWidth || renderTexture.height != textureHeight || !renderTexture.IsCreated();
			// Without a new frame and with a usable target, nothing is copied this time.
			if (!updated && !targetChanged)
			{
				return;
			}
			RenderTexture active = RenderTexture_.active;
			try
			{
				if (renderTexture == null)
				{
					renderTexture = new RenderTexture(textureWidth, textureHeight, 0, RenderTextureFormat.ARGB32);
					renderTexture.wrapMode = TextureWrapMode.Clamp;
					surface.RenderTarget = renderTexture;
				}
				else if (renderTexture.width != textureWidth || renderTexture.height != textureHeight)
				{
					if (RenderTexture_.active == renderTexture)
					{
						RenderTexture_.active = null;
					}
					// A RenderTexture must be released before its size can change; it is created
					// again below.
					renderTexture.Release();
					renderTexture.width = textureWidth;
					renderTexture.height = textureHeight;
				}
				if (!renderTexture.IsCreated())
				{
					if (RenderTexture_.active == renderTexture)
					{
						RenderTexture_.active = null;
					}
					if (!renderTexture.Create())
					{
						throw new InvalidOperationException("Unity could not create the video RenderTexture.");
					}
				}
				if (Application.platform == RuntimePlatform.Android && targetChanged)
				{
					RenderTexture_.active = renderTexture;
					GL.Clear(false, true, Color.black);
				}
				// Scale (-1,-1) with offset (1,1) maps each coordinate u to 1 - u, flipping the
				// image on both axes during the copy.
				Graphics_.Blit(videoTexture, renderTexture, new Vector2_(-1f, -1f), new Vector2_(1f, 1f));
			}
			finally
			{
				if (renderTexture != null && active == renderTexture && !renderTexture.IsCreated())
				{
					RenderTexture_.active = null;
				}
				else
				{
					RenderTexture_.active = active;
				}
			}
			if (updated)
			{
				lastBlitTime = Now();
			}
			if (awaitingFirstFrame)
			{
				lastStartTicks = Environment.TickCount;
				ResetFrameCounters();
			}
			// androidStartup is set only by StartLibVlc, so the warm-up applies to the first frame
			// after each StartLibVlc, not to replays.
			androidStartup = false;
			awaitingFirstFrame = false;
			opened = true;
			ready = true;
			startPending = false;
			if (frameRate <= 0f && started)
			{
				GetFrameRate();
			}
		}
	}

	/// <summary>
	/// Clears the Unity-path frame and stall counters; the LibVLC path calls it so that a restart
	/// or a loop starts those counters from zero.
	/// </summary>
	private void ResetFrameCounters()
	{
		playedFrames = 0L;
		lastFrame = 0L;
		lastFrameTicks = 0;
		resetCount = 0;
		stallCount = 0;
		frameProbe = 0;
		frameAdvanced = false;
	}

	/// <summary>
	/// Drops the decoded texture and the frame flags, so the next UpdateVideoFrame or
	/// RefreshNativeTexture creates a new one. The helper argument slot is cleared so a destroyed
	/// texture is not passed to UpdateTexture. The Android warm-up is re-armed only while start-up
	/// is still in progress.
	/// </summary>
	private void ReleaseVideoTexture()
	{
		if (androidStartup)
		{
			androidWarmupStarted = false;
			androidWarmupFrames = 2;
			androidLastFrame = -1;
			androidWarmupUntil = 0.0;
		}
		frameAvailable = false;
		frameUpdatePending = false;
		if (updateTextureArgs != null)
		{
			updateTextureArgs[0] = null;
		}
		if (videoTexture != null)
		{
			Destroy(videoTexture);
			videoTexture = null;
		}
	}

	/// <summary>
	/// Only the first failure is recorded; later messages are ignored until ReleaseLibVlc clears
	/// failed. It stops all playback intent and reports the error through the public flags.
	/// </summary>
	private void Fail(string message)
	{
		if (!failed)
		{
			failed = true;
			playRequested = false;
			replayQueued = false;
			stopping = false;
			restartAfterStop = false;
			ResetRewind();
			lastError = message;
			hasError = true;
			opened = false;
			playing = false;
			paused = false;
			ready = false;
			startPending = false;
		}
	}

	/// <summary>
	/// Tears down the LibVLC side in order: it resets all tracking state, removes the PlayerLoop
	/// hook and callbacks, then unsubscribes, stops and disposes the player, then releases the
	/// texture, the media and the shared instance. Each step's exception goes into lastError, so a
	/// later one overwrites an earlier one. StartLibVlc calls it first, so reloading does not leave
	/// a second player behind.
	/// </summary>
	private void ReleaseLibVlc()
	{
		localLoopFile = false;
		androidStartup = false;
		androidWarmupStarted = false;
		androidWarmupFrames = 0;
		androidLastFrame = -1;
		androidWarmupUntil = 0.0;
		ResetRewind();
		ResetRateTracking(true);
		RemovePlayerLoopHook();
		useFrameHook = false;
		failed = false;
		failedRefreshFaulted = false;
		rewindCooldownUntil = 0.0;
		lastState = stateNothingSpecial;
		lastTime = -1L;
		lastPosition = -1.0;
		spareCounter = 0L;
		pausedByCaller = false;
		spareIndex = -1;
		lastBlitTime = -1.0;
		replayQueued = false;
		previousLoopTime = -1L;
		loopCheckAfter = 0.0;
		spareTimeA = 0.0;
		spareTimeB = 0.0;
		aspectRatio = 0.0;
		trackInfoRefreshAt = 0.0;
		playRequested = false;
		started = false;
		awaitingFirstFrame = false;
		stopping = false;
		stopConfirmed = false;
		stoppedPolls = 0;
		stopDeadline = 0.0;
		restartAfterStop = false;
		if (callbacksRegistered)
		{
			Application.onBeforeRender -= OnFrameUpdate;
			Application.quitting -= Release;
			callbacksRegistered = false;
		}
		lastUpdateFrame = -1;
		MediaPlayer player = mediaPlayer;
		mediaPlayer = null;
		if (player != null)
		{
			try
			{
				if (positionChangedHandler != null)
				{
					player.PositionChanged -= positionChangedHandler;
				}
				if (playingHandler != null)
				{
					player.Playing -= playingHandler;
				}
				if (stoppedHandler != null)
				{
					player.Stopped -= stoppedHandler;
				}
				if (errorHandler != null)
				{
					player.EncounteredError -= errorHandler;
				}
			}
			catch (Exception ex)
			{
				lastError = ex.Message;
			}
			try
			{
				player.Stop();
			}
			catch (Exception ex2)
			{
				lastError = ex2.Message;
			}
			try
			{
				player.Dispose();
			}
			catch (Exception ex3)
			{
				lastError = ex3.Message;
			}
		}
		eventFlags = null;
		positionChangedHandler = null;
		positionTrace = null;
		playingHandler = null;
		stoppedHandler = null;
		errorHandler = null;
		ReleaseVideoTexture();
		createNativeTextureMethod = null;
		updateTextureMethod = null;
		createTextureArgs = null;
		updateTextureArgs = null;
		if (media != null)
		{
			Media releasedMedia = media;
			media = null;
			try
			{
				releasedMedia.Dispose();
			}
			catch (Exception ex4)
			{
				lastError = ex4.Message;
			}
		}
		// Only a player still holding libVlc decrements the shared count, so repeated releases do
		// not drive it below the number of real users.
		if (libVlc != null)
		{
			libVlc = null;
			sharedLibVlcUsers--;
			if (sharedLibVlcUsers == 0)
			{
				LibVLC releasedLibVlc = sharedLibVlc;
				sharedLibVlc = null;
				try
				{
					if (releasedLibVlc != null)
					{
						releasedLibVlc.Dispose();
					}
				}
				catch (Exception ex5)
				{
					lastError = ex5.Message;
				}
			}
		}
	}

	/// <summary>
	/// Unsubscribes only if this instance subscribed, stops and destroys the VideoPlayer and
	/// AudioSource components, and clears reuseUnityPlayer so the next Unity load builds new ones.
	/// </summary>
	private void ReleaseUnityPlayer()
	{
		VideoPlayer player = unityVideoPlayer;
		unityVideoPlayer = null;
		if (player != null)
		{
			try
			{
				if (unityEventsHooked)
				{
					player.prepareCompleted -= OnPrepareCompleted;
					player.loopPointReached -= OnLoopPointReached;
				}
				player.Stop();
			}
			catch (Exception ex)
			{
				lastError = ex.Message;
			}
			Destroy(player);
		}
		unityEventsHooked = false;
		reuseUnityPlayer = false;
		if (audioSource != null)
		{
			Destroy(audioSource);
			audioSource = null;
		}
	}

	/// <summary>
	/// Receives LibVLC events, which may arrive on threads other than Unity's main thread, and only
	/// writes to the shared arrays: flags through Interlocked, and position data under a lock on
	/// the array.
	/// </summary>
	internal sealed class PlaybackProbe
	{
		public int[] stateFlags;
		public long[] positionTrace;

		internal void OnPlaying(object sender, EventArgs e)
		{
			Interlocked.Exchange(ref stateFlags[0], 1);
		}

		internal void OnStopped(object sender, EventArgs e)
		{
			Interlocked.Exchange(ref stateFlags[1], 1);
		}

		internal void OnEncounteredError(object sender, EventArgs e)
		{
			Interlocked.Exchange(ref stateFlags[2], 1);
		}

		/// <summary>
		/// Positions outside 0..1, NaN or infinity are ignored. Valid ones are stored times 1e9, so
		/// 0.25 becomes 250000000. A new lowest value resets both min and max to itself, so the max
		/// always means the highest position since the latest minimum.
		/// </summary>
		internal void OnPositionChanged(object sender, MediaPlayerPositionChangedEventArgs e)
		{
			double position = e.Position;
			if (!double.IsNaN(position) && !double.IsInfinity(position) && !(position < 0.0) && !(position > 1.0))
			{
				long scaled = (long)Math_.Round(position * 1000000000.0);
				lock (positionTrace)
				{
					positionTrace[0] = scaled;
					positionTrace[4] = Stopwatch.GetTimestamp();
					if (positionTrace[1] < 0L || scaled < positionTrace[1])
					{
						positionTrace[1] = scaled;
						positionTrace[3] = scaled;
					}
					else if (scaled > positionTrace[3])
					{
						positionTrace[3] = scaled;
					}
					positionTrace[2]++;
				}
			}
		}
	}
}
