using System.Windows.Forms;
using Xunit;

public class ListsTests
{
    // The gamepad-to-mouse loop (MainForm.vb.cs) reads keys by DirectInput name after one poll a pass.
    [Fact]
    public void GamepadMouseReadsDirectInputNamesFromTheKeyTable()
    {
        InputState.SetKey((int)Keys.Left, true);
        InputState.SetKey((int)Keys.NumPad8, true);
        GamepadMouse.b(false);
        InputState.SetKey((int)Keys.Left, false);
        InputState.SetKey((int)Keys.NumPad8, false);
        Assert.True(GamepadMouse.c("leftarrow"));
        Assert.True(GamepadMouse.c("LEFT"));
        Assert.True(GamepadMouse.c("numpad8"));
        Assert.False(GamepadMouse.c("numpad4"));
        GamepadMouse.b(false);
        Assert.False(GamepadMouse.c("leftarrow"));
    }

    // Without the BASS libraries the music checks see a freed, stopped channel and the CD probe no disc.
    [Fact]
    public void AudioCallsAnswerAsFailedWithoutTheLibrary()
    {
        int channel = 7;
        AudioHelper.bb(ref channel);
        Assert.Equal(0, channel);
        Assert.Equal(AudioHelper.zg.a, AudioHelper.hi(7));
        Assert.Equal("", HandleHelper.CdGetId(0, 2));
        string file = "missing.mp3";
        Assert.Equal(0, AudioHelper.gh(default(AudioHelper.AudioDevice), ref file, 0L, 0L, AudioHelper.AudioOpenMode.a));
    }
}
