using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The program's own objects, as Visual Basic's My gives them: deo() the forms (one live instance each, made
/// again once closed), a() / Instance() this machine. dmv() / GetMachineId() is the id the rating and statistics
/// uploads send ("s="): a hash of the machine's name, the same on every run.
/// </summary>
internal sealed class SystemInfo
{
	/// <summary>The default form instances.</summary>
	internal sealed class Forms
	{
		VideoCreatorForm videoCreator;
		VideoGamePicker gamePicker;

		public VideoCreatorForm dep() => videoCreator == null || videoCreator.IsDisposed ? (videoCreator = new VideoCreatorForm()) : videoCreator;

		public VideoGamePicker deq() => gamePicker == null || gamePicker.IsDisposed ? (gamePicker = new VideoGamePicker()) : gamePicker;
	}

	static readonly Forms forms = new Forms();
	static readonly SystemInfo machine = new SystemInfo();

	public static Forms deo() => forms;

	public static SystemInfo a() => machine;

	public static SystemInfo Instance() => machine;

	public string dmv()
	{
		using (MD5 md5 = MD5.Create())
			return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
	}

	public string GetMachineId() => dmv();
}

/// <summary>
/// d(): the number of screens. With one screen the emulator or snap recorder has covered the front-end's own, so
/// MainForm.CreateSnap.cs, MainForm.RunGameBatch.cs and MainForm.LaunchGame.cs mark the background as not drawn (AppState.jm) when d() is 1.
/// </summary>
internal static class SystemInfo2
{
	public static int d() => System.Windows.Forms.Screen.AllScreens.Length;
}
