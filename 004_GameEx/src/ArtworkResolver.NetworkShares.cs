/*
 * Checks whether file-system paths, including mapped network drives, can be reached, reconnects
 * drive letters when needed, and offers path-cleaning, temp-folder and tree-deletion helpers. The
 * three Check*Path methods and IsPathAccessible follow one route. They normalise separators,
 * resolve relative forms through ResolveFullPath, filter with IsDrivePathOrRelative and test
 * DirectoryExists, then call TryConnectDrive and test again. TryConnectDrive relies on the sorted
 * letter arrays built by IsKnownConnectedShare and IsKnownRememberedShare from the WNet
 * enumeration, and on GetUncForDrive and AddNetworkConnection to restore a mapping. All state
 * lives in static fields: one-entry answer caches, capped lists of failed keys, and flags set on
 * first build so the share arrays are reused.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UnityEngine;

internal partial class ArtworkResolver
{
	/// <summary>
	/// Returns only the last path segment: for 'C:/Roms/nes.png' that is 'nes.png'.
	/// </summary>
	public static string GetFileNamePart(string path)
	{
		return Path.GetFileName(path);
	}

	/// <summary>
	/// Removes each character of InvalidPathChars, from index 0 through InvalidPathCharsMaxIndex
	/// inclusive, with one Replace per character; null gives an empty string. The loop counter is
	/// the static RetryCount, not a local.
	/// </summary>
	public static string StripInvalidCharsA(string text)
	{
		string result;
		if (text == null)
		{
			result = "";
		}
		else
		{
			int maxIndex = InvalidPathCharsMaxIndex;
			RetryCount = 0;
			while (RetryCount <= maxIndex)
			{
				text = text.Replace(InvalidPathChars.Substring(RetryCount, 1), "");
				RetryCount++;
			}
			result = text;
		}
		return result;
	}

	/// <summary>
	/// Same removal as StripInvalidCharsA but over InvalidNameChars, counting with the static
	/// ActiveIndex, which ReplaceInvalidChars also uses.
	/// </summary>
	public static string StripInvalidCharsB(string text)
	{
		string result;
		if (text == null)
		{
			result = "";
		}
		else
		{
			int maxIndex = InvalidNameCharsMaxIndex;
			ActiveIndex = 0;
			while (ActiveIndex <= maxIndex)
			{
				text = text.Replace(InvalidNameChars.Substring(ActiveIndex, 1), "");
				ActiveIndex++;
			}
			result = text;
		}
		return result;
	}

	/// <summary>
	/// Substitutes replacement for each character of InvalidNameChars instead of dropping it, so if
	/// the set holds ':', 'a:b' with '_' becomes 'a_b'. A null or empty replacement behaves like
	/// StripInvalidCharsB.
	/// </summary>
	public static string ReplaceInvalidChars(string text, string replacement)
	{
		string result;
		if (text == null)
		{
			result = "";
		}
		else
		{
			int maxIndex = InvalidNameCharsMaxIndex;
			ActiveIndex = 0;
			while (ActiveIndex <= maxIndex)
			{
				text = text.Replace(InvalidNameChars.Substring(ActiveIndex, 1), replacement);
				ActiveIndex++;
			}
			result = text;
		}
		return result;
	}

	/// <summary>
	/// Collects the LocalName of each resource the WNet enumeration yields, differing from
	/// ListConnectedResources only in the first WNetOpenEnum argument. It returns null when the
	/// enumeration cannot be opened, and the names gathered so far if anything throws.
	/// </summary>
	public static ArrayList ListRememberedResources(object container)
	{
		ArrayList result;
		ArrayList names = new ArrayList();
		try
		{
			IntPtr handle = IntPtr.Zero;
			// A non-zero status means no handle was opened, so null is returned before any buffer
			// is allocated.
			int status = WNetOpenEnum(3u, 1u, 19u, container, out handle);
			if (status != 0)
			{
				return null;
			}
			else
			{
				// A count of -1 asks WNetEnumResource for as many entries as fit in the 16 KB
				// buffer; both count and bufferSize come back overwritten, which is why they are
				// reset before each further call.
				int count = -1;
				int bufferSize = 16384;
				IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
				status = WNetEnumResource(handle, ref count, buffer, ref bufferSize);
				while (status == 0 || count > 0)
				{
					long address = buffer.ToInt64();
					// Entries sit back to back in the buffer, so each structure is copied out and
					// the address advanced by its marshalled size.
					for (int lastIndex = count - 1, index = 0; index <= lastIndex; index++)
					{
						EnumeratedResource resource = (EnumeratedResource)Marshal.PtrToStructure(new IntPtr(address), typeof(EnumeratedResource));
						if (2u == (resource.Usage & 2u))
						{
							ListRememberedResources(resource);
						}
						address += Marshal.SizeOf(resource);
						names.Add(resource.LocalName);
					}
					count = -1;
					bufferSize = 16384;
					status = WNetEnumResource(handle, ref count, buffer, ref bufferSize);
				}
				// Once WNetEnumResource stops returning 0 or entries, the buffer is freed and the
				// handle closed.
				Marshal.FreeHGlobal(buffer);
				status = WNetCloseEnum(handle);
			}
		}
		catch (Exception)
		{
		}
		result = names;
		return result;
	}

	/// <summary>
	/// Same walk as ListRememberedResources with a different first WNetOpenEnum argument, yielding
	/// local names of current connections.
	/// </summary>
	public static ArrayList ListConnectedResources(object container)
	{
		ArrayList result;
		ArrayList names = new ArrayList();
		try
		{
			IntPtr handle = IntPtr.Zero;
			int status = WNetOpenEnum(1u, 1u, 19u, container, out handle);
			if (status != 0)
			{
				return null;
			}
			else
			{
				int count = -1;
				int bufferSize = 16384;
				IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
				status = WNetEnumResource(handle, ref count, buffer, ref bufferSize);
				while (status == 0 || count > 0)
				{
					long address = buffer.ToInt64();
					for (int lastIndex = count - 1, index = 0; index <= lastIndex; index++)
					{
						EnumeratedResource resource = (EnumeratedResource)Marshal.PtrToStructure(new IntPtr(address), typeof(EnumeratedResource));
						if (2u == (resource.Usage & 2u))
						{
							ListConnectedResources(resource);
						}
						address += Marshal.SizeOf(resource);
						names.Add(resource.LocalName);
					}
					count = -1;
					bufferSize = 16384;
					status = WNetEnumResource(handle, ref count, buffer, ref bufferSize);
				}
				Marshal.FreeHGlobal(buffer);
				status = WNetCloseEnum(handle);
			}
		}
		catch (Exception)
		{
		}
		result = names;
		return result;
	}

	public static ArrayList GetRememberedShares()
	{
		// A null container starts the enumeration at the top level.
		return ListRememberedResources(null);
	}

	public static ArrayList GetConnectedShares()
	{
		// A null container starts the enumeration at the top level.
		return ListConnectedResources(null);
	}

	/// <summary>
	/// Returns true when the second character is ':' ('C:\Roms'), or when the first character,
	/// lowercased, is '.', '/', '\' or 'j' ('./x', '/mnt'). 'roms/x' and an empty string give
	/// false.
	/// </summary>
	public static bool IsDrivePathOrRelative(string path)
	{
		bool result = false;
		if (Strings.Len(path) > 1 && Strings.Mid(path, 2, 1) == ":")
		{
			result = true;
		}
		else
		{
			path = Strings.LCase(Strings.Mid(path, 1, 1));
			string firstChar = path;
			if (Operators.CompareString(firstChar, ".", false) == 0 || Operators.CompareString(firstChar, "/", false) == 0 || Operators.CompareString(firstChar, "\\", false) == 0 || Operators.CompareString(firstChar, "J", false) == 0 || Operators.CompareString(firstChar, "j", false) == 0)
			{
				result = true;
			}
			else if (Strings.Len(path) > 1 && Strings.Mid(path, 2, 1) == ":")
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// On the Windows player only, answers whether the path's first letter is among the first
	/// letters of the remembered or connected share names.
	/// </summary>
	public static bool IsKnownConnectedShare(string path)
	{
		bool result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			result = false;
		}
		else
		{
			// Only the first character, lowercased, is kept, so 'E:\Roms' is looked up as 'e'.
			path = Strings.LCase(Strings.Mid(path, 1, 1));
			string drive = path;
			if (Operators.CompareString(drive, ".", false) == 0 || Operators.CompareString(drive, "/", false) == 0 || Operators.CompareString(drive, "\\", false) == 0)
			{
				result = false;
			}
			else
			{
				// SharePaths is filled only while ShowProgress is false, and this method sets it
				// true first, so later calls reuse the array.
				if (!ShowProgress)
				{
					ShowProgress = true;
					SharePaths = new string[0];
					ArrayList rememberedShares = GetRememberedShares();
					if (rememberedShares != null)
					{
						IEnumerator enumerator = rememberedShares.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								string share = Conversions.ToString(enumerator.Current);
								if (Strings.Len(share) >= 1)
								{
									string letter = Strings.LCase(Strings.Mid(share, 1, 1));
									// BinarySearch needs a sorted array, so each new letter is
									// appended through a one-slot-larger copy and the array
									// re-sorted; a negative result means the letter is new, which
									// keeps duplicates out.
									if (Array.BinarySearch<string>(SharePaths, letter) < 0)
									{
										SharePaths = (string[])Utils.CopyArray(SharePaths, new string[SharePaths.Length + 1]);
										SharePaths[SharePaths.Length - 1] = letter;
										Array.Sort<string>(SharePaths);
									}
								}
							}
						}
						finally
						{
							if (enumerator is IDisposable)
							{
								(enumerator as IDisposable).Dispose();
							}
						}
					}
					// Connected shares are merged into the same array, so a letter counts if it
					// appears in either list.
					ArrayList connectedShares = GetConnectedShares();
					if (connectedShares != null)
					{
						IEnumerator enumerator2 = connectedShares.GetEnumerator();
						try
						{
							while (enumerator2.MoveNext())
							{
								string share = Conversions.ToString(enumerator2.Current);
								if (Strings.Len(share) >= 1)
								{
									string letter = Strings.LCase(Strings.Mid(share, 1, 1));
									if (Array.BinarySearch<string>(SharePaths, letter) < 0)
									{
										SharePaths = (string[])Utils.CopyArray(SharePaths, new string[SharePaths.Length + 1]);
										SharePaths[SharePaths.Length - 1] = letter;
										Array.Sort<string>(SharePaths);
									}
								}
							}
						}
						finally
						{
							if (enumerator2 is IDisposable)
							{
								(enumerator2 as IDisposable).Dispose();
							}
						}
					}
				}
				if (Array.BinarySearch<string>(SharePaths, path) >= 0)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Like IsKnownConnectedShare but with no platform check, building ShareComments only from the
	/// connected-share list, once, guarded by AllowRetry.
	/// </summary>
	public static bool IsKnownRememberedShare(string path)
	{
		path = Strings.LCase(Strings.Mid(path, 1, 1));
		bool result;
		string drive = path;
		if (Operators.CompareString(drive, ".", false) == 0 || Operators.CompareString(drive, "/", false) == 0 || Operators.CompareString(drive, "\\", false) == 0)
		{
			result = false;
		}
		else
		{
			if (!AllowRetry)
			{
				AllowRetry = true;
				ShareComments = new string[0];
				ArrayList connectedShares = GetConnectedShares();
				if (connectedShares != null)
				{
					IEnumerator enumerator = connectedShares.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							string share = Conversions.ToString(enumerator.Current);
							if (Strings.Len(share) >= 1)
							{
								string letter = Strings.LCase(Strings.Mid(share, 1, 1));
								if (Array.BinarySearch<string>(ShareComments, letter) < 0)
								{
									ShareComments = (string[])Utils.CopyArray(ShareComments, new string[ShareComments.Length + 1]);
									ShareComments[ShareComments.Length - 1] = letter;
									Array.Sort<string>(ShareComments);
								}
							}
						}
					}
					finally
					{
						if (enumerator is IDisposable)
						{
							(enumerator as IDisposable).Dispose();
						}
					}
				}
			}
			if (Array.BinarySearch<string>(ShareComments, path) >= 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Makes a path longer than two characters absolute, in place. When Converter.d() is false, a
	/// path starting with one '\' and containing '\DATA\' in any case gets AppState.DataPath
	/// prefixed: with DataPath 'D:\App', '\Games\DATA\a.png' becomes 'D:\App\Games\DATA\a.png'.
	/// When it is true, a '/'-rooted path is prefixed only if the combined file exists. Otherwise
	/// anything without a drive colon or leading DirectorySeparator goes through Path.GetFullPath,
	/// which resolves against the current directory and can throw; callers catch that.
	/// </summary>
	public static void ResolveFullPath(ref string path)
	{
		if (Strings.Len(path) > 2)
		{
			if (!Converter.d())
			{
				if (Operators.CompareString(Strings.Mid(path, 1, 1), "\\", false) == 0 & Operators.CompareString(Strings.Mid(path, 2, 1), "\\", false) != 0 && Strings.InStr(Strings.UCase(path), Strings.UCase("\\DATA\\")) > 0)
				{
					path = AppState.DataPath + path;
					return;
				}
			}
			else if (Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 && FileLogHelper.FileExists(AppState.DataPath + path))
			{
				path = AppState.DataPath + path;
				return;
			}
			if (Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && Operators.CompareString(Strings.Mid(path, 1, 1), FileLogHelper.DirectorySeparator, false) != 0)
			{
				string fullPath = Path.GetFullPath(path);
				path = fullPath;
			}
		}
	}

	/// <summary>
	/// Returns true when the path names an existing directory, reconnecting a mapped drive first if
	/// needed, and keeps the answer for the last path in LastPath and IsLoaded. Paths that failed
	/// go into PathList, which is checked before any disk access.
	/// </summary>
	public static bool CheckUnreachablePath(ref string path)
	{
		// Backslashes become DirectorySeparator in the caller's variable too, since path is passed
		// by ref.
		path = Strings.Replace(path, "\\", FileLogHelper.DirectorySeparator, 1, -1, CompareMethod.Binary);
		bool result;
		// Off the Windows and WSA players, UNC-style and drive-lettered paths are refused before
		// the cache is touched, as is anything under two characters.
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer && FileLogHelper.GetPlatform() != RuntimePlatform.WSAPlayerX64)
		{
			if (Strings.Len(path) < 2)
			{
				result = false;
				return result;
			}
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "//", false) == 0 | Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) == 0)
			{
				result = false;
				return result;
			}
		}
		// A path under two characters still becomes the cached key with a false answer, so
		// repeating it returns false from the next branch.
		if (Strings.Len(path) < 2)
		{
			// The cache key is the whole lowercased path (as on Windows, where the text after the last
			// '/' of a '\' path is all of it): 'C:/Games/Roms' and 'D:/Old/Roms' keep answers of their own.
			LastPath = Strings.LCase(path);
			IsLoaded = false;
			result = false;
		}
		else if (Operators.CompareString(LastPath, Strings.LCase(path), false) == 0)
		{
			// Same lowercased path as the previous call: the stored answer is returned without
			// disk access.
			result = IsLoaded;
		}
		else
		{
			LastPath = Strings.LCase(path);
			// A path is resolved only if it is neither UNC ('\\'), nor drive-lettered, nor, when
			// Converter.e() holds, starting with '/', '\' or 'j'. If resolution leaves it in none
			// of those forms, it is refused.
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "\\", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
			{
				try
				{
					ResolveFullPath(ref path);
				}
				catch (Exception)
				{
					IsLoaded = false;
					result = false;
					return result;
				}
				if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "\\", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
				{
					IsLoaded = false;
					result = false;
					return result;
				}
			}
			// A colon first found after the fifth character, as in 'abcdef:x', fails at once;
			// 'C:/x' has its colon at 2.
			if (Strings.InStr(path, ":") > 5)
			{
				IsLoaded = false;
				result = false;
			}
			else
			{
				IEnumerator enumerator = null;
				try
				{
					// PathList holds keys that failed before; a match returns false without
					// touching the disk.
					enumerator = PathList.GetEnumerator();
					while (enumerator.MoveNext())
					{
						if (Operators.CompareString(Conversions.ToString(enumerator.Current), LastPath, false) == 0)
						{
							IsLoaded = false;
							result = false;
							return result;
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				// A path failing IsDrivePathOrRelative returns false without updating IsLoaded or
				// PathList.
				if (!IsDrivePathOrRelative(path))
				{
					result = false;
				}
				else
				{
					try
					{
						if (FileLogHelper.DirectoryExists(path))
						{
							IsLoaded = true;
							result = true;
							return result;
						}
					}
					catch (Exception)
					{
					}
					// If the directory is missing, TryConnectDrive may restore the drive mapping,
					// after which the directory is checked once more; exceptions from either step
					// count as a miss.
					try
					{
						if (TryConnectDrive(path))
						{
							try
							{
								if (FileLogHelper.DirectoryExists(path))
								{
									IsLoaded = true;
									result = true;
									return result;
								}
							}
							catch (Exception)
							{
							}
						}
					}
					catch (Exception)
					{
					}
					// The failed key is recorded, and past 40 entries the oldest is dropped, so
					// the list never exceeds 40.
					PathList.Add(LastPath);
					if (PathList.Count > 40)
					{
						PathList.RemoveAt(0);
					}
					IsLoaded = false;
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Same flow as CheckUnreachablePath, but the cache key LastHost is the lowercased text after
	/// the last '/', and failures go to ServerList, capped at 30. For 'C:/Games/Roms', InStrRev
	/// finds '/' at 9 and Mid from 10 yields 'roms', so 'D:/Old/Roms' reuses that answer. A path
	/// with no '/' gives 0, making the whole path the key.
	/// </summary>
	public static bool CheckReachablePath(ref string path)
	{
		path = Strings.Replace(path, "\\", FileLogHelper.DirectorySeparator, 1, -1, CompareMethod.Binary);
		bool result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer && FileLogHelper.GetPlatform() != RuntimePlatform.WSAPlayerX64)
		{
			if (Strings.Len(path) < 2)
			{
				result = false;
				return result;
			}
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "//", false) == 0 | Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) == 0)
			{
				result = false;
				return result;
			}
		}
		if (Strings.Len(path) < 2)
		{
			// For a one-character path the key is the path itself and the answer is false.
			LastHost = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
			IsConnected = false;
			result = IsConnected;
		}
		else if (Operators.CompareString(LastHost, Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1)), false) == 0)
		{
			result = IsConnected;
		}
		else
		{
			LastHost = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
			// Unlike CheckUnreachablePath, a leading '\' does not exempt the path from
			// ResolveFullPath here.
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
			{
				try
				{
					ResolveFullPath(ref path);
				}
				catch (Exception)
				{
					IsConnected = false;
					result = false;
					return result;
				}
				if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
				{
					// The key is recomputed from the resolved path, so the stored false belongs to
					// that form.
					LastHost = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
					IsConnected = false;
					result = false;
					return result;
				}
			}
			IEnumerator enumerator = null;
			try
			{
				// ServerList holds keys that failed before; a hit returns false with no disk
				// access.
				enumerator = ServerList.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if (Operators.CompareString(Conversions.ToString(enumerator.Current), LastHost, false) == 0)
					{
						IsConnected = false;
						result = false;
						return result;
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
			}
			if (!IsDrivePathOrRelative(path))
			{
				result = false;
			}
			else
			{
				try
				{
					if (FileLogHelper.DirectoryExists(path))
					{
						IsConnected = true;
						result = true;
						return result;
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (TryConnectDrive(path))
					{
						try
						{
							if (FileLogHelper.DirectoryExists(path))
							{
								IsConnected = true;
								result = true;
								return result;
							}
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}
				// Failed keys are appended and the oldest removed past 30, capping the list at 30.
				ServerList.Add(LastHost);
				if (ServerList.Count > 30)
				{
					ServerList.RemoveAt(0);
				}
				IsConnected = false;
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// A third copy of the same check with state of its own: LastShare and IsAuthenticated cache
	/// the answer for the last-segment key, and ShareList, capped at 30, holds failed keys. Calls
	/// here leave the caches of the other two checks untouched.
	/// </summary>
	public static bool CheckFailedPath(ref string path)
	{
		path = Strings.Replace(path, "\\", FileLogHelper.DirectorySeparator, 1, -1, CompareMethod.Binary);
		bool result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer && FileLogHelper.GetPlatform() != RuntimePlatform.WSAPlayerX64)
		{
			if (Strings.Len(path) < 2)
			{
				result = false;
				return result;
			}
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "//", false) == 0 | Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) == 0 | Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) == 0)
			{
				result = false;
				return result;
			}
		}
		if (Strings.Len(path) < 2)
		{
			LastShare = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
			IsAuthenticated = false;
			result = IsAuthenticated;
		}
		else if (Operators.CompareString(LastShare, Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1)), false) == 0)
		{
			result = IsAuthenticated;
		}
		else
		{
			LastShare = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
			{
				try
				{
					ResolveFullPath(ref path);
				}
				catch (Exception)
				{
					IsAuthenticated = false;
					result = false;
					return result;
				}
				if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
				{
					LastShare = Strings.LCase(Strings.Mid(path, checked((int)Math.Round(Conversion.Val(Strings.InStrRev(path, "/", -1, CompareMethod.Binary)))) + 1));
					IsAuthenticated = false;
					result = false;
					return result;
				}
			}
			IEnumerator enumerator = null;
			try
			{
				// A key found in ShareList is refused without touching the disk.
				enumerator = ShareList.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if (Operators.CompareString(Conversions.ToString(enumerator.Current), LastShare, false) == 0)
					{
						IsAuthenticated = false;
						result = false;
						return result;
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
			}
			if (!IsDrivePathOrRelative(path))
			{
				result = false;
			}
			else
			{
				try
				{
					if (FileLogHelper.DirectoryExists(path))
					{
						IsAuthenticated = true;
						result = true;
						return result;
					}
				}
				catch (Exception)
				{
				}
				try
				{
					if (TryConnectDrive(path))
					{
						try
						{
							if (FileLogHelper.DirectoryExists(path))
							{
								IsAuthenticated = true;
								result = true;
								return result;
							}
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}
				// Recorded as failed; the oldest entry goes once the list passes 30.
				ShareList.Add(LastShare);
				if (ShareList.Count > 30)
				{
					ShareList.RemoveAt(0);
				}
				IsAuthenticated = false;
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// The same resolve-and-check steps with no cache or failure list, so each call reaches the
	/// disk. A blank or all-space path counts as accessible; any other path under two characters
	/// does not.
	/// </summary>
	public static bool IsPathAccessible(ref string path)
	{
		bool result;
		if (Operators.CompareString(Strings.Replace(path, " ", "", 1, -1, CompareMethod.Binary), "", false) == 0)
		{
			result = true;
		}
		else if (Strings.Len(path) < 2)
		{
			result = false;
		}
		else
		{
			path = Strings.Replace(path, "\\", FileLogHelper.DirectorySeparator, 1, -1, CompareMethod.Binary);
			// Relative forms are resolved first; if the result is still not UNC, drive-lettered or
			// an allowed root, the path is refused.
			if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
			{
				try
				{
					ResolveFullPath(ref path);
				}
				catch (Exception)
				{
					result = false;
					return result;
				}
				if (Operators.CompareString(Strings.Mid(path, 1, 2), "\\\\", false) != 0 && Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0 && !(Converter.e() & Operators.CompareString(Strings.Mid(path, 1, 1), "/", false) == 0 | Converter.e() & Operators.CompareString(Strings.Mid(Strings.LCase(path), 1, 1), "j", false) == 0))
				{
					result = false;
					return result;
				}
			}
			if (!IsDrivePathOrRelative(path))
			{
				result = false;
			}
			else
			{
				try
				{
					if (FileLogHelper.DirectoryExists(path))
					{
						result = true;
						return result;
					}
				}
				catch (Exception)
				{
				}
				// A missing directory gets one reconnect attempt through TryConnectDrive before
				// the final check.
				try
				{
					if (TryConnectDrive(path))
					{
						try
						{
							if (FileLogHelper.DirectoryExists(path))
							{
								result = true;
								return result;
							}
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Maps a drive-letter path to the remote name Windows holds for that drive: 'E:\Roms' queries
	/// 'E:' and yields the name only when WNetGetConnection returns 1201, otherwise ''. A path
	/// without a drive letter comes back unchanged, and other platforms get ''.
	/// </summary>
	public static string GetUncForDrive(string path)
	{
		string result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			result = "";
		}
		else
		{
			StringBuilder stringBuilder = new StringBuilder(512);
			// capacity carries the buffer size by ref, so the call can report back the length it
			// used or needs.
			int capacity = stringBuilder.Capacity;
			if (path.Length > 1 && path[1] == ':' && ((path[0] >= 'a' && path[0] <= 'z') || (path[0] >= 'A' && path[0] <= 'Z')))
			{
				if (GameEx.Win32.WNetGetConnection(path.Substring(0, 2), stringBuilder, ref capacity) == 1201)
				{
					result = stringBuilder.ToString();
					return result;
				}
				result = "";
				return result;
			}
			result = path;
		}
		return result;
	}

	/// <summary>
	/// Tries at most once per drive letter to restore a mapping. It needs a Windows drive-letter
	/// path whose letter is in SharePaths but not in ShareComments, and skips the drive holding
	/// AppState.DataPath. It returns true as soon as a remote name is found and
	/// AddNetworkConnection is called, whatever that call returns, so callers check the directory
	/// again.
	/// </summary>
	public static bool TryConnectDrive(string path)
	{
		bool result;
		if (Strings.Len(path) < 2)
		{
			result = false;
		}
		else if (Operators.CompareString(Strings.Mid(path, 2, 1), ":", false) != 0)
		{
			result = false;
		}
		else if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			result = false;
		}
		else if (!IsKnownConnectedShare(path))
		{
			result = false;
		}
		else if (IsKnownRememberedShare(path))
		{
			result = false;
		}
		else
		{
			// Only the drive letter is kept from here on.
			path = Strings.Mid(path, 1, 1);
			// StatusText collects letters already tried, each wrapped in '---0-|' markers; a
			// letter found there is not tried again.
			if (Strings.InStr(StatusText, "---0-|" + Strings.LCase(path) + "---0-|") > 0)
			{
				result = false;
			}
			else
			{
				// The letter is marked before the data-drive test, so that drive is also checked
				// only once.
				StatusText = StatusText + "---0-|" + Strings.LCase(path) + "---0-|";
				if (Operators.CompareString(Strings.UCase(path), Strings.UCase(Strings.Mid(AppState.DataPath, 1, 1)), false) == 0)
				{
					result = false;
				}
				else
				{
					// The letter plus ':' is asked for its remote name; an empty answer means
					// there is nothing to reconnect.
					string uncPath = GetUncForDrive(path + ":");
					if (Operators.CompareString(uncPath, "", false) != 0)
					{
						// Reconnected non-persistently, with null user name and password.
						AddNetworkConnection(uncPath, Conversions.ToChar(path), false, null, null);
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Maps driveLetter to uncPath through WNetAddConnection2 and returns true only when it reports
	/// 0. Off the Windows player it returns false before the argument check, so an empty uncPath
	/// throws only on Windows; an exception from the interop call also yields false.
	/// </summary>
	public static bool AddNetworkConnection(string uncPath, char driveLetter, bool persistent, string userName = null, string password = null)
	{
		bool result;
		if (FileLogHelper.GetPlatform() != RuntimePlatform.WindowsPlayer)
		{
			result = false;
		}
		else
		{
			if (string.IsNullOrEmpty(uncPath))
			{
				throw new ArgumentException("No UNC path specified", "UncPath");
			}
			GameEx.Win32.NETRESOURCE resource = default(GameEx.Win32.NETRESOURCE);
			resource.dwType = 1u;
			resource.lpLocalName = Conversions.ToString(driveLetter) + ":";
			resource.lpRemoteName = uncPath;
			uint flags = 0u;
			// persistent sets flag 1, the only flag this method passes.
			if (persistent)
			{
				flags = 1u;
			}
			try
			{
				// The password goes before the user name, matching WNetAddConnection2's parameter
				// order.
				if (GameEx.Win32.WNetAddConnection2(ref resource, password, userName, flags) != 0u)
				{
					result = false;
					return result;
				}
			}
			catch (Exception)
			{
				result = false;
				return result;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Returns a temp folder path ending in a separator, computed once and then served from
	/// ShareFilter. When Converter.b() holds it is DataPath plus '\TEMP'. On the Windows and Linux
	/// players it is the system temp path, and elsewhere DataPath plus '/TEMP'.
	/// </summary>
	public static string GetTempDirectory()
	{
		string result;
		if (Operators.CompareString(ShareFilter, "", false) != 0)
		{
			result = ShareFilter;
		}
		else
		{
			string text;
			if (Converter.b())
			{
				text = AppState.DataPath + "\\TEMP";
			}
			else if (FileLogHelper.GetPlatform() == RuntimePlatform.WindowsPlayer || FileLogHelper.GetPlatform() == RuntimePlatform.LinuxPlayer)
			{
				text = Path.GetTempPath();
			}
			else
			{
				text = AppState.DataPath + "/TEMP";
			}
			// CheckUnreachablePath may rewrite text by ref (separators, resolution) and updates
			// its LastPath cache; when it reports no existing directory, the folder is created.
			if (!CheckUnreachablePath(ref text))
			{
				AppState.MainWindow.CrossPlatformCreatedirectory(text);
			}
			// Windows paths get a trailing '\' and others '/', so callers can append a file name
			// directly.
			if (FileLogHelper.GetPlatform() == RuntimePlatform.WindowsPlayer)
			{
				if (Operators.CompareString(Strings.Right(text, 1), "\\", false) != 0)
				{
					text += "\\";
				}
			}
			else if (Operators.CompareString(Strings.Right(text, 1), "/", false) != 0)
			{
				text += "/";
			}
			ShareFilter = text;
			result = text;
		}
		return result;
	}

	/// <summary>
	/// Deletes the files and subfolders beneath path, then path itself, swallowing every error.
	/// Each file has its attributes reset to Normal first, so read-only files can also be deleted.
	/// </summary>
	public static void DeleteDirectoryTree(string path)
	{
		path = Strings.Replace(path, "\\", FileLogHelper.DirectorySeparator, 1, -1, CompareMethod.Binary);
		try
		{
			if (FileLogHelper.DirectoryExists(path))
			{
				string[] files = FileLogHelper.GetFiles(path, "*.*");
				for (int fileIndex = 0; fileIndex < files.Length; fileIndex = checked(fileIndex + 1))
				{
					string file = files[fileIndex];
					try
					{
						File.SetAttributes(file, FileAttributes.Normal);
					}
					catch (Exception)
					{
					}
					try
					{
						FileLogHelper.DeleteFile(file);
					}
					catch (Exception)
					{
					}
				}
				// After each subfolder is processed the list is read again and each remaining
				// subfolder processed, so folders left by an earlier pass get another attempt.
				string[] directories = Directory.GetDirectories(path);
				for (int dirIndex = 0; dirIndex < directories.Length; dirIndex = checked(dirIndex + 1))
				{
					DeleteDirectoryTree(directories[dirIndex]);
					string[] remaining = Directory.GetDirectories(path);
					for (int remainingIndex = 0; remainingIndex < remaining.Length; remainingIndex = checked(remainingIndex + 1))
					{
						DeleteDirectoryTree(remaining[remainingIndex]);
					}
				}
				// Length - 1 < 0 means no subfolders remain; only then is a non-recursive
				// Directory.Delete tried, and it fails silently if files are still present.
				if (Directory.GetDirectories(path).Length - 1 < 0)
				{
					try
					{
						Directory.Delete(path);
					}
					catch (Exception)
					{
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Wraps path in a DirectoryInfo and passes it, with the pattern, filter and recursive flag, to
	/// GetMatchingEntries; recursive defaults to true.
	/// </summary>
	public static FileSystemInfo[] GetDirectoryEntries(string path, string searchPattern, string filter, bool recursive = true)
	{
		return GetMatchingEntries(new DirectoryInfo(path), searchPattern, filter, recursive);
	}
}
