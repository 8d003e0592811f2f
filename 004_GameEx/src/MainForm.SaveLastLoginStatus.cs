/*
 * Hands the login status value to EmulatorRegistry.u, then to RegistryStore.a with the
 * Software\GameEx path and LastLoginStatus name.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public partial class MainForm : Form
{
	private void SaveLastLoginStatus(int a)
	{
		EmulatorRegistry.u = a;
		AppState.RegistryStore.a(RegistryKeys.RegistryHives.a, "Software\\GameEx", "LastLoginStatus", a, true);
	}
}
