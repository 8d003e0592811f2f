/*
 * Checks CRegistry against Mono's registry files, which are redirected into one temporary store
 * that every test in the class shares. The tests cover key creation and existence, string and int
 * values with their defaults, SetValue's create-key flag, and reads of HKEY_LOCAL_MACHINE answered
 * from HKEY_CURRENT_USER. Each test uses its own key names, because the store keeps whatever
 * earlier tests wrote.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using UpgradeConfig;
using Xunit;
using static UpgradeConfig.CRegistry.RootKey;

// Mono keeps its registry in files under the home folder (HKCU) and /etc/mono/registry (HKLM); both
// stores are pointed at a temporary folder before the first registry call, so the tests leave nothing behind.
public class CRegistryTests
{
    /// <summary>
    /// A fresh GUID per run keeps keys from other runs out of the store; the field is set before
    /// the static constructor reads it.
    /// </summary>
    static readonly string Store = Path.Combine(Path.GetTempPath(), "creg-" + Guid.NewGuid().ToString("N"));

    static CRegistryTests()
    {
        Type handler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
        handler.GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(Store, "user"));
        handler.GetField("machine_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(Store, "machine"));
    }

    [Fact]
    public void CreateSetAndReadBackStringAndInt()
    {
        var reg = new CRegistry();
        string key = @"Software\RoundTrip";
        // The key can only be absent here because the store starts empty.
        Assert.False(reg.KeyExists(HKEY_CURRENT_USER, key));
        Assert.True(reg.CreateKey(HKEY_CURRENT_USER, key));
        Assert.True(reg.KeyExists(HKEY_CURRENT_USER, key));
        Assert.True(reg.SetValue(HKEY_CURRENT_USER, key, "Name", "value", false));
        Assert.True(reg.SetValue(HKEY_CURRENT_USER, key, "Count", 12, false));
        Assert.True(reg.SetValue(HKEY_CURRENT_USER, key, "Text", "abc", false));

        Assert.Equal("value", reg.GetValueString(HKEY_CURRENT_USER, key, "Name", "none"));
        Assert.Equal(12, reg.GetValueInt(HKEY_CURRENT_USER, key, "Count", -1));
        Assert.Equal("none", reg.GetValueString(HKEY_CURRENT_USER, key, "Missing", "none"));
        // A name that holds text, read as an int, gives the default; a missing name or a missing
        // key does the same for strings.
        Assert.Equal(-1, reg.GetValueInt(HKEY_CURRENT_USER, key, "Text", -1));
        Assert.Equal("none", reg.GetValueString(HKEY_CURRENT_USER, @"Software\NoSuchKey", "Name", "none"));
    }

    [Fact]
    public void SetValueCreatesAMissingKeyOnlyWhenAsked()
    {
        var reg = new CRegistry();
        // With the last argument false, a missing key makes SetValue return false, and the key
        // stays missing.
        Assert.False(reg.SetValue(HKEY_CURRENT_USER, @"Software\NotCreated", "Name", "x", false));
        Assert.False(reg.KeyExists(HKEY_CURRENT_USER, @"Software\NotCreated"));
        Assert.True(reg.SetValue(HKEY_CURRENT_USER, @"Software\Created", "Name", "x", true));
        Assert.Equal("x", reg.GetValueString(HKEY_CURRENT_USER, @"Software\Created", "Name", "none"));
    }

    [Fact]
    public void MachineReadFallsBackToCurrentUserAndStaysThereForGameExKeys()
    {
        var reg = new CRegistry();
        string key = @"Software\GameExFallback";
        reg.CreateKey(HKEY_CURRENT_USER, key);
        reg.SetValue(HKEY_CURRENT_USER, key, "InstallDir", "/games", false);
        reg.CreateKey(HKEY_CURRENT_USER, @"Software\OtherFallback");
        reg.SetValue(HKEY_CURRENT_USER, @"Software\OtherFallback", "Count", 5, false);

        // A fresh instance finds an HKLM value that exists only under HKCU, yet does not switch to
        // current user for a key outside GameEx.
        var other = new CRegistry();
        Assert.Equal(5, other.GetValueInt(HKEY_LOCAL_MACHINE, @"Software\OtherFallback", "Count", 0));
        Assert.False(other.ForceCurrentUser);

        // Reading the GameEx key through HKLM switches this instance to current user, so the HKLM
        // write after it lands where an HKCU read finds it.
        Assert.Equal("/games", reg.GetValueString(HKEY_LOCAL_MACHINE, key, "InstallDir", ""));
        Assert.True(reg.ForceCurrentUser);
        reg.CreateKey(HKEY_LOCAL_MACHINE, key);
        Assert.True(reg.SetValue(HKEY_LOCAL_MACHINE, key, "InstallDir", "/other", false));
        Assert.Equal("/other", new CRegistry().GetValueString(HKEY_CURRENT_USER, key, "InstallDir", ""));
    }
}
