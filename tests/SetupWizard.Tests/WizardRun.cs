using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

    public string Ini(string section, string key, string file = "GameEx.ini")
    {
        using (IniFile ini = new IniFile(Config(file)))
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
            // Run as a posted message, as a click is, so that the loop sees the Exit button's end.
            form.BeginInvoke(new MethodInvoker(() => Drive(form, clicks, seen)));
        };
        Application.Idle += idle;
        string[] wizardArgs = new string[args.Length - 1];
        Array.Copy(args, 1, wizardArgs, 0, wizardArgs.Length);
        typeof(SetupWizard.frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { wizardArgs });
        File.WriteAllLines(Path.Combine(Application.StartupPath, "seen.txt"), new List<string>(seen.Keys).ConvertAll(k => k + "=" + seen[k]).ToArray());
    }

    static void Drive(Form form, string[] clicks, Dictionary<string, string> seen)
    {
        {
            Control panel = Field<Control>(form, "pnlMain");
            seen["Page0"] = panel.Controls.Count > 0 ? panel.Controls[0].Text : "";
            seen["Title"] = form.Text;
            seen["PanelBackColor"] = panel.BackColor.Name;
            seen["LeftPanel"] = Field<Control>(form, "pnlLeft").Visible.ToString();
            seen["SnapshotButton"] = Field<ToolStripItem>(form, "butGenerateHTML").Visible.ToString();

            for (int i = 0; i < clicks.Length; i++)
            {
                Act(form, panel, clicks[i], seen);
                seen["Page" + (i + 1)] = panel.Controls.Count > 0 ? panel.Controls[0].Text : "";
                seen["Values" + (i + 1)] = FindValues(panel);
            }

            seen["LeftPanelEnd"] = Field<Control>(form, "pnlLeft").Visible.ToString();
            form.Close();
        }
    }

    /// <summary>
    /// One step: a toolbar button's field name; "Setting=text"; "Setting#n" (option n); "slot#n"
    /// (list slot n); "lang:Name"; "button:Text" (a page button); "key:Setting:Keys";
    /// "joy:Setting:button" (a stand-in joystick's button pressed); "mce:Setting:Keys" (the remote's
    /// key message); "sort:radio" (sorts, answering the sort dialog); "paths:folder" (answers the
/// default path dialog, when it opens, with that emulator folder); "yes:Caption" (answers the
/// message box, when it opens); "wait:ms"; "html:folder" (the snapshot).
    /// </summary>
    static void Act(Form form, Control panel, string step, Dictionary<string, string> seen)
    {
        string[] part = step.Split(new[] { ':' }, 3);
        string[] set = step.Split('=');
        string[] pick = step.Split('#');

        if (part.Length > 1 && part[0] == "lang")
            Field<ToolStripDropDownButton>(form, "butLanguage").DropDownItems[Array.FindIndex(SetupWizard.Language.Languages, l => l.Name == part[1])].PerformClick();
        else if (part.Length > 1 && part[0] == "button")
            ((Button)Array.Find(ControlsOf(panel), c => c is Button && c.Text == part[1])).PerformClick();
        else if (part.Length > 1 && part[0] == "key")
            Invoke(FindSetting(panel, part[1]), "OnKeyDown", new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), part[2])));
        else if (part.Length > 1 && part[0] == "mce")
        {
            Control box = FindSetting(panel, part[1]);
            box.Focus();
            Message message = Message.Create(box.Handle, 0x100, (IntPtr)(int)Enum.Parse(typeof(Keys), part[2]), IntPtr.Zero);
            Invoke(box, "WndProc", message);
        }
        else if (part.Length > 1 && part[0] == "joy")
        {
            SlimDX.DirectInput.DeviceInstance joystick = new SlimDX.DirectInput.DeviceInstance();
            SlimDX.DirectInput.DirectInput.AttachedDevices.Add(joystick);
            Control box = FindSetting(panel, part[1]);
            Invoke(box, "OnEnter", EventArgs.Empty);
            joystick.State.Buttons[int.Parse(part[2])] = true;
            for (DateTime end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            Invoke(box, "OnLeave", EventArgs.Empty);
        }
        else if (part.Length > 1 && part[0] == "sort")
        {
            Answer<SetupWizard.frmSystemProfileSort>(sort => Field<RadioButton>(sort, part[1]).Checked = true);
            ((Button)Array.Find(ControlsOf(panel), c => c is Button && c.Text == "Sort")).PerformClick();
            seen["Profiles"] = string.Join("|", ((ComboBox)FindSetting(panel, "System Profile")).Items.Cast<object>());
        }
        else if (part.Length > 1 && part[0] == "wait")
            for (DateTime end = DateTime.Now.AddMilliseconds(int.Parse(part[1])); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
        else if (part.Length > 1 && part[0] == "yes")
        {
            EventHandler answer = null;
            answer = delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == part[1]);
                if (box == null) return;
                Application.Idle -= answer;
                box.DialogResult = DialogResult.Yes;
            };
            Application.Idle += answer;
        }
        else if (part.Length > 1 && part[0] == "paths")
            Answer<SetupWizard.frmDefaultPaths>(paths => Field<TextBox>(paths, "txtEmuPath1").Text = part[1]);
        else if (part.Length > 1 && part[0] == "html")
            typeof(SetupWizard.frmMain).GetField("SectionArray", BindingFlags.Static | BindingFlags.NonPublic).FieldType.GetMethod("GenerateHTML")
                .Invoke(typeof(SetupWizard.frmMain).GetField("SectionArray", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), new object[] { part[1] });
        else if (pick.Length == 2)
            ((ComboBox)(pick[0] == "slot" ? Array.Find(ControlsOf(panel), c => c is ComboBox) : FindSetting(panel, pick[0]))).SelectedIndex = int.Parse(pick[1]);
        else if (set.Length == 2)
            FindSetting(panel, set[0]).Text = set[1];
        else
            Field<ToolStripItem>(form, step).PerformClick();

        // Not once the Exit button has closed the window: the loop would take the message that ends it.
        if (Application.OpenForms.Count > 0)
            Application.DoEvents();
    }

    /// <summary>When the dialog opens, sets it up and presses its OK.</summary>
    static void Answer<T>(Action<T> setUp) where T : Form
    {
        EventHandler answer = null;
        answer = delegate
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (dialog == null) return;
            Application.Idle -= answer;
            setUp(dialog);
            Field<Button>(dialog, "butOK").PerformClick();
        };
        Application.Idle += answer;
    }

    static Control[] ControlsOf(Control panel)
    {
        Control[] controls = new Control[panel.Controls.Count];
        panel.Controls.CopyTo(controls, 0);
        return controls;
    }

    /// <summary>The text of every edit control on the page, '/' between them.</summary>
    static string FindValues(Control panel)
    {
        return string.Join("/", Array.ConvertAll(Array.FindAll(ControlsOf(panel), c => c is TextBox || c is ComboBox), c => c.Text));
    }

    static void Invoke(Control control, string method, object argument)
    {
        object[] args = { argument };
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { argument is Message ? typeof(Message).MakeByRefType() : argument.GetType() == typeof(KeyEventArgs) ? typeof(KeyEventArgs) : typeof(EventArgs) }, null)
            .Invoke(control, args);
    }

    /// <summary>The control just below the label that names a setting.</summary>
    static Control FindSetting(Control panel, string name)
    {
        for (int i = 0; i < panel.Controls.Count - 1; i++)
            if (panel.Controls[i].Text == name)
                return panel.Controls[i + 1];
        throw new InvalidOperationException(name + " is not on the page");
    }

    static T Field<T>(Control form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }
}
