/*
 * Keeps per-ROM statistics in a [DATA] table keyed by EmuNumber and RomFile: favorite flag, play
 * count, minutes played, last-played time, video position and aspect. Most reads build a WHERE
 * clause and go through GetScalar or QueryTable on the shared DbSettings.Connection. Per-ROM
 * writes go through SaveRomStats, which checks whether the row exists and then hands parallel
 * column and value lists to UpdateRecord or InsertRecord. SQL is built as text with single quotes
 * doubled. Missing data comes back as an empty string or an empty table, and callers turn that
 * into zero by putting "0" in front before parsing. Separate OleDb and Sqlite helpers work on
 * other sources, and CloseConnections shuts both the main and the Gamebase connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

    class Database
    {
        /// <summary>
        /// Second, ODBC-based connection. It is held apart from DbSettings.Connection, and
        /// CloseConnections closes, disposes and clears it.
        /// </summary>
        public static System.Data.Odbc.OdbcConnection GamebaseConnection;
        public static string GamebasePath = "";

        /// <summary>
        /// Builds a new OleDb connection for each call. DbDataAdapter.Fill opens a closed
        /// connection itself and closes it again afterwards, so no Open call is needed here.
        /// </summary>
        public static DataTable QueryOleDb(string connectionString, string sql)
        {
            OleDbConnection connection = new OleDbConnection(connectionString);
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection);
            DataTable table = new DataTable();
            adapter.Fill(table);
            connection.Close();
            return table;
        }

        /// <summary>
        /// Uses a connection the caller already has. Fill hands it back in the state it came in, so
        /// whether it stays open is up to the caller.
        /// </summary>
        public static DataTable QueryOleDbConnection(OleDbConnection connection, string sql)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection);
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Sqlite counterpart of QueryOleDb: it uses a new connection for each call, which Fill
        /// opens and closes.
        /// </summary>
        public static DataTable QuerySqlite(string connectionString, string sql)
        {
            Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection(connectionString);
            Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter(sql, connection);
            DataTable table = new DataTable();
            adapter.Fill(table);
            connection.Close();
            return table;
        }

        /// <summary>
        /// The same steps run for both connections. A connection is closed and disposed only when
        /// its State is Open, and it is set to null only after that succeeds. A connection that is
        /// not open, or one whose close throws, is left assigned.
        /// </summary>
        public static void CloseConnections()
        {
            if (DbSettings.Connection != null)
            {
                // This outer catch discards any exception from reading State or from logging, so
                // shutdown carries on to the Gamebase connection.
                try
                {
                    if (DbSettings.Connection != null)
                    {
                        if (DbSettings.Connection.State == ConnectionState.Open)
                        {
                            FileLogHelper.WriteLogLines(@"Closing database connection");
                            try
                            {

                                DbSettings.Connection.Close();
                                DbSettings.Connection.Dispose();
                                // Clearing the shared field makes QueryTable return empty tables
                                // afterwards, because it tests for a null connection.
                                DbSettings.Connection = null;
                            }
                            catch (Exception)
                            {
                                FileLogHelper.WriteLogLines(@"Error occured closing database connection");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            if (GamebaseConnection != null)
            {
                try
                {
                    if (GamebaseConnection != null)
                    {
                        if (GamebaseConnection.State == ConnectionState.Open)
                        {
                            FileLogHelper.WriteLogLines(@"Closing Gamebase database connection");
                            try
                            {
                                GamebaseConnection.Close();
                                GamebaseConnection.Dispose();
                                GamebaseConnection = null;
                            }
                            catch (Exception)
                            {
                                FileLogHelper.WriteLogLines(@"Error occured closing Gamebase database connection");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs whether or not either connection was closed.
            Converter.CachedText = "";
        }

        /// <summary>
        /// The stored value is compared as text, so only a Favorite column whose text reads exactly
        /// "1" counts. A missing row gives "" and therefore false.
        /// </summary>
        public static bool IsFavorite(int emuNumber, string romFile)
        {
            // Paths longer than 255 characters become ".." plus ArrayUtil.Right(romFile, 253),
            // which is 255 characters in all. Every per-ROM read and write applies the same cut,
            // so a long path still maps to the same row.
            if (ArrayUtil.Len(romFile) > 255)
            {
                romFile = ".." + ArrayUtil.Right(romFile, 253);
            }

            bool result;
            if (Database.GetScalar(ref DbSettings.Connection, "[DATA]", "Favorite", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", "") == "1")
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        public static int GetTimesPlayed(int emuNumber, string romFile)
        {
            if (ArrayUtil.Len(romFile) > 255)
            {
                romFile = ".." + ArrayUtil.Right(romFile, 253);
            }

            // GetScalar returns "" for a missing row or a NULL value. Prefixing "0" makes that
            // "0", which parses as 0, while a stored "7" becomes "07", which parses as 7.
            return int.Parse("0" + Database.GetScalar(ref DbSettings.Connection, "[DATA]", "TimesPlayed", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", ""));
        }

        public static double GetMinutesPlayed(int emuNumber, string romFile)
        {
            if (ArrayUtil.Len(romFile) > 255)
            {
                romFile = ".." + ArrayUtil.Right(romFile, 253);
            }

            // Same zero-prefix trick as GetTimesPlayed: "12.5" becomes "012.5", and a missing
            // value becomes "0".
            return Converter.ToDouble("0" + Database.GetScalar(ref DbSettings.Connection, "[DATA]", "MinutesPlayed", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", ""));
        }

        public static DataTable GetFavoriteRoms(int emuNumber)
        {
            // Sorted by RomFile, unlike GetFavoriteRomFiles and GetFavoriteRomNames, which run the
            // same filter with no ORDER BY.
            return Database.QueryTable(ref DbSettings.Connection, "Select RomFile from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND Favorite=1 ORDER BY RomFile");
        }

        public static DataTable GetFavoriteRomFiles(int emuNumber)
        {
            return Database.QueryTable(ref DbSettings.Connection, "Select RomFile from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND Favorite=1");
        }

        /// <summary>
        /// Joins the sorted favorite names from GetFavoriteRoms into one string.
        /// </summary>
        public static string GetFavoriteRomList(int emuNumber)
        {
            string result;
            DataTable table = Database.GetFavoriteRoms(emuNumber);
            string list;
            IEnumerator rows = default;
            // No favorites gives an empty string rather than a bare separator.
            if (table.Rows.Count == 0)
            {
                table.Dispose();
                result = "";
            }
            else
            {
                list = "";
                try
                {
                    rows = table.Rows.GetEnumerator();
                    while (rows.MoveNext())
                    {
                        var row = (DataRow)rows.Current;
                        // Each name gets its own leading and trailing semicolon, so rows "a" and
                        // "b" give ";a;;b;" and every entry is framed as ";name;".
                        list = list + ";" + row[0].ToString() + ";";
                    }
                }
                finally
                {
                    if (rows is IDisposable)
                        (rows as IDisposable).Dispose();
                }

                table.Dispose();
                result = list;
            }

            return result;
        }

        public static DataTable GetFavoriteEmuRoms()
        {
            return QueryTable(ref DbSettings.Connection, "Select EmuNumber, RomFile from [DATA] Where EmuNumber>0 AND Favorite=1");
        }

        /// <summary>
        /// Covers rows stored under EmuNumber 0. Each name goes through ArrayUtil.Normalize and is
        /// framed as ";name;" like GetFavoriteRomList. With no rows the loop never runs and "" is
        /// returned.
        /// </summary>
        public static string GetUnassignedRomList()
        {
            string list = "";
            DataTable table = QueryTable(ref DbSettings.Connection, "Select RomFile From [DATA] where emunumber=0");
            IEnumerator rows = default;
            try
            {
                rows = table.Rows.GetEnumerator();
                while (rows.MoveNext())
                {
                    var row = (DataRow)rows.Current;
                    list = list + ";" + ArrayUtil.Normalize(row[0].ToString()) + ";";
                }
            }
            finally
            {
                if (rows is IDisposable)
                    (rows as IDisposable).Dispose();
            }

            table.Dispose();
            return list;
        }

        public static DataTable GetMostPlayed()
        {
            // Only rows played more than three times qualify. With no ORDER BY, the 500-row cap is
            // not a ranking.
            return QueryTable(ref DbSettings.Connection, "Select EmuNumber, RomFile,TimesPlayed from [DATA] Where EmuNumber>-1 AND TimesPlayed>3 Limit 500");
        }

        public static DataTable GetRecentlyPlayed()
        {
            // Newest first, capped at 500 rows. Rows never played, where LastPlayed is null, are
            // excluded.
            return QueryTable(ref DbSettings.Connection, "Select EmuNumber, RomFile,TimesPlayed, LastPlayed from [DATA] Where EmuNumber>-1 AND NOT LastPlayed is null Order by LastPlayed Desc Limit 500");
        }

        public static DataTable GetRecentlyPlayedForEmu(int emuNumber)
        {
            return Database.QueryTable(ref DbSettings.Connection, "Select RomFile,TimesPlayed, LastPlayed from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND NOT LastPlayed is null");
        }

        public static DataTable GetFavoriteRomNames(int emuNumber)
        {
            return Database.QueryTable(ref DbSettings.Connection, "Select RomFile from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND Favorite=1");
        }

        /// <summary>
        /// Looks up the count by exact name first. Only if that finds nothing does it fall back to
        /// a name-plus-extension match. Only rows whose LastPlayed is set can match, and romFile is
        /// not cut to 255 characters here.
        /// </summary>
        public static int GetTimesPlayedForRom(int emuNumber, string romFile, string altRomFile)
        {
            DataTable table = Database.QueryTable(ref DbSettings.Connection, "Select RomFile,TimesPlayed, LastPlayed from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND NOT LastPlayed is null");
            string name = romFile;
            DataRow[] rows;
            int timesPlayed = 0;
            // Escapes characters that are special in DataTable LIKE patterns by wrapping them in
            // brackets. Placeholders are written first, so the "]" step does not rewrite the
            // brackets added by the "[" step. After the next line, "[" becomes "[[]", "]" becomes
            // "[]]", "%" becomes "[%]" and "?" becomes "[?]".
            string pattern = ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(name, "[", "||-OS-||||-OS-||||-ES-||"), "]", "||-OS-||||-ES-||||-ES-||"), "%", "||-OS-||%||-ES-||"), "?", "||-OS-||?||-ES-||"), "*", "||-OS-||?||-ES-||");
            // Turns the placeholders into real brackets, then doubles single quotes for the filter
            // string.
            pattern = ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(pattern, "||-ES-||", "]"), "||-OS-||", "["), "'", "''");
            // Matches either the given file name or the alternate one.
            rows = table.Select("romfile='" + ArrayUtil.Replace(romFile, "'", "''") + "' or romfile='" + ArrayUtil.Replace(altRomFile, "'", "''") + "'");
            if (ArrayUtil.UBound(rows) < 0)
            {
                // The ".%" suffix matches the name followed by a dot and any extension. For
                // example "Game [a]" becomes "Game [[]a[]].%" and matches "Game [a].zip".
                rows = table.Select("romfile like '" + pattern + ".%'");
            }

            if (ArrayUtil.UBound(rows) >= 0)
            {
                try
                {
                    // Only the first matching row is used. A value that cannot be parsed is
                    // swallowed and leaves 0.
                    timesPlayed = int.Parse("0" + rows[0]["TimesPlayed"].ToString());
                }
                catch (Exception)
                {
                }
            }

            table.Dispose();
            return timesPlayed;
        }

        /// <summary>
        /// Uses the same exact-then-pattern lookup as GetTimesPlayedForRom, but returns the first
        /// match's LastPlayed as text.
        /// </summary>
        public static string GetLastPlayedForRom(int emuNumber, string romFile, string altRomFile)
        {
            DataTable table = Database.QueryTable(ref DbSettings.Connection, "Select RomFile,TimesPlayed, LastPlayed from [DATA] Where EmuNumber=" + emuNumber.ToString() + " AND NOT LastPlayed is null");
            DataRow[] rows;
            DateTime lastPlayed;
            string pattern = ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(romFile, "[", "||-OS-||||-OS-||||-ES-||"), "]", "||-OS-||||-ES-||||-ES-||"), "%", "||-OS-||%||-ES-||"), "?", "||-OS-||?||-ES-||"), "*", "||-OS-||?||-ES-||");
            pattern = ArrayUtil.Replace(ArrayUtil.Replace(ArrayUtil.Replace(pattern, "||-ES-||", "]"), "||-OS-||", "["), "'", "''");
            rows = table.Select("romfile='" + ArrayUtil.Replace(romFile, "'", "''") + "' or romfile='" + ArrayUtil.Replace(altRomFile, "'", "''") + "'");
            if (ArrayUtil.UBound(rows) < 0)
            {
                rows = table.Select("romfile like '" + pattern + ".%'");
            }

            // Stays null when nothing matches or the date conversion throws.
            string result = default;
            if (ArrayUtil.UBound(rows) >= 0)
            {
                try
                {
                    lastPlayed = Convert.ToDateTime(rows[0]["LastPlayed"]);
                    // Builds "yyyy-MM-dd HH:mm:ss" by hand. Each part is prefixed with "0" and cut
                    // to its last two characters, so month 3 gives "03" and month 12 gives "012"
                    // cut to "12".
                    result = lastPlayed.Year.ToString() + "-" + ArrayUtil.Right("0" + lastPlayed.Month.ToString(), 2) + "-" + ArrayUtil.Right("0" + lastPlayed.Day.ToString(), 2) + " " + ArrayUtil.Right("0" + lastPlayed.Hour.ToString(), 2) + ":" + ArrayUtil.Right("0" + lastPlayed.Minute.ToString(), 2) + ":" + ArrayUtil.Right("0" + lastPlayed.Second.ToString(), 2);
                }
                catch (Exception)
                {
                }
            }

            table.Dispose();
            return result;
        }

        public static DataTable GetRecentlyPlayedAcrossEmus()
        {
            // EmuNumber 0 and 1000 are always included. Other numbers are added only for enabled
            // emulators (EmulatorRegistry). The emulator index is used as the EmuNumber.
            string filter = "EmuNumber=0 OR EmuNumber=1000  ";
            for (int last = ArrayUtil.UBound(EmulatorRegistry.Emulators), index = 0; index <= last; index++)
            {
                if (EmulatorRegistry.Emulators[index].Enabled)
                {
                    filter = filter + " OR EmuNumber=" + index.ToString() + " ";
                }
            }

            // LIMIT 1 returns only the single newest row across the listed emulators. With
            // emulators 2 and 5 enabled, the filter reads "EmuNumber=0 OR EmuNumber=1000 OR
            // EmuNumber=2 OR EmuNumber=5".
            return QueryTable(ref DbSettings.Connection, "Select EmuNumber, RomFile,TimesPlayed, LastPlayed from [DATA] Where EmuNumber>-1 AND NOT LastPlayed is Null AND (" + filter + ") Order by LastPlayed Desc Limit 1");
        }

        public static DataTable GetFavoriteEmuNumbers()
        {
            // DISTINCT gives one row per emulator that has at least one favorite; EmuNumber 0 is
            // excluded.
            return QueryTable(ref DbSettings.Connection, "Select DISTINCT EmuNumber from [DATA] Where EmuNumber>0 AND Favorite=1");
        }

        /// <summary>
        /// Returns LastPlayed exactly as stored, or "" when there is none, with none of the
        /// reformatting done in GetLastPlayedForRom.
        /// </summary>
        public static string GetLastPlayedText(int emuNumber, string romFile)
        {
            if (ArrayUtil.Len(romFile) > 255)
            {
                romFile = ".." + ArrayUtil.Right(romFile, 253);
            }

            return Database.GetScalar(ref DbSettings.Connection, "[DATA]", "LastPlayed", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", "");
        }

        public static void ResetFavorites()
        {
            var columns = new ArrayList();
            var values = new ArrayList();
            columns.Add("Favorite");
            values.Add("0");
            // A single UPDATE clears Favorite on every row whose EmuNumber is above -1.
            UpdateRecord(ref DbSettings.Connection, "[DATA]", columns, values, "EmuNumber>-1");
        }

        /// <summary>
        /// Thin wrapper: only the minutes argument is non-zero, so SaveRomStats adds them to the
        /// stored total and touches no other stat.
        /// </summary>
        public static void AddMinutesPlayed(int emuNumber, string romFile, double minutes)
        {
            Database.SaveRomStats(emuNumber, romFile, false, false, false, 0, 0, minutes, false, false, false, 0);
        }

        public static void SetFavorite(int emuNumber, string romFile, bool favorite)
        {
            // setFavorite is true, so the Favorite column is written with 1 or 0 according to
            // favorite.
            Database.SaveRomStats(emuNumber, romFile, favorite, false, false, 0, 0, 0d, true, false, false, 0);
        }

        public static void RecordPlay(int emuNumber, string romFile, bool incrementPlays, bool updateLastPlayed)
        {
            // Either flag can be set on its own, so a launch can bump the count, stamp the time,
            // or both.
            Database.SaveRomStats(emuNumber, romFile, false, incrementPlays, updateLastPlayed, 0, 0, 0d, false, false, false, 0);
        }

        /// <summary>
        /// Builds one column list and one value list in two passes. The value pass follows the same
        /// flag order as the column pass, because UpdateRecord and InsertRecord pair columns with
        /// values by position. EmuNumber and RomFile are always included, so an inserted row
        /// carries its key.
        /// </summary>
        public static void SaveRomStats(int emuNumber, string romFile, bool favorite, bool incrementPlays, bool updateLastPlayed, int videoPosition, int videoAspect, double minutes, bool setFavorite, bool savePosition, bool saveAspect, int timesPlayed)
        {
            bool exists = false;
            if (ArrayUtil.Len(romFile) > 255)
            {
                romFile = ".." + ArrayUtil.Right(romFile, 253);
            }

            // A row counts as existing when its EmuNumber comes back non-empty. That choice
            // decides between UPDATE and INSERT below.
            if (!string.IsNullOrEmpty(Database.GetScalar(ref DbSettings.Connection, "[DATA]", "EmuNumber", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", "")))
            {
                exists = true;
            }

            var columns = new ArrayList();
            var values = new ArrayList();
            double totalMinutes = default;
            if (minutes != 0d)
            {
                // romFile is already cut to 255 characters, so GetMinutesPlayed finds the same
                // row. A stored 12.5 plus 3 minutes gives 15.5.
                totalMinutes = Database.GetMinutesPlayed(emuNumber, romFile) + minutes;
                columns.Add("MinutesPlayed");
            }

            if (saveAspect)
            {
                columns.Add("Video_Aspect");
            }

            columns.Add("EmuNumber");
            columns.Add("RomFile");
            if (updateLastPlayed)
            {
                columns.Add("LastPlayed");
            }

            if (setFavorite)
            {
                columns.Add("Favorite");
            }

            // A positive timesPlayed argument writes that count directly.
            if (timesPlayed > 0)
            {
                columns.Add("TimesPlayed");
            }

            if (incrementPlays)
            {
                // The stored count plus one. A stored 4 gives 5, and a missing row reads "", which
                // becomes "0" and then 1.
                timesPlayed = int.Parse("0" + Database.GetScalar(ref DbSettings.Connection, "[DATA]", "TimesPlayed", "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'", "")) + 1;
                columns.Add("TimesPlayed");
            }

            if (savePosition)
            {
                columns.Add("Video_Position");
            }

            if (minutes != 0d)
            {
                values.Add(totalMinutes.ToString());
            }

            if (saveAspect)
            {
                values.Add(videoAspect.ToString());
            }

            values.Add(emuNumber.ToString());
            values.Add(romFile);
            if (updateLastPlayed)
            {
                // Current time, formatted by Converter.ToSqlDate.
                values.Add(Converter.ToSqlDate(ArrayUtil.Now()));
            }

            if (setFavorite)
            {
                if (favorite)
                {
                    values.Add("1");
                }
                else
                {
                    values.Add("0");
                }
            }

            // After an increment timesPlayed is at least 1, so this test also holds on the
            // increment path.
            if (incrementPlays | timesPlayed > 0)
            {
                values.Add(timesPlayed.ToString());
            }

            if (savePosition)
            {
                values.Add(videoPosition.ToString());
            }

            if (exists)
            {
                Database.UpdateRecord(ref DbSettings.Connection, "[DATA]", columns, values, "EmuNumber=" + emuNumber.ToString() + " AND RomFile='" + ArrayUtil.Replace(romFile, "'", "''") + "'");
            }
            else
            {
                Database.InsertRecord(ref DbSettings.Connection, "[DATA]", columns, values);
            }
        }

        /// <summary>
        /// Returns the strings "True" or "False", not a bool. Empty lists or lists of unequal
        /// length give "False" without touching the database. Both lists are rewritten in place, so
        /// the caller's ArrayLists hold the trimmed, cleaned text afterwards.
        /// </summary>
        public static string InsertSqlite(ref Mono.Data.Sqlite.SqliteConnection connection, string table, ArrayList columns, ArrayList values)
        {
            string result;
            if (columns.Count < 1 | values.Count < 1)
            {
                result = "False";
            }
            else if (columns.Count != values.Count)
            {
                result = "False";
            }
            else
            {
                int index, lastColumn, lastName, lastValue;
                lastColumn = columns.Count - 1;
                for (index = 0; index <= lastColumn; index++)
                {
                    columns[index] = ArrayUtil.CleanText(ArrayUtil.Trim(columns[index].ToString()));
                    // Unlike InsertRecord, values here also go through Trim and CleanText.
                    values[index] = ArrayUtil.CleanText(ArrayUtil.Trim(values[index].ToString()));
                }

                string sql = "INSERT INTO " + table + " ";
                sql += "(";
                lastName = columns.Count - 1;
                for (index = 0; index <= lastName; index++)
                {
                    sql += columns[index].ToString();
                    if (index < columns.Count - 1)
                        sql += ", ";
                }

                sql += ") ";
                sql += "VALUES (";
                lastValue = values.Count - 1;
                for (index = 0; index <= lastValue; index++)
                {
                    // A value reading "null" in any letter case becomes SQL NULL rather than a
                    // quoted string.
                    if (ArrayUtil.ToUpper(values[index].ToString()) == "NULL")
                    {
                        sql += "NULL";
                    }
                    else
                    {
                        // Doubling quotes turns O'Neil into 'O''Neil'. For columns A and B with
                        // values "x" and "O'Neil", the result is INSERT INTO t (A, B) VALUES ('x',
                        // 'O''Neil').
                        sql = sql + "'" + ArrayUtil.Replace(values[index].ToString(), "'", "''") + "'";
                    }

                    if (index < values.Count - 1)
                        sql += ", ";
                }

                sql += ")";
                Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand(sql, connection);
                // No catch here, so a failed statement throws to the caller instead of returning
                // "False".
                command.ExecuteNonQuery();
                command.Dispose();
                result = "True";
            }

            return result;
        }

        /// <summary>
        /// Same SQL shape as InsertSqlite, but it runs on any IDbConnection, leaves values
        /// untrimmed and reports a failed execution as "False" instead of throwing.
        /// </summary>
        public static string InsertRecord(ref IDbConnection connection, string table, ArrayList columns, ArrayList values)
        {
            string result;
            if (columns.Count < 1 | values.Count < 1)
            {
                result = "False";
            }
            else if (columns.Count != values.Count)
            {
                result = "False";
            }
            else
            {
                IDbCommand command;
                string sql;
                int index, lastColumn, lastName, lastValue;
                lastColumn = columns.Count - 1;
                for (index = 0; index <= lastColumn; index++)
                {
                    columns[index] = ArrayUtil.CleanText(ArrayUtil.Trim(columns[index].ToString()));
                    // Values are only converted to strings. Surrounding spaces are kept, and the
                    // trimmed column names are written back into the caller's list.
                    values[index] = values[index].ToString();
                }

                sql = "INSERT INTO " + table + " ";
                sql += "(";
                lastName = columns.Count - 1;
                for (index = 0; index <= lastName; index++)
                {
                    sql += columns[index].ToString();
                    if (index < columns.Count - 1)
                        sql += ", ";
                }

                sql += ") ";
                sql += "VALUES (";
                lastValue = values.Count - 1;
                for (index = 0; index <= lastValue; index++)
                {
                    if (ArrayUtil.ToUpper(values[index].ToString()) == "NULL")
                    {
                        sql += "null";
                    }
                    else
                    {
                        sql = sql + "'" + ArrayUtil.Replace(values[index].ToString(), "'", "''") + "'";
                    }

                    if (index < values.Count - 1)
                        sql += ", ";
                }

                sql += ")";
                command = connection.CreateCommand();
                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                    command.Dispose();
                    command = null;
                    result = "True";
                }
                catch (Exception)
                {
                    result = "False";
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty DataTable, never null, when the connection is null or not open, so
        /// callers can read Rows.Count without checks.
        /// </summary>
        public static DataTable QueryTable(ref IDbConnection connection, string sql)
        {
            DataTable result;
            if (connection is null)
            {
                result = new DataTable();
            }
            else if (connection.State != ConnectionState.Open)
            {
                result = new DataTable();
            }
            else
            {
                IDbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.CommandType = CommandType.Text;
                // A Sqlite adapter is used whatever the connection type; it only runs the supplied
                // command to fill the DataSet.
                IDbDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter();
                adapter.SelectCommand = command;
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                command.Dispose();
                command = null;
                // The first result set of the query.
                result = dataSet.Tables[0];
            }

            return result;
        }

        /// <summary>
        /// Only the first row is read. The value is found by the column string itself, so column
        /// must be a plain name that matches the result's column name.
        /// </summary>
        public static string GetScalarSqlite(ref Mono.Data.Sqlite.SqliteConnection connection, string table, string column, string where, string orderBy)
        {
            string result;
            string sql = "SELECT " + column + " FROM " + table;
            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + " WHERE " + where;
            }

            if (!string.IsNullOrEmpty(orderBy))
            {
                sql = sql + " ORDER BY " + orderBy;
            }

            Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand(sql, connection);
            Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                // NULL is detected by its runtime type name and reported as "", the same as when
                // no row is found.
                if (reader[column].GetType().ToString() != "System.DBNull")
                {
                    result = reader[column].ToString();
                }
                else
                {
                    result = "";
                }
            }
            else
            {
                result = "";
            }

            reader.Close();
            command.Dispose();
            return result;
        }

        /// <summary>
        /// Same as GetScalarSqlite but on any IDbConnection. The connection must be non-null and
        /// open, because nothing here checks it and there is no catch.
        /// </summary>
        public static string GetScalar(ref IDbConnection connection, string table, string column, string where, string orderBy)
        {
            string result;
            string sql = "SELECT " + column + " FROM " + table;
            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + " WHERE " + where;
            }

            if (!string.IsNullOrEmpty(orderBy))
            {
                sql = sql + " ORDER BY " + orderBy;
            }

            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            IDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                if (reader[column].GetType().ToString() != "System.DBNull")
                {
                    result = reader[column].ToString();
                }
                else
                {
                    result = "";
                }
            }
            else
            {
                result = "";
            }

            reader.Close();
            command.Dispose();
            return result;
        }

        /// <summary>
        /// Returns false for empty or unequal lists, or when execution throws. Values are trimmed
        /// and cleaned in place before use.
        /// </summary>
        public static bool UpdateSqlite(ref Mono.Data.Sqlite.SqliteConnection connection, string table, ArrayList columns, ArrayList values, string where)
        {
            bool result;
            if (columns.Count < 1 | values.Count < 1)
            {
                result = false;
            }
            else if (columns.Count != values.Count)
            {
                result = false;
            }
            else
            {
                string sql;
                int index, lastColumn, lastName;
                lastColumn = columns.Count - 1;
                for (index = 0; index <= lastColumn; index++)
                {
                    columns[index] = ArrayUtil.CleanText(ArrayUtil.Trim(columns[index].ToString()));
                    values[index] = ArrayUtil.CleanText(ArrayUtil.Trim(values[index].ToString()));
                }

                sql = "UPDATE " + table + " ";
                sql += "SET ";
                lastName = columns.Count - 1;
                for (index = 0; index <= lastName; index++)
                {
                    if (ArrayUtil.ToUpper(values[index].ToString()) == "NULL")
                    {
                        // A value of "null" in any letter case sets the column to SQL NULL.
                        sql = sql + columns[index].ToString() + " = NULL";
                    }
                    else
                    {
                        sql = sql + columns[index].ToString() + " ='" + ArrayUtil.Replace(values[index].ToString(), "'", "''") + "'";
                    }

                    if (index < columns.Count - 1)
                        sql += ", ";
                }

                // The WHERE clause is appended whatever where holds, so a caller that wants every
                // row has to pass a condition that every row meets.
                sql = sql + " WHERE " + where;
                Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand(sql, connection);
                try
                {
                    command.ExecuteNonQuery();
                    command.Dispose();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds SET col ='value' pairs joined by ", ", from lists paired by position. Values are
        /// only converted to strings, not trimmed.
        /// </summary>
        public static bool UpdateRecord(ref IDbConnection connection, string table, ArrayList columns, ArrayList values, string where)
        {
            bool result;
            if (columns.Count < 1 | values.Count < 1)
            {
                result = false;
            }
            else if (columns.Count != values.Count)
            {
                result = false;
            }
            else
            {
                IDbCommand command;
                string sql;
                int index, lastColumn, lastName;
                lastColumn = columns.Count - 1;
                for (index = 0; index <= lastColumn; index++)
                {
                    columns[index] = ArrayUtil.CleanText(ArrayUtil.Trim(columns[index].ToString()));
                    values[index] = values[index].ToString();
                }

                sql = "UPDATE " + table + " ";
                sql += "SET ";
                lastName = columns.Count - 1;
                for (index = 0; index <= lastName; index++)
                {
                    if (ArrayUtil.ToUpper(values[index].ToString()) == "NULL")
                    {
                        sql = sql + columns[index].ToString() + " = NULL";
                    }
                    else
                    {
                        sql = sql + columns[index].ToString() + " ='" + ArrayUtil.Replace(values[index].ToString(), "'", "''") + "'";
                    }

                    if (index < columns.Count - 1)
                        sql += ", ";
                }

                // Callers supply the full condition; SaveRomStats passes the same EmuNumber and
                // RomFile test it used to detect the row.
                sql = sql + " WHERE " + where;
                command = connection.CreateCommand();
                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                    command.Dispose();
                    result = true;
                }
                catch (Exception)
                {
                    // Any database error gives false instead of an exception.
                    result = false;
                }
            }

            return result;
        }
    }
