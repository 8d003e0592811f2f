using System;
using System.IO;
using Xunit;

// Emulators: the [Emulator_N] sections of CONFIG\GameEx.ini fill EmulatorRegistry.bf, slot N; the readable
// names (Emulators, ExcludedFiles) reach the same slots.
public class StateEmulatorRegistryTests : IDisposable
{
	private readonly string file = Path.Combine(Path.GetTempPath(), "gameex-emu-" + Guid.NewGuid().ToString("N") + ".ini");

	public void Dispose() { File.Delete(file); }

	[Fact]
	public void SectionsFillTheirSlots()
	{
		File.WriteAllText(file, "[General]\r\nTitle=x\r\n[Emulator_1]\r\nTitleText=NES\r\nRomPath=/roms/nes\r\nExcludedFiles=*.txt\r\nCommand=nes [ROM]\r\n"
			+ "[Emulator_3]\r\nTitleText=SNES\r\nEnabled=False\r\nBoxPath=/art/box\r\nStartPageName=Super\r\n");
		EmulatorRegistry.Load(new IniFile(file));
		Assert.Equal(1281, EmulatorRegistry.bf.Length);
		Assert.True(EmulatorRegistry.bf[1].Enabled);
		Assert.Equal("NES", EmulatorRegistry.Emulators[1].DisplayName);
		Assert.Equal("/roms/nes", EmulatorRegistry.bf[1].RomPath);
		Assert.Equal("*.txt", EmulatorRegistry.bf[1].cr);
		Assert.False(EmulatorRegistry.bf[2].Enabled);
		Assert.Null(EmulatorRegistry.bf[2].Title);
		Assert.False(EmulatorRegistry.bf[3].Enabled);
		Assert.Equal("/art/box", EmulatorRegistry.bf[3].BoxArtPath);
		// Build A's letters (the start page af/ai, the list's ao, the launch's cf) read the same fields.
		Assert.True(EmulatorRegistry.bf[1].af);
		Assert.Equal("/roms/nes", EmulatorRegistry.bf[1].ao);
		Assert.Equal("nes [ROM]", EmulatorRegistry.bf[1].cf);
		Assert.Equal("Super", EmulatorRegistry.bf[3].ai);
		Assert.Equal("SNES", EmulatorRegistry.bf[3].aj);
	}
}
