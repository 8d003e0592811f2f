using System;
using Xunit;

public class CipherTests
{
	// The password store: MainForm encrypts the stored password with this key and appends "|||EE";
	// the online login splits the marker off and decrypts with the same key.
	[Fact]
	public void StoredPasswordDecryptsWithTheKeyItWasStoredWith()
	{
		Cipher cipher = new Cipher();
		cipher.a(Cipher.CipherMode.b);
		string stored = cipher.a("s3cret pass", "CIPHER_KEY_PLACEHOLDER") + "|||EE";

		Assert.NotEqual("s3cret pass", StringUtil.ax(stored, "|||EE")[0]);
		Assert.Equal("s3cret pass", cipher.b(StringUtil.ax(stored, "|||EE")[0], "CIPHER_KEY_PLACEHOLDER"));
		// Another key does not give the password back (text that does not decrypt reads as empty).
		Assert.NotEqual("s3cret pass", cipher.b(StringUtil.ax(stored, "|||EE")[0], "STEAM_PASSWORD_KEY"));
	}
}

// GameEx.ini as MainForm reaches it through the 004 names (AppState.be is an IniFile2): settings are
// written with b and saved with dft, the [internal] section is read with b(key, default), and the
// emulator cache check scans brk from the line dfw gives for a section.
public class IniNamesTests : System.IDisposable
{
	private readonly string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gameex-ini-" + System.Guid.NewGuid().ToString("N") + ".ini");

	public void Dispose() => System.IO.File.Delete(path);

	[Fact]
	public void SettingsWrittenAndSavedAreReadBackAfterAReload()
	{
		System.IO.File.WriteAllText(path, "[General]\r\nHIDEDESKTOP=False\r\n[Emulator_3]\r\nRomPath=/roms\r\n[internal]\r\nMAMEVersion=0.250\r\n");
		IniFile2 ini = new IniFile2(path);
		ini.b("Internal", "SelectedGame", "12");
		ini.dfx("General", "Width", 800);
		ini.dft();

		IniFile2 reread = new IniFile2(path);
		Assert.Equal("12", reread.a("internal", "SelectedGame", ""));
		Assert.Equal(800, reread.a("General", "Width", 0));
		Assert.Equal("False", reread.dfz("HIDEDESKTOP", "TRUE"));
		Assert.Equal("0.250", reread.b("MAMEVersion", ""));
		Assert.Equal("RomPath=/roms", reread.brk[reread.dfw("emulator_3")].Trim()); // the section's first line
		Assert.Equal(-1, reread.dfw("emulator_4"));
	}
}

// The registry as MainForm reaches it: RegistryHives.RegistryHive.a is the current user's hive.
public class RegistryNamesTests
{
	[Fact]
	public void ValuesGoToTheHiveTheEnumNames()
	{
		ShowLog.CRegistry registry = new ShowLog.CRegistry();
		string subKey = "Software\\GameExTests\\" + System.Guid.NewGuid().ToString("N");
		try
		{
			Assert.False(registry.dix(RegistryHives.RegistryHive.a, subKey));
			registry.b(RegistryHives.RegistryHive.a, subKey);
			Assert.True(registry.dix(RegistryHives.RegistryHive.CurrentUser, subKey));
			registry.a(RegistryHives.RegistryHive.a, subKey, "LastLoginStatus", 3, true);
			registry.SetValue(RegistryHives.RegistryHive.CurrentUser, subKey, "pass", "x|||EE", true);

			Assert.Equal(3, registry.a(RegistryHives.RegistryHive.a, subKey, "LastLoginStatus", 0));
			Assert.Equal("x|||EE", registry.GetValueString(ShowLog.CRegistry.RootKey.HKEY_CURRENT_USER, subKey, "pass", "").ToString());
			Assert.Equal("1", registry.a(RegistryHives.RegistryHive.a, subKey, "Missing", "1"));
		}
		finally
		{
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
		}
	}

	[Fact]
	public void AValueSetWithCreateIfNotExistCreatesItsMissingKey()
	{
		// As the 1203 list's count is stored (MainForm.EmulatorGameList.cs), under a key that does not exist yet
		ShowLog.CRegistry registry = new ShowLog.CRegistry();
		string subKey = "Software\\GameExTests\\" + System.Guid.NewGuid().ToString("N");
		try
		{
			registry.a(RegistryHives.RegistryHive.CurrentUser, subKey, "Count", "7", true);
			Assert.Equal("7", registry.a(RegistryHives.RegistryHive.a, subKey, "Count", ""));
		}
		finally
		{
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
		}
	}
}

// A launch through a Windows shortcut writes the shortcut's folder, target and arguments into its batch file
// (MainForm.CreateSnap.cs:220, MainForm.LaunchGame.cs:835): ShortcutFile reads them from the .lnk itself.
public class ShortcutFileTests
{
	[Fact]
	public void ReadsTargetFolderAndArgumentsOfALink()
	{
		var bytes = new System.Collections.Generic.List<byte>();
		var header = new byte[0x4C];
		BitConverter.GetBytes(0x4C).CopyTo(header, 0);
		BitConverter.GetBytes(0x2u | 0x10u | 0x20u | 0x80u).CopyTo(header, 0x14);
		bytes.AddRange(header);
		// LinkInfo: a 0x1C-byte header, the local base path, then the (empty) common path suffix.
		byte[] basePath = System.Text.Encoding.Default.GetBytes("C:\\Games\\Run.exe\0");
		var info = new byte[0x1C];
		BitConverter.GetBytes(0x1C + basePath.Length + 1).CopyTo(info, 0);
		BitConverter.GetBytes(0x1C).CopyTo(info, 4);
		BitConverter.GetBytes(1).CopyTo(info, 8);
		BitConverter.GetBytes(0x1C).CopyTo(info, 16);
		BitConverter.GetBytes(0x1C + basePath.Length).CopyTo(info, 24);
		bytes.AddRange(info);
		bytes.AddRange(basePath);
		bytes.Add(0);
		foreach (string text in new[] { "C:\\Games", "-full" })
		{
			bytes.AddRange(BitConverter.GetBytes((ushort)text.Length));
			bytes.AddRange(System.Text.Encoding.Unicode.GetBytes(text));
		}
		string path = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllBytes(path, bytes.ToArray());
		var shortcut = new ShortcutFile(path);
		System.IO.File.Delete(path);
		Assert.Equal("C:\\Games\\Run.exe", shortcut.d());
		Assert.Equal("C:\\Games", shortcut.c());
		Assert.Equal("-full", shortcut.a());
	}
}
