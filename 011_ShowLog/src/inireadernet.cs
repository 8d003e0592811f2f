using System;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Threading;
using System.IO;
using System.Text;


namespace inireader
{
	
	/// <summary>
	/// Keeps two parallel line arrays: INI holds each line as read or written, INI2 holds a
	/// lowercased lookup form of the same line. Sections and SectionsSeek are parallel lists that
	/// always end with a sentinel entry.
	/// </summary>
	public class inireadernet
	{
		//******************************************************
		//	class to read and write *.ini files
		//******************************************************
		private bool LowMemory;
		public bool Locked;
		//These are the string arrays that hold the contents of the INI file being read/written
		public string[] INI;
		public string[] INI2;
		
		public ArrayList Sections;
		//The collection of sections in this file
		public ArrayList SectionsSeek;
		public bool Modified;
		private string m_Filename;
		private string m_Section;
		private const int MAX_ENTRY = 22768;
		private const int MAX_ENTRY_LONG = 67768;
		
		
		/// <summary>
		/// Loads the file at once; a missing file leaves INI empty, so every read returns its
		/// default and WriteString returns false.
		/// </summary>
		public inireadernet(string file)
		{
			INI = new string[]{};
			INI2 = new string[]{};
			Modified = false;
			Filename = file;
			LowMemory = false;
			Sections = new ArrayList();
			SectionsSeek = new ArrayList();
			Reload();
		}
		
		/// <summary>
		/// With DontStoreInMemory set, nothing is held between reads: each ReadInteger, ReadLong,
		/// ReadBoolean or ReadString reloads the file and then calls Dispose. A Write loads the file
		/// and holds it, with the change, for Flush; reads until then answer from what is held.
		/// </summary>
		public inireadernet(string file, bool DontStoreInMemory)
		{
			INI = new string[]{};
			INI2 = new string[]{};
			Modified = false;
			Filename = file;
			LowMemory = DontStoreInMemory;
			Sections = new ArrayList();
			SectionsSeek = new ArrayList();
			if(!LowMemory)
			{
				Reload();
			}
		}

		
		/// <summary>
		/// This property gets/sets the Filename to access
		/// </summary>
		public string Filename
		{
			get
			{
				return m_Filename;
			}
			set
			{
				m_Filename = ExistingCase(value);
			}
		}

		/// <summary>
		/// The path as spelled on disk where a folder or file of it differs only in letter case
		/// (Windows ignores case, Linux does not); parts that don't exist keep the given spelling.
		/// </summary>
		public static string ExistingCase(string path)
		{
			if(File.Exists(path) || Directory.Exists(path))
			{
				return path;
			}
			string[] parts = path.Replace('\\', '/').Split('/');
			string done = parts[0];
			for(int i = 1; i < parts.Length; i++)
			{
				string folder = done.Length == 0 ? "/" : done, next = done + "/" + parts[i];
				if(!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(folder))
				{
					next = Array.Find(Directory.GetFileSystemEntries(folder), e => string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) ?? next;
				}
				done = next;
			}
			return done;
		}
		
		#region " ReadInteger"
		//****************************************************
		// Returns an integer
		//****************************************************
		public int ReadInteger(string section, string key, int defVal)
		{
			if(LowMemory & !Modified)
			{
				Reload();
				int o;
				string S = ReadString(section, key, defVal.ToString());
				if(Information.IsNumeric(S) == false)
				{
					o = defVal;
					Dispose();
					return o;
				}
				//be sure we got S
				try
				{
					o = int.Parse(S);
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					o = defVal;
					ProjectData.ClearProjectError();
				}
				Dispose();
				return o;
			}
			else
			{
				string S = ReadString(section, key, defVal.ToString());
				if(Information.IsNumeric(S) == false)
				{
					return defVal;
				}
				//be sure we got S
				try
				{
					return int.Parse(S);
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					int _return = defVal;
					ProjectData.ClearProjectError();
					return _return;
				}
			}
		}
		
		// Use Default of Zero
		public int ReadInteger(string section, string key)
		{
			return ReadInteger(section, key, 0);
		}	
		#endregion
		
		#region " Read String Stuff"
		//Use the default section and a specified Key/DefaultVal
		public string ReadStringGeneral(string key, string defVal)
		{
			return ReadString("General", key, defVal);
		}
		
		//Use the Internal section and a specified Key/DefaultVal
		public string ReadStringInternal(string key, string defVal)
		{
			return ReadString("Internal", key, defVal);
		}
		
		//Read ini file using a seek variable to skip searching the whole file each time
		public string ReadString(string section, string key, string defVal)
		{
			int seek = -1;
			int i;
			if(LowMemory & !Modified)
			{
				Reload();
				// UBound of an empty array is -1, so this covers a missing or not yet loaded file.
				if(Information.UBound(INI, 1) < 0)
				{
					return defVal;
				}
				
				//for case insensitive
				section = section.Trim().ToLower();
				//convert to required format
				string tSection = "[" + section + "]";
				string tKey;
				// The sentinel entry is included in the scan, so a section must be matched before
				// the last entry for i + 1 to stay in range.
				int UBound = Sections.Count - 1;
				for(i = 0; i <= UBound; i++)
				{
					//Search the Sections collection for the matching section
					if(Operators.CompareString(tSection, Conversions.ToString(Sections[i]), false) == 0)
					{
						//If found get it
						seek = Conversions.ToInteger(SectionsSeek[i]);
						break;
					}
				}
				if(seek == -1)
				{
					string _return = defVal;
					Dispose();
					return _return;
				}
				key = key.Trim().ToLower();
				//convert Key and append =
				tKey = key + "=";
				// SectionsSeek holds 1-based line numbers, so seek is the first line after the
				// header and the next section's number is, 0-based, the line after its header. The
				// scan stops before it, so it ends at the next header, which never ends in "=".
				int ubound = Conversions.ToInteger(SectionsSeek[i + 1]);
				for(int j = seek; j < ubound; j++)
				{
					// INI2 keys have all spaces and tabs removed and are lowercased, so "Max Size
					// = 5" matches key "maxsize" but not "max size".
					if((0) == ((INI2[j]).IndexOf((tKey))))
					{
						//If we find the line within the specified section were looking at
						//then return whatever comes after the "=" on that line
						string _return = RemoveDoubleQuotes(Strings.Mid(INI[j], Strings.InStr(INI[j], "=", CompareMethod.Binary) + 1).Trim());
						Dispose();
						return _return;
					}
				}
				
				//We didn't find it
				Dispose();
				return defVal;
			}
			else
			{
				if(Information.UBound(INI, 1) < 0)
				{
					return defVal;
				}
				
				//for case insensitive
				section = (" " + section).Trim().ToLower();
				//convert to required format
				string tSection = "[" + section + "]";
				string tKey;
				int UBound = Sections.Count - 1;
				for(i = 0; i <= UBound; i++)
				{
					//Search the Sections collection for the matching section
					if(Operators.CompareString(tSection, Conversions.ToString(Sections[i]), false) == 0)
					{
						//If found get it
						seek = Conversions.ToInteger(SectionsSeek[i]);
						break;
					}
				}
				if(seek == -1)
				{
					return defVal;
				}
				key = key.Trim().ToLower();
				//convert Key and append =
				tKey = key + "=";
				int ubound = Conversions.ToInteger(SectionsSeek[i + 1]);
				for(int j = seek; j < ubound; j++)
				{
					if((0) == ((INI2[j]).IndexOf((tKey))))
					{
						//If we find the line within the specified section were looking at
						//then return whatever comes after the "=" on that line
						return RemoveDoubleQuotes(Strings.Mid(INI[j], Strings.InStr(INI[j], "=", CompareMethod.Binary) + 1).Trim());
					}
				}
				
				//We didn't find it in our section
				return defVal;
			}
		}
		
		public string RemoveDoubleQuotes(string s) //remove leading and trailing dbl quotes
		{
			// Values shorter than five characters are returned unchanged, so a two-character "" is
			// kept as is.
			if(Strings.Len(s) < 5) //prevent single trailing junk from causing the next part to fail.
			{
				return s;
			}
			// Only a value that both starts and ends with two double quotes loses one quote at
			// each end, e.g. ""abc"" becomes "abc".
			if(Operators.CompareString(Strings.Left(s, 2), "\"\"", false) == 0 && Operators.CompareString(Strings.Right(s, 2), "\"\"", false) == 0)
			{
				return Strings.Mid(s, 2, Strings.Len(s) - 2);
			}
			else
			{
				return s;
			}
		}
		
		//Writes a string value to the ini file - section specific section and defVal can not be Nothing
		public bool WriteString(string section, string key, string defVal)
		{
			
			while(this.Locked == true)
			{
				Thread.Sleep(5);
			}
			
			if(Information.UBound(INI, 1) < 0)
			{
				return false;
			}
			
			int con = 0;
			int seek = -1;
			// Unlike ReadString, the key is not lowercased here; Write lowercases it before
			// calling.
			section = section.ToLower().Trim();
			int i;
			int UBound = Sections.Count - 1;
			for(i = 0; i <= UBound; i++)
			{
				if(Operators.CompareString("[" + section + "]", Conversions.ToString(Sections[i]), false) == 0)
				{
					seek = Conversions.ToInteger(SectionsSeek[i]);
					break;
				}
			}
			if(seek == -1)
			{
				return false;
			}
			
			//we must write our updated ini file
			int ubound = Conversions.ToInteger(SectionsSeek[i + 1]);
			for(int j = seek; j < ubound; j++)
			{
				// Matching is against INI2, so a key containing spaces or capitals never matches
				// and is inserted again as a new line.
				if(Strings.InStr(INI2[j], key + "=", CompareMethod.Binary) == 1)
				{
					//update the Key in the INI variable
					INI[j] = key + "=" + defVal;
					Modified = true;
					return true;
				}
			}
			
			//the key is new to this section
			//so the Key must be added into the INI variable
			string[] newSeek = new string[Information.UBound(INI, 1) + 1 + 1];
			bool done = false;
			bool added = false;
			for(int j = Information.UBound(INI, 1), jj = 0; jj <= j; jj++)
			{
				if(jj == seek)
				{
					done = true;
				}
				// The new line goes before the next section header, or before the last line when
				// the section is the last one. Starting at seek means the section's own header is
				// already past.
				if(!added & done & (jj == Information.UBound(INI, 1) | (Operators.CompareString(Strings.Left(INI2[jj], 1), "[", false) == 0 & Operators.CompareString(Strings.Right(INI2[jj], 1), "]", false) == 0)))
				{
					added = true;
					newSeek[con] = key + "=" + defVal;
					con++;
					newSeek[con] = INI[jj];
				}
				else
				{
					newSeek[con] = INI[jj];
				}
				con++;
			}
			
			INI = new string[Information.UBound(newSeek, 1) + 1];
			INI2 = new string[Information.UBound(newSeek, 1) + 1];
			
			for(int j = Information.UBound(newSeek, 1), jj = 0; jj <= j; jj++)
			{
				INI[jj] = newSeek[jj];
			}
			
			for(int j = Information.UBound(INI, 1), jj = 0; jj <= j; jj++)
			{
				if(Strings.InStr(INI[jj], "=", CompareMethod.Binary) > 1)
				{
					// INI2 is rebuilt for every line because all positions after the insert have
					// shifted.
					INI2[jj] = Strings.Split(Strings.Replace(Strings.Replace(INI[jj].ToString().ToLower(), "\t", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary), "=", -1, CompareMethod.Binary)[0] + "=";
				}
				else
				{
					INI2[jj] = Strings.LCase(Strings.Trim(Strings.Replace(INI[jj], "\t", "", 1, -1, CompareMethod.Binary)));
				}
				
			}
			
			// Every section start after the insert point moves down by one line, including the
			// sentinel.
			for(int j = SectionsSeek.Count - 1, jj = 0; jj <= j; jj++)
			{
				if(Conversions.ToInteger(SectionsSeek[jj]) > seek)
				{
					SectionsSeek[jj] = Conversions.ToInteger(SectionsSeek[jj]) + 1;
				}
			}
			Modified = true;
			return true;
		}
		
		
		//Reads a string value from the ini file by scanning the file directly
		public string ReadStringLongManuall_(string section, string key, string defVal)
		{
			try
			{
				if(System.IO.File.Exists(Filename) == false)
				{
					return defVal;
				}
			}
			catch(Exception e)
			{
				ProjectData.SetProjectError(e);
				string _return = defVal;
				ProjectData.ClearProjectError();
				return _return;
			}
			
			
			StreamReader sr = System.IO.File.OpenText(Filename);
			string fc = sr.ReadToEnd();
			sr.Close();
			
			string[] tSTr = Strings.Split(fc, "\r\n", -1, CompareMethod.Binary);
			int i;
			for(i = 0; i <= Information.UBound(tSTr, 1); i++)
			{
				if(Operators.CompareString(Strings.LCase(Strings.Replace(Strings.Replace(tSTr[i], " ", "", 1, -1, CompareMethod.Binary), "\t", "", 1, -1, CompareMethod.Binary)), ("[" + Strings.LCase(section) + "]"), false) == 0)
				{
					break;
				}
			}
			if(i != Information.UBound(tSTr, 1))
			{
				//Found it!
				int i2 = i + 1;
				int u2;
				for(int j = Information.UBound(tSTr, 1); i2 <= j; i2++)
				{
					if(Operators.CompareString(Strings.Mid(Strings.LCase(Strings.Replace(Strings.Replace(tSTr[i2], " ", "", 1, -1, CompareMethod.Binary), "\t", "", 1, -1, CompareMethod.Binary)), 1, 1), "[", false) == 0)
					{
						break;
					}
				}
				if(i2 == Information.UBound(tSTr, 1))
				{
					u2 = Information.UBound(tSTr, 1);
				}
				else
				{
					u2 = i2 - 1;
				}
				
				for(int j = i + 1; j <= u2; j++)
				{
					string tStr = Strings.LCase(Strings.Replace(Strings.Replace(key, " ", "", 1, -1, CompareMethod.Binary), "\t", "", 1, -1, CompareMethod.Binary));
					string tLine = tSTr[j].Trim();
					int equalsign = Strings.InStr(tLine, "=", CompareMethod.Binary);
					if(equalsign > 1)
					{
						string t1 = Strings.Mid(tLine, 1, equalsign - 1).Trim();
						string t2 = Strings.Mid(tLine, equalsign + 1).Trim();
						
						if(Operators.CompareString(Strings.LCase(t1), tStr, false) == 0)
						{
							return t2;
						}
					}
				}
			}
			return defVal;
		}
		
		public string ReadString(string section, string key) //Overloads function to provide null default value
		{
			return ReadString(section, key, "");
		}
		#endregion
		
		#region " ReadLong"
		public long ReadLong(string section, string key, long defVal)
		{
			if(LowMemory & !Modified)
			{
				Reload();
				long S;
				try
				{
					S = long.Parse(ReadString(section, key, defVal.ToString()));
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					S = defVal;
					ProjectData.ClearProjectError();
				}
				Dispose();
				return S;
			}
			else
			{
				try
				{
					return long.Parse(ReadString(section, key, defVal.ToString()));
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					long _return = defVal;
					ProjectData.ClearProjectError();
					return _return;
				}
			}
		}
		#endregion
		
		#region " ReadBoolean"
		public bool ReadBoolean(string section, string key, bool defVal)
		{
			//returns false on failure
			if(LowMemory & !Modified)
			{
				Reload();
				bool S;
				try
				{
					S = bool.Parse(ReadString(section, key, defVal.ToString()));
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					bool result = false;
					S = result;
					ProjectData.ClearProjectError();
				}
				Dispose();
				return S;
			}
			else
			{
				try
				{
					return bool.Parse(ReadString(section, key, defVal.ToString()));
				}
				catch(Exception e)
				{
					ProjectData.SetProjectError(e);
					bool _return = false;
					ProjectData.ClearProjectError();
					return _return;
				}
			}
		}
		
		// Use Default of false
		public bool ReadBoolean(string section, string key)
		{
			return ReadBoolean(section, key, false);
		}
		#endregion
		
		#region " Writing"
		public bool Write(string section, string key, int value)
		{
			return Write(section, key, value.ToString());
		}
		
		/// <summary>
		/// Tries an in-place update first; if that fails, appends a new section header and key at
		/// the end of the file, then rebuilds INI2 and both section lists from scratch. In low-memory
		/// mode the file is loaded first, unless writes not yet flushed are held.
		/// </summary>
		public bool Write(string section, string key, string value)
		{
			
			while(this.Locked == true)
			{
				Thread.Sleep(5);
			}
			
			if(LowMemory & !Modified)
			{
				Reload();
			}
			
			key = key.Trim().ToLower();
			section = section.Trim();
			if(WriteString(section, key, value))
			{
				return true;
			}
			
			// the write string grabs data from the INI file in a string array
			// to write to this array you need to redim it, increasing by the
			// same amount as you wish to write as we just wish to write two
			// lines (the new section and the key) we need to redim by 2
			
			Modified = true;
			// Sized for three extra slots; the slot right after the old data and the last one stay
			// null.
			string[] xini = new string[Information.UBound(INI, 1) + 4 + 1];
			// array to hold existing and new data
			
			int tHoldIndex = 0;
			// declare index value variable
			
			// start by adding the existing INI data in to the xINI array
			int UBound = Information.UBound(INI, 1);
			for(tHoldIndex = 0; tHoldIndex <= UBound; tHoldIndex++) // just quickly transpose the data across
			{
				xini[tHoldIndex] = INI[tHoldIndex];
			}
			
			// tHoldIndex equals the old count here, so the header lands one slot past the old
			// data, leaving a null line between.
			xini[tHoldIndex + 1] = "[" + section + "]"; // adds a new section in square brackets
			xini[tHoldIndex + 2] = key + "=" + value; // adds our key to the bottom of the INI file
			
			INI = new string[Information.UBound(xini, 1) + 1]; // note the lack of the preserve key word! - destroys the old array
			INI2 = new string[Information.UBound(xini, 1) + 1];
			
			// and assign the data back
			for(int j = Information.UBound(xini, 1), i = 0; i <= j; i++)
			{
				INI[i] = xini[i];
			}
			
			tHoldIndex = 0;
			for(int i = Information.UBound(INI, 1); tHoldIndex <= i; tHoldIndex++)
			{
				if(Strings.InStr(INI[tHoldIndex], "=", CompareMethod.Binary) > 1)
				{
					INI2[tHoldIndex] = Strings.Split(Strings.Replace(Strings.Replace(INI[tHoldIndex].ToString().ToLower(), "\t", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary), "=", -1, CompareMethod.Binary)[0] + "=";
				}
				else
				{
					INI2[tHoldIndex] = Strings.LCase(Strings.Trim(Strings.Replace(INI[tHoldIndex], "\t", "", 1, -1, CompareMethod.Binary)));
				}
			}
			
			//And re-collate the new sections collection
			Sections.Clear();
			SectionsSeek.Clear();
			
			//Read all file into memory - were going to search through it line by line
			//This may have to be changed if theINI file is too large to hold in memory
			
			int Seek = 0; //this tells us how far into the file we are - moves with length of data perculated as we work through lines.
			foreach(string LineData in INI)
			{
				Seek++;
				if(Operators.CompareString(Strings.Left(Strings.Trim(LineData), 1), "[", false) == 0 & Operators.CompareString(Strings.Right(Strings.Trim(LineData), 1), "]", false) == 0) //now find a section declaration you can tell this on the fact that it is trapped with [ ]
				{
					Sections.Add(LineData.Trim().ToLower()); //add it to the collection of sections
					SectionsSeek.Add(Seek); //add the position of the section too
				}
			}
			
			// The sentinel's number is the line count, so a scan of the final section, which stops
			// before it, reaches the last line.
			Sections.Add("ZZZZZZZZZ"); //Add a dummy section onto the end
			SectionsSeek.Add(Seek); //of the EOF so that ReadSting can use the next section to find the upper limit of the search
			
			return true;
		}
		
		//	New Functions
		/// <summary>
		/// Export the INI values as a sting that can be easily applied to export and import files.
		/// Skips sections like plugins, lists, setup wizard and cache that are not required to be transfered for export
		/// and import.
		/// </summary>
		public string GetIniAsString()
		{
			StringBuilder S = new StringBuilder();
			
			string tStr;
			string tLSTR;
			int tEnd;
			int j;
			// Count - 2 leaves out the sentinel entry.
			int UBound = Sections.Count - 2;
			for(j = 0; j <= UBound; j++)
			{
				tStr = Sections[j].ToString();
				tLSTR = tStr.ToLower();
				
				// Matching is by substring, so any section whose name contains one of these words
				// is skipped, for example "my_cache".
				if((!tLSTR.Contains("plugin_") && !tLSTR.Contains("internal") && !tLSTR.Contains("listtype_") && !tLSTR.Contains("list_type") && !tLSTR.Contains("setupwizard") && !tLSTR.Contains("setup_wizard") && !tLSTR.Contains("list_") && !tLSTR.Contains("cache")))
				{
					int tSt = Conversions.ToInteger(SectionsSeek[j]);
					if(j < UBound)
					{
						// The next header's 1-based number minus two is the 0-based index of the
						// line just before that header.
						tEnd = Conversions.ToInteger(SectionsSeek[j + 1]) - 2;
					}
					else
					{
						tEnd = Information.UBound(INI2, 1);
					}
					
					S.Append(tStr + "\r\n");
					for(int i = tEnd, k = tSt; k <= i; k++)
					{
						if(Strings.InStr(INI2[k], "=", CompareMethod.Binary) > 1)
						{
							S.Append(INI[k] + "\r\n");
						}
					}
				}
			}
			
			S.Append("[Internal]\r\n");
			S.Append("Windowed=" + ReadString("Internal", "Windowed", "False"));
			
			return S.ToString();
		}
		
		/// <summary>
		/// Overwrite existing keys copy retaining other keys
		/// </summary>
		public void ApplyIniString(string S)
		{
			string tSecName = "";
			string[] tSt = Strings.Split(S, "\r\n", -1, CompareMethod.Binary);
			foreach(string tLine in tSt)
			{
				string tL = (" " + tLine).Trim();
				if(Operators.CompareString(Strings.Mid(tL, 1, 1), "[", false) == 0 & Operators.CompareString(Strings.Right(tL, 1), "]", false) == 0)
				{
					//Found section
					tSecName = Strings.Replace(Strings.Replace(tL, "[", "", 1, -1, CompareMethod.Binary), "]", "", 1, -1, CompareMethod.Binary);
				}
				else if(Operators.CompareString(tSecName, "", false) != 0)
				{
					int i = Strings.InStr(tL, "=", CompareMethod.Binary);
					if(i > 1)
					{
						//Found key
						string K = Strings.Mid(tL, 1, i - 1).Trim();
						string V = "";
						if(Strings.Len(tL) > i)
						{
							// The value is kept untrimmed except where the whole line was trimmed.
							V = Strings.Mid(tL, i + 1);
						}
						Write(tSecName, K, V);
						
					}
					
				}
			}
		}
		
		//Writes all modified data back to file
		public bool Flush()
		{
			
			while(this.Locked == true)
			{
				Thread.Sleep(5);
			}
			
			bool result = default(bool);
			if(!Modified)
			{
				return true;
			}
			// The flag is cleared before writing, so if the write throws, the changes are not
			// retried by a later Flush.
			Modified = false;
			if(Information.UBound(INI, 1) < 0)
			{
				return true;
			}
			TextWriter tw = new StreamWriter(System.IO.File.Create(Filename), Encoding.Unicode);
			// Reload splits on CRLF only, so lines end with CRLF on every platform.
			tw.NewLine = "\r\n";
			for(int j = Information.UBound(INI, 1), i = 0; i <= j; i++)
			{
				tw.WriteLine(INI[i]);
			}
			tw.Flush();
			tw.Close();
			return result;
		}
		
		//Ensure we clean up
		public void Dispose()
		{
			while(this.Locked == true)
			{
				Thread.Sleep(5);
			}
			if(!(Sections == null))
			{
				Sections.Clear();
				SectionsSeek.Clear();
				Sections = null;
				SectionsSeek = null;
			}
			Sections = new ArrayList();
			SectionsSeek = new ArrayList();
			// Leaves one-element arrays, so UBound is 0, not -1, and the empty checks no longer
			// treat the instance as unloaded.
			INI = new string[1];
			INI2 = new string[1];
		}
		
		//Refresh from file
		public bool Reload()
		{
			
			while(this.Locked == true)
			{
				Thread.Sleep(5);
			}
			
			bool result = default(bool);
			INI = new string[]{};
			INI2 = new string[]{};
			Sections.Clear();
			SectionsSeek.Clear();
			if(System.IO.File.Exists(Filename))
			{
				StreamReader sr = System.IO.File.OpenText(Filename);
				// Collapses up to three consecutive blank lines into one; longer runs keep some
				// blank lines. Only CRLF separates lines.
				INI = Strings.Split(Strings.Replace(Strings.Replace(sr.ReadToEnd(), "\r\n\r\n", "\r\n", 1, -1, CompareMethod.Binary), "\r\n\r\n", "\r\n", 1, -1, CompareMethod.Binary), "\r\n", -1, CompareMethod.Binary);
				
				INI2 = new string[Information.UBound(INI, 1) + 1];
				
				for(int j = Information.UBound(INI, 1), i = 0; i <= j; i++)
				{
					if(Strings.InStr(INI[i], "=", CompareMethod.Binary) > 1)
					{
						INI2[i] = Strings.Split(Strings.Replace(Strings.Replace(INI[i].ToString().ToLower(), "\t", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary), "=", -1, CompareMethod.Binary)[0] + "=";
					}
					else
					{
						INI2[i] = Strings.LCase(Strings.Trim(Strings.Replace(INI[i], "\t", "", 1, -1, CompareMethod.Binary)));
					}
				}
				
				
				//Read all file into memory - were going to search through it line by line
				//This may have to be changed if theINI file is too large to hold in memory
				
				int Seek = 0; //this tells us how far into the file we are - moves with length of data perculated as we work through lines.
				foreach(string LineData in INI)
				{
					// Seek is counted before the test, so stored numbers are 1-based: a header on
					// line index 0 is stored as 1.
					Seek++;
					if(Operators.CompareString(Strings.Left(Strings.Trim(LineData), 1), "[", false) == 0 & Operators.CompareString(Strings.Right(Strings.Trim(LineData), 1), "]", false) == 0) //now find a section declaration you can tell this on the fact that it is trapped with [ ]
					{
						Sections.Add(LineData.Trim().ToLower()); //add it to the collection of sections
						SectionsSeek.Add(Seek); //add the position of the section too
					}
				}
				
				sr.Close();
				Sections.Add("ZZZZZZZZZ"); //Add a dummy section onto the end
				SectionsSeek.Add(Seek); //of the EOF so that ReadSting can use the next section to find the upper limit of the search
			}
			return result;
		}
		
		public bool Write(string section, string key, long value)
		{
			return Write(section, key, value.ToString());
		}
		
		public bool Write(string section, string key, byte[] value)
		{
			if(value == null)
			{
				return Write(section, key, (string)null);
			}
			else
			{
				return Write(section, key, value, 0, value.Length);
			}
		}
		
		/// <summary>
		/// The bytes are stored as Base64 text; a null array passes a null value to Write.
		/// </summary>
		public bool Write(string section, string key, byte[] value, int offset, int length)
		{
			if(value == null)
			{
				return Write(section, key, (string)null);
			}
			else
			{
				return Write(section, key, System.Convert.ToBase64String(value, offset, length));
			}
		}
		
		
		public bool Write(string section, string key, bool value)
		{
			return Write(section, key, value.ToString());
		}
		#endregion
		
		public struct StructINI
		{
			public string Section;
			public string Key;
			public string Value;
		}
	}
	
}
