using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A temp copy of the program folder with setupwizard.exe and its shipped CONFIG, and the two ways
/// the wizard is started: setupwizard.exe with its switches, or WindowDriver for the window.
/// </summary>
public class WizardRun : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "swtest-" + Guid.NewGuid().ToString("N"));

    public WizardRun()
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(Folder, "CONFIG"));

        foreach (string file in Directory.GetFiles(bin))
        {
            if (file.EndsWith(".exe") || file.EndsWith(".dll"))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
        }

        File.Copy(Path.Combine(bin, "CONFIG", "SetupWizard_en.xml"), Config("SetupWizard_en.xml"));
    }

    public string Config(string name)
    {
        return Path.Combine(Folder, "CONFIG", name);
    }

    public string Ini(string section, string key)
    {
        using (IniFile ini = new IniFile(Config("GameEx.ini")))
            return ini.ReadString(section, key);
    }

    public void WriteIni(string section, string key, string value)
    {
        using (IniFile ini = new IniFile(Config("GameEx.ini")))
            ini.WriteString(section, key, value);
    }

    /// <summary>Runs mono setupwizard.exe with the arguments; returns its exit code.</summary>
    public int Start(params string[] args)
    {
        return Run("setupwizard.exe", args);
    }

    /// <summary>Runs the wizard's Main with the arguments; the driver acts on the window, then closes it.</summary>
    public Dictionary<string, string> Window(string[] clicks, params string[] args)
    {
        List<string> driverArgs = new List<string> { string.Join(";", clicks) };
        driverArgs.AddRange(args);
        Assert.Equal(0, Run("SetupWizard.Tests.exe", driverArgs.ToArray()));

        Dictionary<string, string> seen = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(Path.Combine(Folder, "seen.txt")))
            seen[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        return seen;
    }

    int Run(string exe, string[] args)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", exe + " " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a.Replace("\"", "\\\"") + "\"")));
        info.WorkingDirectory = Folder;
        info.UseShellExecute = false;

        using (Process process = Process.Start(info))
        {
            if (!process.WaitForExit(30000))
            {
                process.Kill();
                throw new TimeoutException(exe + " " + string.Join(" ", args) + " did not exit");
            }

            return process.ExitCode;
        }
    }

    public void Dispose()
    {
        try { Directory.Delete(Folder, true); } catch { }
    }
}

/// <summary>
/// Started as a program from the wizard's folder (so the wizard's Main sees that folder as its
/// own): once the window is idle, records what it shows, performs the clicks one by one
/// (recording the page after each), closes the window and writes seen.txt.
/// </summary>
public static class WindowDriver
{
    public static void Main(string[] args)
    {
        string[] clicks = args[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        Dictionary<string, string> seen = new Dictionary<string, string>();
        EventHandler idle = null;
        idle = delegate
        {
            Application.Idle -= idle;
            Form form = Application.OpenForms[0];
            Control panel = Field<Control>(form, "pnlMain");
            seen["Page0"] = panel.Controls.Count > 0 ? panel.Controls[0].Text : "";
            seen["Title"] = form.Text;
            seen["PanelBackColor"] = panel.BackColor.Name;
            seen["LeftPanel"] = Field<Control>(form, "pnlLeft").Visible.ToString();
            seen["SnapshotButton"] = Field<ToolStripItem>(form, "butGenerateHTML").Visible.ToString();

            for (int i = 0; i < clicks.Length; i++)
            {
                string[] click = clicks[i].Split('=');
                if (click.Length == 2)
                    ((TextBox)FindSetting(panel, click[0])).Text = click[1];
                else if (clicks[i].StartsWith("lang:"))
                    Field<ToolStripDropDownButton>(form, "butLanguage").DropDownItems[Array.FindIndex(SetupWizard.Language.Languages, l => l.Name == clicks[i].Substring(5))].PerformClick();
                else
                    Field<ToolStripItem>(form, clicks[i]).PerformClick();
                seen["Page" + (i + 1)] = panel.Controls.Count > 0 ? panel.Controls[0].Text : "";
            }

            seen["LeftPanelEnd"] = Field<Control>(form, "pnlLeft").Visible.ToString();
            form.Close();
        };
        Application.Idle += idle;
        string[] wizardArgs = new string[args.Length - 1];
        Array.Copy(args, 1, wizardArgs, 0, wizardArgs.Length);
        typeof(SetupWizard.frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { wizardArgs });
        File.WriteAllLines(Path.Combine(Application.StartupPath, "seen.txt"), new List<string>(seen.Keys).ConvertAll(k => k + "=" + seen[k]).ToArray());
    }

    /// <summary>The control just below the label that names a setting.</summary>
    static Control FindSetting(Control panel, string name)
    {
        for (int i = 0; i < panel.Controls.Count - 1; i++)
            if (panel.Controls[i].Text == name)
                return panel.Controls[i + 1];
        throw new InvalidOperationException(name + " is not on the page");
    }

    static T Field<T>(Form form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }
}
