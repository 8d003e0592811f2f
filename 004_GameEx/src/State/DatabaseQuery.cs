internal sealed partial class DatabaseQuery
{
    /// <summary>The Gamebase database (BoolParser opens it through ODBC).</summary>
    public static System.Data.Odbc.OdbcConnection cbh;
}

