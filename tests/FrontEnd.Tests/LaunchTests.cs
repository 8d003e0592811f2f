using System.Diagnostics;
using System.IO;
using Xunit;

// The launches and the leaving of the front end as its user runs them: an external application started from More
// Games & Programs and returned from, the power entries of Exit/Shutdown, and a plug-in's events.
public class LaunchTests
{
	[Fact]
	public void ExternalApplicationRunsThroughTheBatchFileAndTheFrontEndComesBack()
	{
		using (var run = new ProgramRun())
		{
			File.WriteAllText(run.PathOf("app.sh"), "sleep 2\necho \"$@\" > \"" + run.PathOf("app-ran.txt") + "\"\n");
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[ExternalApplications]\nEnabled_1=True\nName_1=Tool\n" +
				"Path_1=" + run.Folder + "\nCMD_1=sh " + run.PathOf("app.sh") + " one two\n");
			run.Start();
			System.Threading.Thread.Sleep(1500);
			run.Key("Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("app-ran.txt")), 30, "the application did not run");
			Assert.Equal("one two", File.ReadAllText(run.PathOf("app-ran.txt")).Trim());
			Assert.Contains("sh " + run.PathOf("app.sh") + " one two", File.ReadAllText(run.PathOf("DATA/runitgame.bat")));
			// Back in the list: BACK leaves it for the start menu, whose Exit/Shutdown page closes the program.
			System.Threading.Thread.Sleep(5000);
			run.Key("Escape");
			System.Threading.Thread.Sleep(2500);
			run.Key("Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => run.Exited, 30, "the front end did not come back from the application");
		}
	}

	[Fact]
	public void StandByKeepsTheProgramRunningAndTurnOffIsCarriedOutAtTheClose()
	{
		using (var run = new ProgramRun())
		{
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n");
			run.Start();
			System.Threading.Thread.Sleep(1500);
			run.Key("Down", "Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => run.Log.Contains("Power: Suspend (recorded"), 20, "Stand By was not asked for");
			run.Key("Down", "Down", "Return");
			run.WaitFor(() => run.Exited, 30, "the program froze after Stand By or did not close on Turn Off");
			Assert.Contains("Power: shutdown /s /t 0 (recorded", run.Log);
		}
	}

	[Fact]
	public void PluginsGetTheApplicationsExitWhenTheProgramCloses()
	{
		using (var run = new ProgramRun())
		{
			// espeak-ng's place is taken by a recorder of what the speech plug-in (008) is asked to say.
			string recorder = run.PathOf("espeak-ng");
			File.WriteAllText(recorder, "#!/bin/sh\necho \"$@\" >> \"" + run.PathOf("said.txt") + "\"\n");
			Process.Start("chmod", "+x " + recorder).WaitForExit();
			System.Environment.SetEnvironmentVariable("ESPEAK_NG", recorder);
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[PlugIn_1]\nEnabled=True\nname=SpeakGameName.dll\n");
			run.Start();
			System.Threading.Thread.Sleep(1500);
			Assert.Contains("PlugIn: \"Speak Game Name\" Initialized OK", run.Log);
			run.Key("Down", "Down", "Down", "Down", "Down", "Return");
			System.Threading.Thread.Sleep(2500);
			run.Key("Return");
			run.WaitFor(() => run.Exited, 30, "the program did not close");
			run.WaitFor(() => File.Exists(run.PathOf("said.txt")) && File.ReadAllText(run.PathOf("said.txt")).Contains("Goodbye"), 10, "no goodbye was said");
		}
	}
}
