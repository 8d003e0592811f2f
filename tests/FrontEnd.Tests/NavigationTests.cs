using System.IO;
using System.Threading;
using Xunit;

// Moving in an emulator's game list as the user does (start menu, Emulated Games, the system): the letter jump; the
// launch list ([General] GlaunchEnabled), which opens on the system's games.
public class NavigationTests
{
	[Fact]
	public void LetterJumpGoesToTheNextLettersFirstGame()
	{
		using (var run = new ProgramRun())
		{
			run.Write("roms/Apple Pie.zip", "");
			run.Write("roms/Charlie.zip", "");
			// Custom input: the left Shift held turns LEFT/RIGHT into the letter jump (Shift1_Paging).
			run.Write("CONFIG/custominput.ini", "[KEYBOARD]\nUP=200\nDOWN=208\nLEFT=203\nRIGHT=205\nSelect=28\nBACK=14|1\nShift1_Paging=42\n");
			LaunchTests.OpenConsoleOne(run, "ShowGameInfoPage=False\nEnableCustomInput=True\n");
			// From Alpha Quest, the jump passes Apple Pie and lands on Beta Run, which ENTER runs.
			run.Key("shift+Right");
			Thread.Sleep(1000);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("emu-ran.txt")), 30, "no game was run");
			Assert.Equal(run.PathOf("roms") + "/Beta Run.zip", File.ReadAllText(run.PathOf("emu-ran.txt")).Trim());
		}
	}

	[Fact]
	public void LaunchListOpensTheSystemsGamesAtTheStart()
	{
		using (var run = new ProgramRun())
		{
			run.Write("roms/Alpha Quest.zip", "");
			run.Write("roms/Beta Run.zip", "");
			File.WriteAllText(run.PathOf("emu.sh"), "echo \"$@\" >> \"" + run.PathOf("emu-ran.txt") + "\"\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=True\nShowGameInfoPage=False\nGlaunchEnabled=True\n[Emulator_1]\nTitleText=Console One\n"
				+ "Enabled=True\nRomPath=" + run.PathOf("roms") + "\nRomFilter=*.zip\nCommand=sh " + run.PathOf("emu.sh") + " \"[ROMPATH]\\[ROMFILE]\"\n");
			run.Start();
			Thread.Sleep(4000);
			// The launch list (its panels, kl and kg, drawn each pass) opens on the system's games: DOWN, ENTER runs the second.
			run.Key("Down", "Return");
			run.WaitFor(() => File.Exists(run.PathOf("emu-ran.txt")), 30, "no game was run");
			Assert.Equal(run.PathOf("roms") + "/Beta Run.zip", File.ReadAllText(run.PathOf("emu-ran.txt")).Trim());
		}
	}
}
