using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The Create Videos window (SystemInfo.deo().dep()): p the systems to choose from, t what is being done, u "change
/// to a low screen mode (640x480 or 800x600) while recording". Its buttons set m (go on) and with it bpn (one game) or bpo (open the
/// output folder); Create All sets m alone. The caller waits until m is set or the window is closed.
/// </summary>
internal sealed class VideoCreatorForm : Form
{
	public ListBox p = new ListBox { Dock = DockStyle.Fill };
	public Label t = new Label { Dock = DockStyle.Top, Height = 24 };
	public CheckBox u = new CheckBox { Dock = DockStyle.Bottom, Text = "Change resolution while recording" };
	public FlowLayoutPanel y = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Visible = false };
	public bool m;
	public bool bpn;
	public bool bpo;

	public VideoCreatorForm()
	{
		Text = "Create Videos";
		ClientSize = new Size(420, 360);
		y.Controls.Add(Button("Create All", () => { }));
		y.Controls.Add(Button("Single Game", () => bpn = true));
		y.Controls.Add(Button("Open Folder", () => bpo = true));
		Controls.Add(p);
		Controls.Add(t);
		Controls.Add(u);
		Controls.Add(y);
	}

	Button Button(string text, Action choice)
	{
		var button = new Button { Text = text, AutoSize = true };
		button.Click += (sender, e) =>
		{
			if (p.SelectedIndex < 0)
				return;
			choice();
			m = true;
		};
		return button;
	}
}
