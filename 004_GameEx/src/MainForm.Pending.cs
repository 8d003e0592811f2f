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
    private void dx() => throw new NotImplementedException("dx: the main loop (thread)");

    private bool s() => throw new NotImplementedException("s: the start (c)");
    private string hp(object arg0) => throw new NotImplementedException("hp: the game list of one emulator");
    private void og() => throw new NotImplementedException("og: the game list of one emulator");
    private void vp() => throw new NotImplementedException("vp: act on selection");
    private bool NeedsSystemFont(string text) => ut(text);
    private void sn() => throw new NotImplementedException("sn: act on selection");
    private void of() => throw new NotImplementedException("of: act on selection");
    private void lk(bool arg0) => throw new NotImplementedException("lk: the main loop (RunLoop)");
    private void re() => throw new NotImplementedException("re: act on selection");
    private void pb(bool arg0) => throw new NotImplementedException("pb: the game list of one emulator");
    private bool au(object arg0, object arg1) => throw new NotImplementedException("au: the game list of one emulator");
    private void mi(bool arg0) => throw new NotImplementedException("mi: the main loop (RunLoop)");
    private void sw() => throw new NotImplementedException("sw: the main loop (RunLoop)");
    private void lv() => throw new NotImplementedException("lv: the main loop (RunLoop)");
    private void pa(bool arg0) => throw new NotImplementedException("pa: the main loop (RunLoop)");
    private void rb(object arg0) => throw new NotImplementedException("rb: act on selection");
    private void rf(bool arg0) => throw new NotImplementedException("rf: act on selection");
    private string bi() => throw new NotImplementedException("bi: act on selection");
    private void tp(string arg0, string arg1) => throw new NotImplementedException("tp: act on selection");
    private void cj(object arg0) => throw new NotImplementedException("cj: act on selection");
    private void je(bool arg0) => throw new NotImplementedException("je: the game list of one emulator");
    private void gg(int arg0) => throw new NotImplementedException("gg: the game list of one emulator");
    private void um(int arg0) => throw new NotImplementedException("um: the game list of one emulator");
    private void ul(int arg0) => throw new NotImplementedException("ul: the game list of one emulator");
    private void uk(int arg0) => throw new NotImplementedException("uk: the game list of one emulator");
    private GameList.GameEntry[] ji(int arg0) => throw new NotImplementedException("ji: the game list of one emulator");
    private bool vt() => throw new NotImplementedException("vt: the start (c)");
    private void th() => throw new NotImplementedException("th: the start (c)");
    private void LoadGamebase(int arg0) => throw new NotImplementedException("LoadGamebase: load and validate emulators");
    private void LoadArcadePcGames(int arg0) => throw new NotImplementedException("LoadArcadePcGames: load and validate emulators");
    private bool UserCancelled() => throw new NotImplementedException("UserCancelled: load and validate emulators");
    private void LoadMapFile(object arg0) => throw new NotImplementedException("LoadMapFile: load and validate emulators");
    private string bs(string arg0, string arg1, ref System.Data.SQLite4.SQLiteConnection arg2, bool arg3, bool arg4, ref string arg5, string arg6, string arg7, ref string arg8, ref string arg9, ref string arg10, ref string arg11, ref string arg12, ref string arg13) => throw new NotImplementedException("bs: act on selection");
    private void oz() => throw new NotImplementedException("oz: the main loop (RunLoop)");
    private void jx(bool arg0, bool arg1, bool arg2, bool arg3, int arg4, int arg5, int arg6, bool arg7, bool arg8, bool arg9) => throw new NotImplementedException("jx: the main loop (RunLoop)");
    private void my() => throw new NotImplementedException("my: the main loop (RunLoop)");
    private void qu() => throw new NotImplementedException("qu: the main loop (RunLoop)");
    private void bp(bool arg0, ref Bitmap arg1, int arg2) => throw new NotImplementedException("bp: the main loop (RunLoop)");
    private void ko() => throw new NotImplementedException("ko: the main loop (RunLoop)");
    private void kt() => throw new NotImplementedException("kt: the main loop (RunLoop)");
    private void ks() => throw new NotImplementedException("ks: the main loop (RunLoop)");
    private void wp() => throw new NotImplementedException("wp: the main loop (RunLoop)");
    private void Keys7p() => throw new NotImplementedException("Keys7p: act on selection");
    private void xq(bool arg0, bool arg1, bool arg2) => throw new NotImplementedException("xq: act on selection");
    private void vp(string tag, bool flag) => throw new NotImplementedException("vp: act on selection");
    private void rl(bool flag) => throw new NotImplementedException("rl: the main loop (RunLoop)");
    private void uh(int emulatorId) => throw new NotImplementedException("uh: the game list of one emulator");
}
