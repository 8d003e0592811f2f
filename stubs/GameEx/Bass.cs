// Stand-in for the BASS audio libraries (bass, basscd, basswma: native libraries that can't be had here), with the
// calls HandleHelper and AudioHelper make. Compiled into GameEx (004_GameEx/GameEx.csproj links it). It makes no
// sound: it keeps a channel per opened file, URL or CD track, with its state, volume and position, which advances
// with the clock while it plays. A WAV file's length comes from its header (other files and URL streams have none),
// so a track ends; a URL stream opens only when its server answers. The CD drive (drive 0) holds the WAV files of
// the folder the environment variable BASS_CD_FOLDER names (unset: no disc). The WMA encoder writes the PCM it is
// given as a WAV file under the name asked for. With BASS_RECORD set, each stream opened, played and stopped is written there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

internal static class BassLibrary
{
	sealed class Channel
	{
		public string Source = "";
		public long Start, Length = -1, Position;
		public int BytesPerSecond = 176400, Channels = 2, Frequency = 44100;
		public bool Playing, Decode, AutoFree;
		public DateTime Since;
		public float Volume = 1;
		public FileStream Writer;
		public long Written;
	}

	const int Decode = 0x200000, AutoFree = 0x40000;
	static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
	static int last;
	static float volume = 1;

	static int Add(Channel channel, int flags)
	{
		lock (channels)
		{
			channel.Decode = (flags & Decode) != 0;
			channel.AutoFree = (flags & AutoFree) != 0;
			channels[++last] = channel;
			Record("open " + channel.Source);
			return last;
		}
	}

	static void Record(string line)
	{
		string file = Environment.GetEnvironmentVariable("BASS_RECORD");
		if (!string.IsNullOrEmpty(file))
			lock (channels) File.AppendAllText(file, line + Environment.NewLine);
	}

	static Channel Get(int handle)
	{
		lock (channels)
		{
			if (!channels.TryGetValue(handle, out Channel channel)) return null;
			// A playing channel moves on with the clock; at its length it stops (an auto-free stream is freed).
			if (channel.Playing && !channel.Decode)
			{
				DateTime now = DateTime.UtcNow;
				channel.Position += (long)((now - channel.Since).TotalSeconds * channel.BytesPerSecond) & ~3L;
				channel.Since = now;
				if (channel.Length >= 0 && channel.Position >= channel.Length)
				{
					channel.Position = channel.Length;
					channel.Playing = false;
					if (channel.AutoFree) channels.Remove(handle);
				}
			}
			return channel;
		}
	}

	/// <summary>A WAV file as a channel: its format and data from the header ("fmt " and "data" chunks).</summary>
	static Channel OpenFile(string file)
	{
		var channel = new Channel { Source = file };
		using (var reader = new BinaryReader(File.OpenRead(file)))
		{
			if (reader.BaseStream.Length < 12 || Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF") return channel;
			reader.ReadBytes(8);
			while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
			{
				string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
				long size = reader.ReadUInt32(), next = reader.BaseStream.Position + size + (size & 1);
				if (id == "fmt ")
				{
					reader.ReadInt16();
					channel.Channels = reader.ReadInt16();
					channel.Frequency = reader.ReadInt32();
					channel.BytesPerSecond = Math.Max(1, reader.ReadInt32());
				}
				else if (id == "data")
				{
					channel.Start = reader.BaseStream.Position;
					channel.Length = Math.Min(size, reader.BaseStream.Length - channel.Start);
					break;
				}
				reader.BaseStream.Position = next;
			}
		}
		return channel;
	}

	public static int BASS_StreamCreateFile(bool memory, string file, long offset, long length, int flags) =>
		File.Exists(file) ? Add(OpenFile(file), flags) : 0;

	public static int BASS_MusicLoad(bool memory, string file, long offset, int length, int flags, int frequency) =>
		File.Exists(file) ? Add(new Channel { Source = file }, flags) : 0;

	/// <summary>A URL stream opens when its server answers (a first read of the stream); it has no length.</summary>
	public static int BASS_StreamCreateURL(string url, int offset, int flags, IntPtr download, IntPtr user)
	{
		if (!Uri.TryCreate(url, UriKind.Absolute, out Uri address) || (address.Scheme != "http" && address.Scheme != "https" && address.Scheme != "ftp"))
			return 0;
		try
		{
			WebRequest request = WebRequest.Create(address);
			request.Timeout = 5000;
			using (WebResponse response = request.GetResponse())
				response.GetResponseStream().ReadByte();
		}
		catch (Exception e) when (e is WebException || e is IOException)
		{
			return 0;
		}
		return Add(new Channel { Source = url }, flags);
	}

	public static bool BASS_ChannelPlay(int handle, bool restart)
	{
		Channel channel = Get(handle);
		if (channel == null) return false;
		lock (channels)
		{
			if (restart || (channel.Length >= 0 && channel.Position >= channel.Length)) channel.Position = 0;
			channel.Playing = true;
			channel.Since = DateTime.UtcNow;
		}
		Record("play " + channel.Source);
		return true;
	}

	public static bool BASS_ChannelStop(int handle)
	{
		Channel channel = Get(handle);
		if (channel == null) return false;
		channel.Playing = false;
		Record("stop " + channel.Source);
		return true;
	}

	public static bool BASS_StreamFree(int handle)
	{
		lock (channels) return channels.Remove(handle);
	}

	/// <summary>1 playing (a decoding channel: data left), 0 stopped or no channel.</summary>
	public static int BASS_ChannelIsActive(int handle)
	{
		Channel channel = Get(handle);
		return channel != null && (channel.Decode ? channel.Position < channel.Length : channel.Playing) ? 1 : 0;
	}

	public static long BASS_ChannelGetPosition(int handle, int mode) => Get(handle)?.Position ?? -1;

	public static long BASS_ChannelGetLength(int handle, int mode) => Get(handle)?.Length ?? -1;

	public static bool BASS_ChannelSetPosition(int handle, long position, int mode)
	{
		Channel channel = Get(handle);
		if (channel == null || position < 0 || (channel.Length >= 0 && position > channel.Length)) return false;
		channel.Position = position;
		return true;
	}

	/// <summary>Attribute 2 is the volume (0 to 1).</summary>
	public static bool BASS_ChannelSetAttribute(int handle, int attribute, float value)
	{
		Channel channel = Get(handle);
		if (channel == null) return false;
		if (attribute == 2) channel.Volume = value;
		return true;
	}

	public static bool BASS_SetVolume(float value)
	{
		volume = value;
		return true;
	}

	/// <summary>A decoding channel's next PCM bytes (from its file's data chunk); -1 at the end.</summary>
	public static int BASS_ChannelGetData(int handle, ref byte buffer, int length)
	{
		Channel channel = Get(handle);
		if (channel == null || channel.Length >= 0 && channel.Position >= channel.Length) return -1;
		int count = (int)Math.Min(length, Math.Max(0, channel.Length - channel.Position));
		byte[] data = new byte[count];
		using (FileStream stream = File.OpenRead(channel.Source))
		{
			stream.Position = channel.Start + channel.Position;
			count = stream.Read(data, 0, count);
		}
		for (int i = 0; i < count; i++) Unsafe.Add(ref buffer, i) = data[i];
		channel.Position += count;
		return count;
	}

	/// <summary>The disc's tracks: the WAV files of BASS_CD_FOLDER in name order.</summary>
	static string[] Tracks(int drive)
	{
		string folder = Environment.GetEnvironmentVariable("BASS_CD_FOLDER");
		if (drive != 0 || string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return new string[0];
		return Directory.GetFiles(folder, "*.wav").OrderBy(name => name, StringComparer.Ordinal).ToArray();
	}

	static IntPtr id = IntPtr.Zero;

	/// <summary>Id 2: the CDDB id and track offsets ("discid count offset... seconds", frames of 1/75 s from 150).</summary>
	public static IntPtr BASS_CD_GetID(int drive, int kind)
	{
		string[] tracks = Tracks(drive);
		if (tracks.Length == 0 || kind != 2) return IntPtr.Zero;
		var offsets = new List<long>();
		long frames = 150, sum = 0;
		foreach (string track in tracks)
		{
			offsets.Add(frames);
			for (long seconds = frames / 75; seconds > 0; seconds /= 10) sum += seconds % 10;
			Channel channel = OpenFile(track);
			frames += Math.Max(0, channel.Length) * 75 / channel.BytesPerSecond;
		}
		long total = frames / 75 - offsets[0] / 75;
		long disc = ((sum % 255) << 24) | (total << 8) | (long)tracks.Length;
		string text = disc.ToString("x8") + " " + tracks.Length + " " + string.Join(" ", offsets) + " " + frames / 75;
		if (id != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(id);
		id = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(text);
		return id;
	}

	public static bool BASS_CD_Door(int drive, int action) => Tracks(drive).Length > 0;

	/// <summary>A track of the disc, numbered from 0.</summary>
	public static int BASS_CD_StreamCreate(int drive, int track, int flags)
	{
		string[] tracks = Tracks(drive);
		return track >= 0 && track < tracks.Length ? Add(OpenFile(tracks[track]), flags) : 0;
	}

	public static int BASS_WMA_EncodeOpenFile(int frequency, int channels, int flags, int bitrate, string file)
	{
		var channel = new Channel { Source = file, Frequency = frequency, Channels = channels, Writer = File.Create(file) };
		channel.Writer.Write(new byte[44], 0, 44);
		return Add(channel, 0);
	}

	public static bool BASS_WMA_EncodeSetTag(int handle, string tag, string value, int form)
	{
		Record("tag " + tag + "=" + value);
		return Get(handle)?.Writer != null;
	}

	public static bool BASS_WMA_EncodeWrite(int handle, ref byte buffer, int length)
	{
		Channel channel = Get(handle);
		if (channel?.Writer == null) return false;
		for (int i = 0; i < length; i++) channel.Writer.WriteByte(Unsafe.Add(ref buffer, i));
		channel.Written += length;
		return true;
	}

	/// <summary>Closes the file with its WAV header (16-bit PCM).</summary>
	public static void BASS_WMA_EncodeClose(int handle)
	{
		Channel channel = Get(handle);
		if (channel?.Writer == null) return;
		var header = new BinaryWriter(channel.Writer);
		header.Seek(0, SeekOrigin.Begin);
		header.Write(Encoding.ASCII.GetBytes("RIFF"));
		header.Write((uint)(36 + channel.Written));
		header.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		header.Write(16);
		header.Write((short)1);
		header.Write((short)channel.Channels);
		header.Write(channel.Frequency);
		header.Write(channel.Frequency * channel.Channels * 2);
		header.Write((short)(channel.Channels * 2));
		header.Write((short)16);
		header.Write(Encoding.ASCII.GetBytes("data"));
		header.Write((uint)channel.Written);
		header.Flush();
		channel.Writer.Close();
		BASS_StreamFree(handle);
	}
}
