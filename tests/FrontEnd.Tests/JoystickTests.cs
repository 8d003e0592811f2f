using System.IO;
using SlimDX.DirectInput;
using Xunit;

// The gamepads as the main loop reads them: with EnableJoystick MainForm takes them (bha.i()) and each pass
// JoystickInput.Poll() gives InputState2.bf the word of a newly pressed button or direction, the words of
// custominput.ini's [JOYSTICK] (as the setup wizard writes them) with EnableCustomJoyInput.
public class JoystickTests : System.IDisposable
{
	private readonly DeviceInstance pad = new DeviceInstance();
	private readonly string iniPath = Path.Combine(Path.GetTempPath(), "gameex-joy-" + System.Guid.NewGuid().ToString("N") + ".ini");

	public JoystickTests()
	{
		DirectInput.AttachedDevices.Add(pad);
		InputState2.z = JoystickInput.Device.i();
		InputState2.bf = "";
	}

	public void Dispose()
	{
		DirectInput.AttachedDevices.Remove(pad);
		JoystickInput.Device.i();
		InputState2.y = false;
		InputState2.z = false;
		InputState2.bf = "";
		File.Delete(iniPath);
	}

	// One pass of the loop: the poll reads, the word is used, the loop clears bf at the end of the pass.
	private static string Pass()
	{
		JoystickInput.Poll();
		string word = InputState2.bf;
		InputState2.bf = "";
		return word;
	}

	private void ReadCustomInput(string joystickSection)
	{
		File.WriteAllText(iniPath, "[JOYSTICK]\r\n" + joystickSection);
		global::IniFile2 customInput = new global::IniFile2(iniPath);
		InputState2.y = true;
		InputState2.ad.a = customInput.a("JOYSTICK", "Select", "-1");
		InputState2.ad.b = customInput.a("JOYSTICK", "BACK", "-1");
		InputState2.ad.bzh = customInput.a("JOYSTICK", "shift1_Paging", "-1");
		InputState2.ad.d = customInput.a("JOYSTICK", "Shift2_Volume", "-1");
		InputState2.ad.g = customInput.a("JOYSTICK", "Left", "200");
		InputState2.ad.h = customInput.a("JOYSTICK", "Right", "201");
		InputState2.ad.e = customInput.a("JOYSTICK", "Up", "202");
		InputState2.ad.f = customInput.a("JOYSTICK", "Down", "203");
	}

	[Fact]
	public void AButtonPressedGivesItsMappedWordOncePerPress()
	{
		Assert.True(InputState2.z);
		ReadCustomInput("Select=[JOYCODE_1_BUTTON3]\r\nBACK=[JOYCODE_1_BUTTON1]|[JOYCODE_1_BUTTON2]\r\n");

		pad.State.Buttons[2] = true;
		Assert.Equal("ENTER", Pass());
		Assert.Equal("", Pass());
		pad.State.Buttons[2] = false;
		Pass();
		pad.State.Buttons[1] = true;
		Assert.Equal("BACK", Pass());
		pad.State.Buttons[1] = false;
		pad.State.Y = -1000;
		Assert.Equal("UP", Pass());
		pad.State.Y = 0;
		Pass();

		InputState2.bf = "HOME";
		pad.State.Buttons[2] = true;
		JoystickInput.Poll();
		Assert.Equal("HOME", InputState2.bf);
	}

	[Fact]
	public void ShiftButtonsPageAndChangeTheVolumeAndNothingByThemselves()
	{
		ReadCustomInput("shift1_Paging=[JOYCODE_1_BUTTON5]\r\nShift2_Volume=6\r\n");

		pad.State.Buttons[4] = true;
		Assert.Equal("", Pass());
		pad.State.PointOfViewControllers[0] = 27000;
		Assert.Equal("ALPHAPAGEUP", Pass());
		pad.State.Buttons[4] = false;
		pad.State.PointOfViewControllers[0] = -1;
		Pass();

		pad.State.Buttons[6] = true;
		pad.State.Y = 1000;
		Assert.Equal("VOLDOWN", Pass());
	}

	[Fact]
	public void TheExitCombinationNeedsEveryListedButton()
	{
		InputState2.cc = "200|202|3|4|5";
		pad.State.X = -1000;
		pad.State.Y = -1000;
		pad.State.Buttons[3] = pad.State.Buttons[4] = true;
		Assert.False(JoystickInput.IsExitPressed());
		pad.State.Buttons[5] = true;
		Assert.True(JoystickInput.IsExitPressed());
		Assert.True(GamepadBridge.b());
	}
}
