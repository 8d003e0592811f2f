using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class DatabaseQuery
{
    /// <summary>The Gamebase database (BoolParser opens it through ODBC).</summary>
    public static System.Data.Odbc.OdbcConnection cbh;
}

