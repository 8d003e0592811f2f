using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The game list of Create Videos' single-game choice (SystemInfo.deo().deq()): ab lists the games, z (OK) is on
/// once one is chosen; g is the chosen row, -1 when the window is closed without one.
/// </summary>
internal sealed class VideoGamePicker : Form
{
	public ListBox ab = new ListBox { Dock = DockStyle.Fill };
	public Button z = new Button { Dock = DockStyle.Bottom, Text = "OK", Enabled = false };
	public int g = -1;

	public VideoGamePicker()
	{
		Text = "Select Game";
		ClientSize = new Size(360, 420);
		ab.SelectedIndexChanged += (sender, e) => z.Enabled = ab.SelectedIndex >= 0;
		z.Click += (sender, e) =>
		{
			g = ab.SelectedIndex;
			DialogResult = DialogResult.OK;
		};
		ab.DoubleClick += (sender, e) => z.PerformClick();
		Controls.Add(ab);
		Controls.Add(z);
	}
}
