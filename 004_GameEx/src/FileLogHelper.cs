/*
 * Wraps file access and text logging for a Unity player so that, off the Windows player, a path is
 * matched to a file whatever the letter case of its name. OpenTextReader, OpenAppendWriter and
 * CreateTextWriter pass paths through ResolveCasePath, and FileExists goes through
 * FileExistsCached. Both read and extend one shared cache of directory listings, keyed by the
 * lowered directory, guarded by CacheLock and dropped whenever ArtworkResolver.IsPaused is found
 * set. Each log writer builds a timestamped line, opens its file, writes, closes it again and
 * swallows any exception. WriteLog and WriteArtWorkLog share the LogWriter field under SyncRoot,
 * WriteFtpLog serializes on its own lock, and the other writers take no lock.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

internal class FileLogHelper
{
	/// <summary>
	/// The running platform's separator as a string; it is the third argument of each ArrayUtil.ap
	/// call and joins a directory to a resolved name in ResolveCasePath.
	/// </summary>
	public static string DirectorySeparator = System.IO.Path.DirectorySeparatorChar.ToString();

	/// <summary>
	/// Sorted copy of directoryKeyList, searched with Array.BinarySearch; each key is a directory
	/// part followed by "|". Paths containing "|" are rejected before lookup, so the marker cannot
	/// appear inside a directory part.
	/// </summary>
	private static string[] directoryKeys = new string[0];

	/// <summary>
	/// Each directory key with ArrayUtil.u(0), "00" and its insertion index appended, sorted
	/// alongside directoryKeys so the index can be read back after sorting.
	/// </summary>
	private static string[] indexedDirectoryKeys = new string[0];

	/// <summary>
	/// directoryIndexMap[k] is the directoryLookups index for the key at position k of the sorted
	/// directoryKeys. Example: insertion order ["/b|", "/a|"] sorts to ["/a|", "/b|"], the tagged
	/// keys end in 001 and 000, so the map is [1, 0].
	/// </summary>
	private static int[] directoryIndexMap = new int[0];

	/// <summary>
	/// One dictionary per cached directory, from lowered file name to on-disk name, in insertion
	/// order; index 0 is the oldest and is the one evicted.
	/// </summary>
	private static ArrayList directoryLookups = new ArrayList();

	/// <summary>
	/// Directory keys in the same insertion order as directoryLookups; the two lists are added to
	/// and trimmed together, so an index names the same directory in both.
	/// </summary>
	private static ArrayList directoryKeyList = new ArrayList();

	/// <summary>
	/// Set once GetPlatform has read Application.platform into cachedPlatform.
	/// </summary>
	private static bool isPlatformCached = false;

	private static RuntimePlatform cachedPlatform;

	/// <summary>
	/// Shared by WriteLog, WriteArtWorkLog, WriteLogLines and ResetLogFiles; on the normal path
	/// each one opens it, writes and closes it before returning.
	/// </summary>
	public static StreamWriter LogWriter = null;

	/// <summary>
	/// Taken by WriteLog and WriteArtWorkLog around their use of LogWriter, so their lines do not
	/// interleave.
	/// </summary>
	public static object SyncRoot = new object();

	/// <summary>
	/// Set while WriteLog has a log file open. A nested call on the same thread is dropped, not queued.
	/// </summary>
	private static bool isWritingLog;

	/// <summary>
	/// Serializes WriteFtpLog only, so FTP lines never wait on SyncRoot.
	/// </summary>
	private static object ftpLock = new object();

	/// <summary>
	/// False until the first WriteExtenderLogGameExOnline call that gets past its delete step.
	/// </summary>
	private static bool isOnlineLogReset;

	/// <summary>
	/// Guards the five cache fields; ResolveCasePath and FileExistsCached hold it while searching,
	/// rebuilding or clearing the cache.
	/// </summary>
	public static object CacheLock = new object();

	public static StreamWriter CreateTextWriter(string path)
	{
		// A new file has no listing match, so ResolveCasePath keeps the caller's spelling. An
		// existing file is truncated under its on-disk name.
		// Lines end in CRLF there too: the program's readers split its files on vbCrLf (the jukebox caches).
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			StreamWriter writer = File.CreateText(ArrayUtil.ap(FileLogHelper.ResolveCasePath(ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator)), "\\", FileLogHelper.DirectorySeparator));
			writer.NewLine = "\r\n";
			return writer;
		}
		return File.CreateText(path);
	}

	/// <summary>
	/// Returns an empty array instead of throwing when the directory is missing or DirectoryExists
	/// throws; otherwise it returns the full paths from Directory.GetFiles, which the cache
	/// builders cut down to bare names.
	/// </summary>
	public static string[] GetFiles(string path, string pattern = "*.*")
	{
		string[] result;
		string[] empty = new string[0];
		try
		{
			if (!FileLogHelper.DirectoryExists(path))
			{
				return empty;
			}
		}
		catch (Exception)
		{
			return empty;
		}
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			result = Directory.GetFiles(ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator), pattern);
		}
		else
		{
			result = Directory.GetFiles(path, pattern);
		}
		return result;
	}

	/// <summary>
	/// No case resolution here: where names are case-sensitive, a spelling that differs from the
	/// one on disk removes nothing, since File.Delete does not throw for a missing file.
	/// </summary>
	public static void DeleteFile(string path)
	{
		File.Delete(ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator));
	}

	/// <summary>
	/// Only the Windows and WSA x64 players ask File.Exists directly; elsewhere the listing cache
	/// decides, and any exception from it counts as false.
	/// </summary>
	public static bool FileExists(string path)
	{
		bool result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer && FileLogHelper.GetPlatform() != RuntimePlatform.WSAPlayerX64)
		{
			try
			{
				result = FileLogHelper.FileExistsCached(ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator));
			}
			catch (Exception)
			{
				result = false;
			}
		}
		else
		{
			result = File.Exists(path);
		}
		return result;
	}

	/// <summary>
	/// The first call stores Application.platform and later calls return the stored value, so the
	/// many platform checks in this class cost no further engine call.
	/// </summary>
	public static RuntimePlatform GetPlatform()
	{
		RuntimePlatform result;
		if (FileLogHelper.isPlatformCached)
		{
			result = FileLogHelper.cachedPlatform;
		}
		else
		{
			FileLogHelper.isPlatformCached = true;
			FileLogHelper.cachedPlatform = Application.platform;
			result = FileLogHelper.cachedPlatform;
		}
		return result;
	}

	/// <summary>
	/// Off the Windows and WSA x64 players, the length test and the "//", "\\\\", ":", "/" and "."
	/// start tests answer false before the disk is touched.
	/// </summary>
	public static bool DirectoryExists(string path)
	{
		bool result = false;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer && FileLogHelper.GetPlatform() != RuntimePlatform.WSAPlayerX64)
		{
			if (ArrayUtil.ag(path) < 2)
			{
				return false;
			}

			if (Operators.CompareString(ArrayUtil.an(path, 1, 2), "//", false) == 0 | Operators.CompareString(ArrayUtil.an(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) == 0)
			{
				return false;
			}

			if (Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) != 0 & Operators.CompareString(ArrayUtil.an(path, 1, 1), ".", false) != 0)
			{
				return false;
			}
		}
		// WSA x64 skips the tests above but still takes this branch, with the ArrayUtil.ap step
		// applied.
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			if (Directory.Exists(ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator)))
			{
				result = true;
			}
		}
		else
		{
			result = Directory.Exists(path);
		}
		return result;
	}

	/// <summary>
	/// Off the Windows player the name is first matched to its on-disk spelling, so a request in
	/// another letter case opens the existing file.
	/// </summary>
	public static StreamReader OpenTextReader(string path)
	{
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			return File.OpenText(ArrayUtil.ap(FileLogHelper.ResolveCasePath(path), "\\", FileLogHelper.DirectorySeparator));
		}
		return File.OpenText(path);
	}

	/// <summary>
	/// File.AppendText creates the file when ResolveCasePath finds no match, and then it keeps the
	/// caller's spelling.
	/// </summary>
	public static StreamWriter OpenAppendWriter(string path)
	{
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			return File.AppendText(ArrayUtil.ap(FileLogHelper.ResolveCasePath(path), "\\", FileLogHelper.DirectorySeparator));
		}
		return File.AppendText(path);
	}

	/// <summary>
	/// Logs the message and also shows it through AppState.PanelSubtitle.
	/// </summary>
	public static void LogArtWork(string message)
	{
		FileLogHelper.WriteArtWorkLog(message, false);
	}

	/// <summary>
	/// Appends to LogArtWorkDownload.txt under SyncRoot, so its lines cannot interleave with
	/// WriteLog; the subtitle is set before the lock is taken.
	/// </summary>
	public static void WriteArtWorkLog(string message, bool skipSubtitle)
	{
		if (!skipSubtitle)
		{
			AppState.PanelSubtitle = message;
		}
		lock (FileLogHelper.SyncRoot)
		try
		{
			FileLogHelper.LogWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "LogArtWorkDownload.txt");
			DateTime dateTimeCurrentTime = DateTime.Now;
			// Millisecond / 10d gives hundredths. For 487 ms that is 48.7, which Math.Floor
			// turns into 48, as WriteLog does.
			FileLogHelper.LogWriter.WriteLine(ArrayUtil.aq("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.aq("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
			FileLogHelper.LogWriter.Close();
			FileLogHelper.LogWriter.Dispose();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Sends the timestamped line to the Unity console with Debug.Log, then appends it to
	/// background_log.txt when Converter.bij is set, or to log.txt otherwise, opening and closing
	/// the file for this single line.
	/// </summary>
	public static void WriteLog(string message)
	{
		lock (FileLogHelper.SyncRoot)
		if (!FileLogHelper.isWritingLog)
		{
			FileLogHelper.isWritingLog = true;
			DateTime dateTimeCurrentTime = DateTime.Now.ToLocalTime();
			try
			{
				Debug.Log(ArrayUtil.ar("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.ar("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.ar("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.ar("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
				if (Converter.bij)
				{
					FileLogHelper.LogWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "background_log.txt");
				}
				else
				{
					FileLogHelper.LogWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "log.txt");
				}
				FileLogHelper.LogWriter.WriteLine(ArrayUtil.ar("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.ar("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.ar("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.ar("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
				try
				{
					// Flushed before Close only off the Windows player; a failing flush is ignored
					// so that Close still runs.
					if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
					{
						FileLogHelper.LogWriter.Flush();
					}
				}
				catch (Exception)
				{
				}
				FileLogHelper.LogWriter.Close();
				FileLogHelper.LogWriter.Dispose();
				FileLogHelper.LogWriter = null;
			}
			catch (Exception)
			{
				// Each cleanup step has its own try because LogWriter may be null when opening the
				// file threw, and one failing step must not stop the next.
				try
				{
					FileLogHelper.LogWriter.Close();
				}
				catch (Exception)
				{
				}
				try
				{
					FileLogHelper.LogWriter.Dispose();
				}
				catch (Exception)
				{
				}
				try
				{
					FileLogHelper.LogWriter = null;
				}
				catch (Exception)
				{
				}
			}
			// Cleared after both success and failure so the next call writes again.
			FileLogHelper.isWritingLog = false;
		}
	}

	/// <summary>
	/// Existence is checked through FileExists, so off the Windows player the listing cache answers
	/// first; a missing file is created with CreateTextWriter, an existing one is appended to. The
	/// time comes from ArrayUtil.bj, not DateTime.Now.
	/// </summary>
	public static void WriteGameExOnlineLog(string message)
	{
		try
		{
			StreamWriter streamWriter;
			if (FileLogHelper.FileExists(AppState.LogDirectory + "GameExOnlineLog.txt"))
			{
				streamWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "GameExOnlineLog.txt");
			}
			else
			{
				streamWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "GameExOnlineLog.txt");
			}
			DateTime dateTimeCurrentTime = ArrayUtil.bj();
			streamWriter.WriteLine(ArrayUtil.aq("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.aq("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Unlike WriteGameExOnlineLog, existence is tested with File.Exists on the path after the
	/// ArrayUtil.ap step, bypassing the listing cache, and the line is flushed explicitly before
	/// Close.
	/// </summary>
	public static void WriteExtenderLog(string message)
	{
		try
		{
			StreamWriter streamWriter;
			if (File.Exists(ArrayUtil.ap(AppState.LogDirectory + "Extenderlog.txt", "\\", FileLogHelper.DirectorySeparator)))
			{
				streamWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "Extenderlog.txt");
			}
			else
			{
				streamWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "Extenderlog.txt");
			}
			DateTime dateTimeCurrentTime = ArrayUtil.bj();
			streamWriter.WriteLine(ArrayUtil.aq("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.aq("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
			streamWriter.Flush();
			streamWriter.Close();
			streamWriter.Dispose();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Tests whether path is writable by creating the file and deleting it again: the result is
	/// true only if File.CreateText and DeleteFile both succeed. A file already at path is
	/// overwritten by this test and then deleted.
	/// </summary>
	public static bool CanCreateFile(string path)
	{
		bool result = false;
		try
		{
			StreamWriter streamWriter = File.CreateText(path);
			try
			{
				streamWriter.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				streamWriter.Dispose();
			}
			catch (Exception)
			{
			}
			FileLogHelper.DeleteFile(path);
			result = true;
		}
		catch (Exception)
		{
		}
		return result;
	}

	public static void WriteFtpLog(string message)
	{
		// The whole create-or-append and write runs under ftpLock, so concurrent calls add
		// complete lines one after another.
		lock (FileLogHelper.ftpLock)
		{
			try
			{
				StreamWriter streamWriter;
				if (File.Exists(ArrayUtil.ap(AppState.LogDirectory + "FTPlog.txt", "\\", FileLogHelper.DirectorySeparator)))
				{
					streamWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "FTPlog.txt");
				}
				else
				{
					streamWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "FTPlog.txt");
				}
				DateTime dateTimeCurrentTime = ArrayUtil.bj();
				streamWriter.WriteLine(ArrayUtil.aq("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.aq("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
				streamWriter.Flush();
				streamWriter.Close();
				streamWriter.Dispose();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// The first call in the process deletes any existing ExtenderlogGameExOnline.txt, so the file
	/// holds only this run's lines; later calls append.
	/// </summary>
	public static void WriteExtenderLogGameExOnline(string message)
	{
		try
		{
			if (!FileLogHelper.isOnlineLogReset && FileLogHelper.FileExists(AppState.LogDirectory + "ExtenderlogGameExOnline.txt"))
			{
				FileLogHelper.DeleteFile(AppState.LogDirectory + "ExtenderlogGameExOnline.txt");
			}
			// Reached only when the delete step succeeded or was not needed; if DeleteFile throws,
			// the catch skips this line and the next call tries the delete again.
			FileLogHelper.isOnlineLogReset = true;
			StreamWriter streamWriter;
			if (FileLogHelper.FileExists(AppState.LogDirectory + "ExtenderlogGameExOnline.txt"))
			{
				streamWriter = FileLogHelper.OpenAppendWriter(AppState.LogDirectory + "ExtenderlogGameExOnline.txt");
			}
			else
			{
				streamWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "ExtenderlogGameExOnline.txt");
			}
			DateTime dateTimeCurrentTime = ArrayUtil.bj();
			streamWriter.WriteLine(ArrayUtil.aq("0" + dateTimeCurrentTime.Hour.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Minute.ToString(), 2) + ":" + ArrayUtil.aq("0" + dateTimeCurrentTime.Second.ToString(), 2) + "." + ArrayUtil.aq("0000" + System.Convert.ToInt32(Math.Floor(dateTimeCurrentTime.Millisecond / 10d)).ToString(), 2) + "  " + dateTimeCurrentTime.ToShortDateString() + ":  " + message);
			streamWriter.Close();
			streamWriter.Dispose();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// When ArrayUtil.ae of the message and ArrayUtil.bjy is positive, each piece from ArrayUtil.at
	/// goes to WriteExtenderLog as its own timestamped line; otherwise the message is written
	/// whole.
	/// </summary>
	public static void WriteExtenderLogLines(string message)
	{
		if (ArrayUtil.ae(message, ArrayUtil.bjy) > 0)
		{
			string[] array = ArrayUtil.at(message, ArrayUtil.bjy);
			int num = ArrayUtil.bd(array);
			for (int i = 0; i <= num; i++)
			{
				FileLogHelper.WriteExtenderLog(array[i]);
			}
		}
		else
		{
			FileLogHelper.WriteExtenderLog(message);
		}
	}

	/// <summary>
	/// Splits on ArrayUtil.bjy without testing first and hands each piece to WriteLog, so each
	/// piece gets its own timestamp and its own open and close of the log file.
	/// </summary>
	public static void WriteLogLines(string message)
	{
		try
		{
			string[] array = ArrayUtil.at(message, ArrayUtil.bjy);
			for (int i = 0; i < array.Length; i = checked(i + 1))
			{
				FileLogHelper.WriteLog(array[i]);
			}
		}
		catch (Exception)
		{
			// If anything throws, the shared writer is closed and nulled and isWritingLog cleared,
			// so WriteLog is not left with its flag set.
			try
			{
				FileLogHelper.LogWriter.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				FileLogHelper.LogWriter.Dispose();
			}
			catch (Exception)
			{
			}
			try
			{
				FileLogHelper.LogWriter = null;
			}
			catch (Exception)
			{
			}
			FileLogHelper.isWritingLog = false;
		}
	}

	/// <summary>
	/// Starts a fresh log in three stages, each in its own try so a failure in one does not skip
	/// the rest: delete the current log file (background_log.txt when Converter.bij is set,
	/// otherwise log.txt), call ArrayUtil.i when DirectoryExistsSafe finds the log directory
	/// missing, and, off the Windows player, create the file again with one empty line.
	/// </summary>
	public static void ResetLogFiles()
	{
		try
		{
			if (Converter.bij)
			{
				if (FileLogHelper.FileExists(AppState.LogDirectory + "background_log.txt"))
				{
					FileLogHelper.DeleteFile(AppState.LogDirectory + "background_log.txt");
				}
			}
			else if (FileLogHelper.FileExists(AppState.LogDirectory + "log.txt"))
			{
				FileLogHelper.DeleteFile(AppState.LogDirectory + "log.txt");
			}
		}
		catch (Exception)
		{
		}
		try
		{
			if (!FileLogHelper.DirectoryExistsSafe(AppState.LogDirectory))
			{
				ArrayUtil.i(AppState.LogDirectory);
			}
		}
		catch (Exception)
		{
		}
		try
		{
			if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
			{
				if (Converter.bij)
				{
					FileLogHelper.LogWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "background_log.txt");
				}
				else
				{
					FileLogHelper.LogWriter = FileLogHelper.CreateTextWriter(AppState.LogDirectory + "log.txt");
				}
				FileLogHelper.LogWriter.WriteLine("");
				try
				{
					FileLogHelper.LogWriter.Flush();
				}
				catch (Exception)
				{
				}
				try
				{
					FileLogHelper.LogWriter.Close();
				}
				catch (Exception)
				{
				}
				try
				{
					FileLogHelper.LogWriter.Dispose();
				}
				catch (Exception)
				{
				}
				try
				{
					FileLogHelper.LogWriter = null;
				}
				catch (Exception)
				{
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Turns any exception from DirectoryExists into false; the cache builders use it so that a bad
	/// directory part yields an empty listing, not an error.
	/// </summary>
	private static bool DirectoryExistsSafe(string path)
	{
		bool result;
		try
		{
			result = FileLogHelper.DirectoryExists(path);
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Matches the file name of a path to its on-disk spelling by using a cached listing of its
	/// directory. The result is the path unchanged for the Windows player and the early exclusions,
	/// "" for rejected paths, the path after the ArrayUtil.ap step when the name is not listed, and
	/// otherwise that path's directory joined to the listed name.
	/// </summary>
	public static string ResolveCasePath(string path)
	{
		string text;
		if (ArrayUtil.ag(path) < 2)
		{
			text = path;
		}
		else if (Operators.CompareString(ArrayUtil.ao(path, 1, 2), "//", false) == 0 | Operators.CompareString(ArrayUtil.ao(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(ArrayUtil.ao(path, 2, 1), ":", false) == 0)
		{
			text = path;
		}
		else if (FileLogHelper.GetPlatform() == RuntimePlatform.WindowsPlayer)
		{
			text = path;
		}
		else if (ArrayUtil.ae(ArrayUtil.ah(path), "http") > 0)
		{
			text = path;
		}
		else if (ArrayUtil.ae(path, AppState.ArtworkDirectory) > 0 | ArrayUtil.ae(AppState.ArtworkDirectory, path) > 0)
		{
			text = path;
		}
		else
		{
			// A set ArtworkResolver.IsPaused drops the whole listing cache and clears the flag, so
			// each directory is read again from disk at its next lookup.
			if (ArtworkResolver.IsPaused)
			{
				lock (FileLogHelper.CacheLock)
				{
					ArtworkResolver.IsPaused = false;
					FileLogHelper.directoryLookups.Clear();
					FileLogHelper.directoryKeyList.Clear();
					FileLogHelper.directoryKeys = new string[0];
					FileLogHelper.indexedDirectoryKeys = new string[0];
					FileLogHelper.directoryIndexMap = new int[0];
				}
			}
			// text2 keeps this spelling for the result; only the copy used for lookups is lowered.
			path = ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator);
			string text2 = path;
			// Rejected paths give "": the length tests, the "\\\\", ":" and Converter.e() start
			// tests, and the |, ? and quote characters.
			if (ArrayUtil.ag(path) < 3)
			{
				text = "";
			}
			else if (ArrayUtil.ag(path) > 255)
			{
				text = "";
			}
			else if (Operators.CompareString(ArrayUtil.ao(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(ArrayUtil.ao(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(ArrayUtil.ao(path, 1, 1), FileLogHelper.DirectorySeparator, false) == 0 | Converter.e() & Operators.CompareString(ArrayUtil.ao(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(ArrayUtil.ao(ArrayUtil.ah(path), 1, 1), "j", false) == 0))
			{
				text = "";
			}
			else if (path.Contains("|") || path.Contains("?") || ArrayUtil.af(path, ":") > 5 || path.Contains("\""))
			{
				text = "";
			}
			else
			{
				// Lowering makes both the directory key and the name lookup ignore letter case;
				// the dictionaries are keyed the same way.
				path = path.ToLower();
				string text3 = "";
				try
				{
					text3 = ArrayUtil.ah(System.IO.Path.GetDirectoryName(path));
				}
				catch (Exception)
				{
					return "";
				}
				int num;
				Dictionary<string, string> dictionary2 = null;
				lock (FileLogHelper.CacheLock)
				{
					// A match exists only if this directory was listed before; num is a position
					// in the sorted directoryKeys, which directoryIndexMap turns into a
					// directoryLookups index.
					num = Array.BinarySearch<string>(FileLogHelper.directoryKeys, text3 + "|");
					if (num > -1)
					{
						dictionary2 = (Dictionary<string, string>)FileLogHelper.directoryLookups[FileLogHelper.directoryIndexMap[num]];
					}
				}
				// Only the file name is matched; the directory part of the result keeps the
				// caller's casing.
				path = System.IO.Path.GetFileName(path);
				if (ArrayUtil.ae(path, ".") <= 0 || Operators.CompareString(path, "", false) == 0)
				{
					text = "";
				}
				else if (num > -1)
				{
					// A name missing from the cached listing, such as a file created after the
					// listing was taken, falls back to text2.
					string text6 = "";
					dictionary2.TryGetValue(path.ToLower(), out text6);
					if (Operators.CompareString(text6, "", false) == 0)
					{
						text = text2;
					}
					else
					{
						// Example: a listing holding "Game.TXT" stores "game.txt" -> "Game.TXT",
						// so a request for "GAME.txt" in that directory returns the caller's
						// directory, the separator and "Game.TXT".
						text = System.IO.Path.GetDirectoryName(text2) + FileLogHelper.DirectorySeparator + text6;
					}
				}
				else if (ArrayUtil.ae(text3, "http") > 0)
				{
					text = "";
				}
				else
				{
					// The directory read and the cache rebuild happen while CacheLock is held, so
					// other lookups wait until they finish.
					lock (FileLogHelper.CacheLock)
					{
						string[] array3;
						if (FileLogHelper.DirectoryExistsSafe(System.IO.Path.GetDirectoryName(text2)))
						{
							array3 = FileLogHelper.GetFiles(System.IO.Path.GetDirectoryName(text2), "*.*");
							int num2 = ArrayUtil.bd(array3);
							for (int j = 0; j <= num2; j++)
							{
								array3[j] = System.IO.Path.GetFileName(array3[j]);
							}
							if (ArrayUtil.bd(array3) > 0)
							{
								Array.Sort<string>(array3);
							}
						}
						else
						{
							// A missing directory is cached with an empty listing, so later
							// lookups there find its key and return text2 without reading the
							// disk.
							array3 = new string[0];
						}
						// Past 450 entries the oldest listing is removed from both lists before
						// the new one is added, which keeps them index-aligned.
						if (FileLogHelper.directoryKeyList.Count > 450)
						{
							FileLogHelper.directoryKeyList.RemoveAt(0);
							FileLogHelper.directoryLookups.RemoveAt(0);
						}
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						foreach (string text4 in array3)
						{
							// Of several names that differ only in case, the first one in the
							// sorted listing is kept.
							if (!dictionary.ContainsKey(text4.ToLower()))
							{
								dictionary.Add(text4.ToLower(), text4);
							}
						}
						FileLogHelper.directoryLookups.Add(dictionary);
						FileLogHelper.directoryKeyList.Add(text3 + "|");
						// Rebuilt on every insertion: keys are copied, tagged with their insertion
						// index, both arrays are sorted, and the index is read back into
						// directoryIndexMap so BinarySearch positions lead to the right
						// dictionary.
						FileLogHelper.directoryKeys = (string[])FileLogHelper.directoryKeyList.ToArray(typeof(string));
						FileLogHelper.indexedDirectoryKeys = new string[ArrayUtil.bd(FileLogHelper.directoryKeys) + 1];
						int num3 = ArrayUtil.bd(FileLogHelper.directoryKeys);
						for (int j = 0; j <= num3; j++)
						{
							// Index 12 becomes the suffix "0012", which int.Parse reads back as
							// 12.
							FileLogHelper.indexedDirectoryKeys[j] = FileLogHelper.directoryKeys[j] + ArrayUtil.u(0) + "00" + j.ToString();
						}
						Array.Sort<string>(FileLogHelper.directoryKeys);
						Array.Sort<string>(FileLogHelper.indexedDirectoryKeys);
						FileLogHelper.directoryIndexMap = new int[ArrayUtil.bd(FileLogHelper.directoryKeys) + 1];
						int num4 = ArrayUtil.bd(FileLogHelper.directoryKeys);
						for (int j = 0; j <= num4; j++)
						{
							// Element 1 of the split is the "00"-prefixed index written above.
							FileLogHelper.directoryIndexMap[j] = int.Parse(ArrayUtil.at(FileLogHelper.indexedDirectoryKeys[j], ArrayUtil.u(0))[1]);
						}
						string text5 = "";
						dictionary.TryGetValue(path.ToLower(), out text5);
						if (Operators.CompareString(text5, "", false) == 0)
						{
							text = text2;
						}
						else
						{
							text = System.IO.Path.GetDirectoryName(text2) + FileLogHelper.DirectorySeparator + text5;
						}
					}
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Answers existence from the same listing cache as ResolveCasePath. A listed name is true
	/// without a disk check, an unlisted name in a cached directory is checked with File.Exists,
	/// and an uncached directory is read and cached first, after which its new listing alone gives
	/// the answer.
	/// </summary>
	public static bool FileExistsCached(string path)
	{
		bool result;
		// The same length and start tests as DirectoryExists reject a path before any cache use,
		// plus an upper bound of 255.
		if (ArrayUtil.ag(path) < 2)
		{
			result = false;
		}
		else if (ArrayUtil.ag(path) > 255)
		{
			result = false;
		}
		else if (Operators.CompareString(ArrayUtil.an(path, 1, 2), "//", false) == 0 | Operators.CompareString(ArrayUtil.an(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) == 0)
		{
			result = false;
		}
		else if (Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) != 0 & Operators.CompareString(ArrayUtil.an(path, 1, 1), ".", false) != 0)
		{
			result = false;
		}
		else if (FileLogHelper.GetPlatform() == RuntimePlatform.WindowsPlayer)
		{
			result = File.Exists(path);
		}
		else
		{
			if (ArtworkResolver.IsPaused)
			{
				lock (FileLogHelper.CacheLock)
				{
					ArtworkResolver.IsPaused = false;
					FileLogHelper.directoryLookups.Clear();
					FileLogHelper.directoryKeyList.Clear();
					FileLogHelper.directoryKeys = new string[0];
					FileLogHelper.indexedDirectoryKeys = new string[0];
					FileLogHelper.directoryIndexMap = new int[0];
				}
			}
			path = ArrayUtil.ap(path, "\\", FileLogHelper.DirectorySeparator);
			string text = path;
			if (ArrayUtil.ag(path) < 3)
			{
				result = false;
			}
			else if (ArrayUtil.ag(path) > 255)
			{
				result = false;
			}
			else if (Operators.CompareString(ArrayUtil.an(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(ArrayUtil.an(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), FileLogHelper.DirectorySeparator, false) == 0 | Converter.e() & Operators.CompareString(ArrayUtil.an(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(ArrayUtil.an(ArrayUtil.ah(path), 1, 1), "j", false) == 0))
			{
				result = false;
			}
			else if (path.Contains("|") || path.Contains("?") || ArrayUtil.af(path, ":") > 4 || path.Contains("\""))
			{
				result = false;
			}
			else
			{
				path = path.ToLower();
				if (ArrayUtil.ae(ArrayUtil.ah(path), "http") == 1)
				{
					result = false;
				}
				else
				{
					string text2 = "";
					try
					{
						text2 = ArrayUtil.ah(System.IO.Path.GetDirectoryName(path));
					}
					catch (Exception)
					{
						return false;
					}
					int num;
					Dictionary<string, string> dictionary2 = null;
					lock (FileLogHelper.CacheLock)
					{
						num = Array.BinarySearch<string>(FileLogHelper.directoryKeys, text2 + "|");
						if (num > -1)
						{
							dictionary2 = (Dictionary<string, string>)FileLogHelper.directoryLookups[FileLogHelper.directoryIndexMap[num]];
						}
					}
					path = System.IO.Path.GetFileName(path);
					if (ArrayUtil.ae(path, ".") <= 0 || Operators.CompareString(path, "", false) == 0)
					{
						result = false;
					}
					else if (num > -1)
					{
						string text5;
						// A miss may be a file added after the listing was taken, so File.Exists
						// on the unlowered path decides it.
						if (dictionary2.TryGetValue(path.ToLower(), out text5))
						{
							result = true;
						}
						else
						{
							try
							{
								result = File.Exists(text);
							}
							catch (Exception)
							{
								result = false;
							}
						}
					}
					else
					{
						lock (FileLogHelper.CacheLock)
						{
							string[] array3;
							if (FileLogHelper.DirectoryExistsSafe(System.IO.Path.GetDirectoryName(text)))
							{
								array3 = FileLogHelper.GetFiles(System.IO.Path.GetDirectoryName(text), "*.*");
								int num2 = ArrayUtil.bd(array3);
								for (int i = 0; i <= num2; i++)
								{
									array3[i] = System.IO.Path.GetFileName(array3[i]);
								}
								if (ArrayUtil.bd(array3) > 0)
								{
									Array.Sort<string>(array3);
								}
							}
							else
							{
								array3 = new string[0];
							}
							// Trims at 650 entries, while ResolveCasePath trims at 450; both work
							// on the same shared lists.
							if (FileLogHelper.directoryKeyList.Count > 650)
							{
								FileLogHelper.directoryKeyList.RemoveAt(0);
								FileLogHelper.directoryLookups.RemoveAt(0);
							}
							Dictionary<string, string> dictionary = new Dictionary<string, string>();
							foreach (string text3 in array3)
							{
								if (!dictionary.ContainsKey(text3.ToLower()))
								{
									dictionary.Add(text3.ToLower(), text3);
								}
							}
							FileLogHelper.directoryLookups.Add(dictionary);
							FileLogHelper.directoryKeyList.Add(text2 + "|");
							FileLogHelper.directoryKeys = (string[])FileLogHelper.directoryKeyList.ToArray(typeof(string));
							FileLogHelper.indexedDirectoryKeys = new string[ArrayUtil.bd(FileLogHelper.directoryKeys) + 1];
							int num3 = ArrayUtil.bd(FileLogHelper.directoryKeys);
							for (int i = 0; i <= num3; i++)
							{
								FileLogHelper.indexedDirectoryKeys[i] = FileLogHelper.directoryKeys[i] + ArrayUtil.u(0) + "00" + i.ToString();
							}
							Array.Sort<string>(FileLogHelper.directoryKeys);
							Array.Sort<string>(FileLogHelper.indexedDirectoryKeys);
							FileLogHelper.directoryIndexMap = new int[ArrayUtil.bd(FileLogHelper.directoryKeys) + 1];
							int num4 = ArrayUtil.bd(FileLogHelper.directoryKeys);
							for (int i = 0; i <= num4; i++)
							{
								FileLogHelper.directoryIndexMap[i] = int.Parse(ArrayUtil.at(FileLogHelper.indexedDirectoryKeys[i], ArrayUtil.u(0))[1]);
							}
							string text4;
							result = dictionary.TryGetValue(path.ToLower(), out text4);
						}
					}
				}
			}
		}
		return result;
	}
}
