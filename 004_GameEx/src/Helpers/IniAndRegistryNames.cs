using System;
using inireader;
using ShowLog;

/// <summary>
/// The names 004 calls on 011's shared inireadernet (IniFile, IniFile2 and AppState.be are that
/// class). Build A's letters first; B's (shifted by two) follow where they differ.
/// </summary>
internal static class IniFileNames
{
	extension(inireadernet ini)
	{
		/// <summary>The file's lines (the reader's line array without the empty slots it keeps at its end).</summary>
		public string[] brk => Array.FindAll(ini.INI, line => line != null);

		public string a() => ini.Filename;
		public string a(string section, string key, string defVal) => ini.ReadString(section, key, defVal);
		public int a(string section, string key, int defVal) => ini.ReadInteger(section, key, defVal);
		public int a(string section, string key) => ini.ReadInteger(section, key);
		public void b(string section, string key, string value) => ini.Write(section, key, value);
		public void b(string section, string key, bool value) => ini.Write(section, key, value);
		public string b(string key, string defVal) => ini.ReadStringInternal(key, defVal);
		public string c(string section, string key) => ini.ReadString(section, key);
		public void c() => ini.Reload();
		public string dfz(string key, string defVal) => ini.ReadStringGeneral(key, defVal);
		public void dfx(string section, string key, int value) => ini.Write(section, key, value);
		public void dft() => ini.Flush();
		public void dfu() => ini.Dispose();

		/// <summary>The index in brk of the section's first line (after its header, as the emulator list's cache check reads
		/// the section's lines up to the next header), -1 when it has none.</summary>
		public int dfw(string section)
		{
			string header = "[" + section.Trim().ToLower() + "]";
			string[] lines = ini.brk;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Trim().ToLower() == header)
				{
					return i + 1;
				}
			}
			return -1;
		}

		public string Get(string section, string key, string defVal) => ini.a(section, key, defVal);
		public string Read(string section, string key, string defVal) => ini.a(section, key, defVal);
		public string ReadValue(string section, string key, string defVal) => ini.a(section, key, defVal);
		public string GetValue(string section, string key) => ini.c(section, key);
		public void WriteValue(string section, string key, string value) => ini.b(section, key, value);
		public void WriteValue(string section, string key, int value) => ini.b(section, key, value.ToString());
		public void Save() => ini.dft();
		public int Read(string section, string key, int defVal) => ini.a(section, key, defVal);
		public string ReadValue(string key, string defVal) => ini.dfz(key, defVal);
		public int ReadValue(string section, string key, int defVal) => ini.a(section, key, defVal);
		public string ReadSetting(string key, string defVal) => ini.dfz(key, defVal);
		public string Read(string key, string defVal) => ini.dfz(key, defVal);
		public int GetInt(string section, string key, int defVal) => ini.a(section, key, defVal);
		public bool Read(string section, string key, bool defVal) => ini.ReadBoolean(section, key, defVal);
		public void SetInt(string section, string key, int value) => ini.dfx(section, key, value);
		// B names
		public void dfz(string section, string key, int value) => ini.dfx(section, key, value);
		public string dgb(string key, string defVal) => ini.dfz(key, defVal);
		public void dfv() => ini.dft();
		public void dfw() => ini.dfu();
	}
}

/// <summary>
/// The registry hives as 004 names them; their values are CRegistry.RootKey's.
/// </summary>
internal static class RegistryHives
{
	public enum RegistryHive
	{
		a = CRegistry.RootKey.HKEY_CURRENT_USER,
		b = CRegistry.RootKey.HKEY_LOCAL_MACHINE,
		CurrentUser = a,
		LocalMachine = b
	}
}

/// <summary>The same hives under build B's names.</summary>
internal static class RegistryKeys
{
	public enum Hive
	{
		a = CRegistry.RootKey.HKEY_CURRENT_USER,
		b = CRegistry.RootKey.HKEY_LOCAL_MACHINE,
		LocalMachine = b
	}

	public enum RegistryHives
	{
		a = CRegistry.RootKey.HKEY_CURRENT_USER,
		b = CRegistry.RootKey.HKEY_LOCAL_MACHINE,
		LocalMachine = b
	}

	public enum adm
	{
		a = CRegistry.RootKey.HKEY_CURRENT_USER,
		b = CRegistry.RootKey.HKEY_LOCAL_MACHINE
	}
}

/// <summary>
/// The names 004 calls on 011's CRegistry (AppState.RegistryReader / Registry). A hive is any of
/// the enums above.
/// </summary>
internal static class RegistryNames
{
	extension(CRegistry registry)
	{
		public string a(Enum hive, string subKey, string entry, string defaultValue) => Microsoft.VisualBasic.CompilerServices.Conversions.ToString(registry.GetValueString(Root(hive), subKey, entry, defaultValue));
		public int a(Enum hive, string subKey, string entry, int defaultValue) => registry.GetValueInt(Root(hive), subKey, entry, defaultValue);
		public void a(Enum hive, string subKey, string item, object value, bool createIfNotExist) => registry.SetValue(Root(hive), subKey, item, value, createIfNotExist);
		public void b(Enum hive, string subKey) => registry.CreateKey(Root(hive), subKey);
		public bool dix(Enum hive, string subKey) => registry.KeyExists(Root(hive), subKey);
		public string GetValue(Enum hive, string subKey, string entry, string defaultValue) => registry.a(hive, subKey, entry, defaultValue);
		public int GetValue(Enum hive, string subKey, string entry, int defaultValue) => registry.a(hive, subKey, entry, defaultValue);
		public string ReadValue(Enum hive, string subKey, string entry, string defaultValue) => registry.a(hive, subKey, entry, defaultValue);
		public string Read(Enum hive, string subKey, string entry, string defaultValue) => registry.a(hive, subKey, entry, defaultValue);
		public void SetValue(Enum hive, string subKey, string item, object value, bool createIfNotExist) => registry.a(hive, subKey, item, value, createIfNotExist);
	}

	private static CRegistry.RootKey Root(Enum hive) => (CRegistry.RootKey)Convert.ToInt32(hive);
}

/// <summary>The shared inireadernet under the names 004 creates it by.</summary>
internal class IniFile : inireadernet
{
	public IniFile(string file) : base(file)
	{
	}
}

internal class IniFile2 : IniFile
{
	public IniFile2(string file) : base(file)
	{
	}
}
