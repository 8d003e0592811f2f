/*
 * Wraps System.IO.FileInfo so its properties return neutral values when no FileInfo is held: ""
 * for names, 0 for length and attributes, false for Exists and 1 January 1900 for the timestamps.
 * The Attributes setter does nothing in that case. On platforms other than the Windows player, the
 * constructor first adjusts the path for case and separators.
 */
using System.IO;
using UnityEngine;

namespace GameEx
{
	public class SafeFileInfo
	{
		private FileInfo Info;
		public long Length
		{
			get
			{
				long Length = 0;
				if ((Info != null))
				{
					Length = Info.Length;
				}
				return Length;
			}
		}
		public void Delete()
		{
			// Unlike the properties, Delete calls Info without a null check.
			Info.Delete();
		}
		public string Name
		{
			get
			{
				string Name;
				if ((Info != null))
				{
					Name = Info.Name;
				}
				else
				{
					Name = "";
				}
				return Name;
			}
		}
		public System.DateTime LastWriteTime
		{
			get
			{
				System.DateTime LastWriteTime;
				if ((Info != null))
				{
					LastWriteTime = Info.LastWriteTime;
				}
				else
				{
					// 1 January 1900 marks "no file information" for callers comparing dates;
					// CreationTime uses the same marker.
					LastWriteTime = new System.DateTime(1900, 1, 1);
				}
				return LastWriteTime;
			}
		}
		public System.DateTime CreationTime
		{
			get
			{
				System.DateTime CreationTime;
				if ((Info != null))
				{
					CreationTime = Info.CreationTime;
				}
				else
				{
					CreationTime = new System.DateTime(1900, 1, 1);
				}
				return CreationTime;
			}
		}
		public bool Exists
		{
			get
			{
				bool Exists;
				if ((Info != null))
				{
					Exists = Info.Exists;
				}
				else
				{
					Exists = false;
				}
				return Exists;
			}
		}
		public string FullName
		{
			get
			{
				string FullName;
				if ((Info != null))
				{
					FullName = Info.FullName;
				}
				else
				{
					FullName = "";
				}
				return FullName;
			}
		}
		public FileAttributes Attributes
		{
			get
			{
				FileAttributes Attributes;
				if ((Info != null))
				{
					Attributes = Info.Attributes;
				}
				else
				{
					Attributes = 0;
				}
				return Attributes;
			}
			set
			{
				if ((Info != null))
				{
					Info.Attributes = value;
				}
			}
		}

		public SafeFileInfo(string filename)
		{
			Info = null;
			// On non-Windows players, the path goes through FileLogHelper.ResolveCasePath, and
			// then every backslash is replaced with FileLogHelper.DirectorySeparator. The Windows
			// player uses the filename exactly as given.
			if (FileLogHelper.GetPlatform() != UnityEngine.RuntimePlatform.WindowsPlayer)
			{
				Info = new FileInfo(ArrayUtil.Replace(FileLogHelper.ResolveCasePath(filename), @"\", FileLogHelper.DirectorySeparator));
			}
			else
			{
				Info = new FileInfo(filename);
			}
		}
	}
}
