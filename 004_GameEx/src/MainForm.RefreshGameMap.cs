public partial class MainForm : System.Windows.Forms.Form
{
	private void RefreshGameMap(int a)
	{
		// uj(a) runs only when uf() returns true; otherwise nothing happens.
		if (this.uf())
		{
			this.uj(a);
		}
	}
}
