using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Windows.Forms;

// MainForm methods that are called, written nowhere, and whose job is not reached yet (issue 14). Each throws, naming
// the job it belongs to; the job issues that follow write them and empty this file. Nothing else throws for work not done.
public partial class MainForm
{
    // Thread entry points and event handlers.

    private string hp(object arg0) => throw new NotImplementedException("hp: the game list of one emulator");
    private void og() => throw new NotImplementedException("og: the game list of one emulator");
    private bool NeedsSystemFont(string text) => ut(text);
    private void pb(bool arg0) => throw new NotImplementedException("pb: the game list of one emulator");
    private bool au(object arg0, object arg1) => throw new NotImplementedException("au: the game list of one emulator");
    private void je(bool arg0) => throw new NotImplementedException("je: the game list of one emulator");
    private void gg(int arg0) => throw new NotImplementedException("gg: the game list of one emulator");
    private void um(int arg0) => throw new NotImplementedException("um: the game list of one emulator");
    private void ul(int arg0) => throw new NotImplementedException("ul: the game list of one emulator");
    private void uk(int arg0) => throw new NotImplementedException("uk: the game list of one emulator");
    private GameList.GameEntry[] ji(int arg0) => throw new NotImplementedException("ji: the game list of one emulator");
    private void LoadGamebase(int arg0) => throw new NotImplementedException("LoadGamebase: load and validate emulators");
    private void LoadArcadePcGames(int arg0) => throw new NotImplementedException("LoadArcadePcGames: load and validate emulators");
    private bool UserCancelled() => throw new NotImplementedException("UserCancelled: load and validate emulators");
    private void LoadMapFile(object arg0) => throw new NotImplementedException("LoadMapFile: load and validate emulators");
    private void uh(int emulatorId) => throw new NotImplementedException("uh: the game list of one emulator");
}
