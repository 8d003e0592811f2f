using System.Data;
using System.Data.Odbc;
using System.Runtime.InteropServices;

/// <summary>The virtual drive's letters (the mounted ISO's drive): nothing in the code at hand sets them, so
/// the callers fall back to their "Install ISO Support" text.</summary>
internal sealed partial class ButtonState
{
	public static char[] e;
}

internal partial class InputState
{
	/// <summary>GetSystemWow64Directory: 0 on a 32-bit Windows (BoolParser's 64-bit test); no kernel32 off Windows,
	/// and the caller catches that.</summary>
	[DllImport("kernel32.dll", EntryPoint = "GetSystemWow64Directory", CharSet = CharSet.Ansi)]
	public static extern int ab([MarshalAs(UnmanagedType.VBByRefStr)] ref string buffer, int size);
}

internal partial class DatabaseQuery
{
	/// <summary>A query on the open Gamebase connection; the caller owns the connection.</summary>
	public static DataTable a(OdbcConnection connection, string sql)
	{
		OdbcDataAdapter adapter = new OdbcDataAdapter(sql, connection);
		DataTable table = new DataTable();
		adapter.Fill(table);
		return table;
	}
}
