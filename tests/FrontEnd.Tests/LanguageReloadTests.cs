using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The language file's captions and the configuration reload (RunLoop's restart request bht -> c(true, theme, false)),
// each in a program run (ProgramRun); the selected entry is read through the web remote's getinfo.
public class LanguageReloadTests
{
	// Started, and the start menu's first list loaded (the loop's first passes validate the emulators first).
	private static void Start(ProgramRun run)
	{
		run.Start();
		System.Threading.Thread.Sleep(3000);
	}

	[Fact]
	public void LanguageFileCaptionsTheStartMenu()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			run.Write("CONFIG/LANGUAGES/German.ini", "[TEXT]\nStartMAME=Spielhalle\nfavstart=Lieblinge\nExit=Beenden\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\nLanguage=German\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			Start(run);
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Spielhalle", 10, "the start menu's first entry is not the language file's");
			run.Key("Down");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Lieblinge", 10, "the second entry is not the language file's");
			// A key the file lacks keeps the code's default.
			run.Key("Down");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Search", 10, "the third entry lost its default");
			// A page's captions too: Exit/Shutdown opens the page with Exit GameEx ([TEXT] Exit).
			run.Key("Down", "Down", "Down");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Exit/Shutdown", 10, "no Exit/Shutdown entry");
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Beenden", 10, "the Exit page's entry is not the language file's");
		}
	}

	// The theme picker (a custom menu's type 4 entry) writes the theme chosen into GameEx.ini and raises the restart
	// request: the front end re-reads the ini and starts again with that theme, back on the picker.
	[Fact]
	public void ThemeChosenInThePickerTakesEffectThroughTheRestartRequest()
	{
		using (var run = new ProgramRun())
		{
			int port = ProgramRun.FreePort();
			// A second theme: a copy of the shipped one.
			foreach (string file in Directory.GetFiles(run.PathOf("THEMES/Default - Media Center"), "*", SearchOption.AllDirectories))
			{
				string copy = file.Replace("Default - Media Center", "Second");
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			run.Write("CONFIG/CustomMenu.ini", "[General]\nEnabled=True\n[ROOT]\nTitle=Main\nITEM_1=4,Themes\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[GameExTender]\nEnabled=True\nport=" + port + "\n");
			Start(run);
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Themes", 10, "no theme picker entry");
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Media Center", 10, "the picker does not list the themes");
			System.Threading.Thread.Sleep(1500);
			run.Key("Down");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "Second", 10, "the picker does not list the second theme");
			run.Key("Return");
			run.WaitFor(() => ProgramRun.Get(port, "getinfo") == "[*] Second", 20, "the chosen theme is not the current one after the restart");
			// The list is drawn again on the new renderer: the selection bar (the theme's Selected.png) is on the screen.
			System.Threading.Thread.Sleep(1500);
			System.Diagnostics.Process.Start("import", "-window root \"" + run.PathOf("screen.png") + "\"").WaitForExit();
			bool barShown = false;
			using (var screen = new System.Drawing.Bitmap(run.PathOf("screen.png")))
				for (int y = 0; y < screen.Height && !barShown; y += 4)
					for (int x = 0; x < screen.Width && !barShown; x += 4)
						barShown = screen.GetPixel(x, y).ToArgb() == System.Drawing.Color.FromArgb(60, 90, 160).ToArgb();
			Assert.True(barShown, "the list is not drawn after the restart");
			Assert.Contains("Reloading Configuration file", run.Log);
			Assert.Contains("Using Theme: Second", run.Log);
			Assert.False(run.Exited);
		}
	}
}
