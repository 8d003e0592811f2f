using System.IO;
using System.Windows.Forms;
using Xunit;

// The keys as the main loop reads them: the window's key events go to KeyDecoder, and each pass qe()
// (KeyDecoder.Poll) gives InputState2.bf the next command word once the loop has cleared the last one.
public class KeysTests : System.IDisposable
{
	private readonly string iniPath = Path.Combine(Path.GetTempPath(), "gameex-keys-" + System.Guid.NewGuid().ToString("N") + ".ini");

	public KeysTests()
	{
		Drain();
		InputState2.w = false;
		InputState2.x = false;
	}

	public void Dispose()
	{
		Drain();
		InputState2.w = false;
		File.Delete(iniPath);
	}

	// One pass of the loop: qe() reads, the word is used, the loop clears bf at the end of the pass.
	private static string Pass()
	{
		KeyDecoder.Poll();
		string word = InputState2.bf;
		InputState2.bf = "";
		return word;
	}

	private static void Drain()
	{
		InputState2.bf = "";
		while (Pass() != "")
		{
		}
	}

	private static void Press(Keys key)
	{
		KeyDecoder.KeyDown(key);
		KeyDecoder.KeyUp(key);
	}

	[Fact]
	public void ArrowsEnterAndBackBecomeTheLoopsCommandsOnePerPass()
	{
		Press(Keys.Down);
		Press(Keys.Down);
		Press(Keys.Enter);
		Press(Keys.Back);
		KeyDecoder.KeyDown(Keys.Escape);

		Assert.NotEqual(0, InputState.ax(27));
		KeyDecoder.Poll();
		Assert.Equal("DOWN", ChatState.bf);
		Assert.Equal("DOWN", InputState2.Key);
		Assert.Equal(new[] { "DOWN", "DOWN", "ENTER", "BACK", "BACK", "" }, new[] { Pass(), Pass(), Pass(), Pass(), Pass(), Pass() });
		KeyDecoder.KeyUp(Keys.Escape);
		Assert.Equal(0, InputState.ax(27));
	}

	[Fact]
	public void ACommandAlreadyPendingIsKeptAndTheKeyWaitsForTheNextPass()
	{
		Press(Keys.Up);
		InputState2.bf = "GLAUNCHBACK";

		Assert.Equal("GLAUNCHBACK", Pass());
		Assert.Equal("UP", Pass());
	}

	[Fact]
	public void TheHeldKeysWordIsReadUntilItIsReleased()
	{
		KeyDecoder.KeyDown(Keys.PageDown);
		KeyDecoder.Poll();
		Assert.Equal("PAGEDOWN", InputState2.ch);
		// Build B's navigation reads the same word under ChatState's names, the readable code as HeldKey.
		Assert.Equal("PAGEDOWN", ChatState.ch);
		Assert.Equal("PAGEDOWN", InputState2.HeldKey);

		KeyDecoder.KeyUp(Keys.PageDown);
		KeyDecoder.Poll();
		Assert.Equal("", InputState2.ch);
	}

	// EnableCustomInput: c() reads the KEYBOARD lists of custominput.ini through wd(); their scan codes
	// come before the built-in keys, and a Shift1_Paging key held turns the directions into paging.
	[Fact]
	public void CustomInputKeysFromTheIniComeFirstAndTheShiftKeyPages()
	{
		File.WriteAllText(iniPath, "[KEYBOARD]\r\nUP=17|200\r\nLEFT=30|203\r\nShift1_Paging=x|42|0\r\n");
		IniFile2 customInput = new IniFile2(iniPath);
		InputState2.ab.f = KeyDecoder.KeyList(customInput.a("KEYBOARD", "UP", "0"));
		InputState2.ab.h = KeyDecoder.KeyList(customInput.a("KEYBOARD", "LEFT", "0"));
		InputState2.ab.d = KeyDecoder.KeyList(customInput.a("KEYBOARD", "Shift1_Paging", "0"));
		Assert.Equal("42", InputState2.ab.d);

		Press(Keys.W);
		InputState2.w = true;
		Press(Keys.W);
		KeyDecoder.KeyDown(Keys.ShiftKey);
		Press(Keys.Up);
		Press(Keys.A);
		KeyDecoder.KeyUp(Keys.ShiftKey);
		Press(Keys.Down);

		Assert.Equal(new[] { "W", "UP", "PAGEUP", "ALPHAPAGEUP", "DOWN", "" }, new[] { Pass(), Pass(), Pass(), Pass(), Pass(), Pass() });
	}

	[Fact]
	public void TheWheelScrollsByMouseWords()
	{
		KeyDecoder.Wheel(120);
		KeyDecoder.Wheel(-120);

		Assert.Equal(new[] { "MOUSEUP", "MOUSEDOWN" }, new[] { Pass(), Pass() });
	}
}
