using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program from its start (MainForm run as Main runs it, on its own UI thread, with the built program folder,
// which holds the shipped CONFIG, THEMES and DATA): the start menu, the keys as the window receives them (KeyDecoder, what
// ProcessCmdKey hands on), and the exit through the start menu's Exit entry.
public class StartMenuTests : IDisposable
{
	private readonly Thread ui;
	private Exception failure;

	public StartMenuTests()
	{
		// What Main does, with the built program's folder (program/) in place of the test host's.
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "FrontEnd.slnx"))) root = Path.GetDirectoryName(root);
		AppState.car = Path.Combine(root, "program");
		AppState.cas = AppState.car + "\\MEDIA";
		ui = new Thread(() =>
		{
			try { Application.Run(new MainForm()); }
			catch (Exception ex) { failure = ex; }
		});
		ui.SetApartmentState(ApartmentState.STA);
		ui.Start();
		Assert.True(WaitFor(() => Window() != null && Window().IsHandleCreated && AppState.te == 8 && AppState.nf == 5 && GameList.i[1].d == "MAME" && LaunchFlags.w == 1d, 60), "the start menu did not come up: te=" + AppState.te + " nf=" + AppState.nf + " first=" + GameList.i[1].d + " w=" + LaunchFlags.w + " folder=" + AppState.car + " window=" + (Window() != null));
	}

	public void Dispose()
	{
		if (ui.IsAlive)
		{
			Form window = Window();
			if (window != null && window.IsHandleCreated)
				window.BeginInvoke((Action)window.Close);
			ui.Join(20000);
		}

	}

	private bool WaitFor(Func<bool> condition, int seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			if (failure != null)
				throw new Exception("the program failed", failure);
			if (condition())
				return true;
			Thread.Sleep(50);
		}
		return false;
	}

	private static Form Window() => Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;

	// A key pressed and released in the window; the loop takes it at its next pass.
	private void Press(Keys key, Func<bool> then)
	{
		Form window = Window();
		window.Invoke((Action)(() => { KeyDecoder.KeyDown(key); KeyDecoder.KeyUp(key); }));
		Assert.True(WaitFor(then, 30), key + " did not act: oq=" + AppState.oq + " nf=" + AppState.nf + " first=" + GameList.i[1].d);
	}

	// One session through the jobs in the order a user takes them (the logo intro first): a second start of the
	// program in the same process would not begin from a fresh program's state, so the program runs once.
	[Fact]
	public void StartMenuArrowsEnterBackAndExit()
	{
		// The start menu, captioned from the text table under the start entries' names.
		Assert.True(Window().Visible);
		Assert.Equal(1, AppState.oq);
		Assert.Equal(Resources.DefaultStrings.StartMame, GameList.i[1].e);
		int last = AppState.op;
		Assert.Equal("CONTROL", GameList.i[last].d);
		Assert.Equal(Resources.DefaultStrings.StartControl, GameList.i[last].e);

		// The arrows move the selection; it stops at the first entry.
		Press(Keys.Down, () => AppState.oq == 2);
		Press(Keys.Up, () => AppState.oq == 1);
		Press(Keys.Up, () => AppState.oq == 1 && InputState2.bf == "");
		while (AppState.oq < last)
		{
			int before = AppState.oq;
			Press(Keys.Down, () => AppState.oq == before + 1);
		}

		// ENTER opens the entry's page once the view change is done (state 5); BACK returns to the start menu.
		Press(Keys.Enter, () => GameList.i[1].d == "Exit" && AppState.nf == 5);
		Assert.Equal(Resources.DefaultStrings.ExitProgram, GameList.i[1].e);
		Press(Keys.Escape, () => GameList.i[1].d == "MAME" && AppState.nf == 5);

		// Exit GameEx: the list fades out, then the window closes and Main returns.
		while (AppState.oq < AppState.op)
		{
			int before = AppState.oq;
			Press(Keys.Down, () => AppState.oq == before + 1);
		}
		Press(Keys.Enter, () => GameList.i[1].d == "Exit" && AppState.nf == 5);
		while (AppState.oq > 1)
		{
			int before = AppState.oq;
			Press(Keys.Up, () => AppState.oq == before - 1);
		}
		Window().Invoke((Action)(() => { KeyDecoder.KeyDown(Keys.Enter); KeyDecoder.KeyUp(Keys.Enter); }));
		Assert.True(ui.Join(20000), "the program did not close");
		Assert.Null(failure);
		Assert.Equal(0, Application.OpenForms.Count);
	}
}
