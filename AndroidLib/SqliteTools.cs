/*
 * Reads SQLite data into DataTables. A file name becomes a connection string with sync and
 * journaling turned off. The connection then runs either a SELECT or a whole-table query, and the
 * result comes back through an out parameter or goes to a callback. Query errors come back as
 * false with a null table rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace AndroidLib
{
    public static class SqliteTools
    {
        public static string ConnectionString(string fileName) => new SqliteConnectionStringBuilder()
        {
            DataSource = fileName,
            SyncMode = SynchronizationModes.Off,
            JournalMode = SQLiteJournalModeEnum.Off,
        }.ToString();

        public static bool GetTableFromFile(string fileName, string commandTextOrTableName, out DataTable dataTable)
        {
            if (File.Exists(fileName))
            {
                // The connection is disposed when the method returns, after the table has been
                // fully loaded into memory.
                using var dbConnection = new SqliteConnection(ConnectionString(fileName));
                dbConnection.Open();
                return GetTableFromConnection(dbConnection, commandTextOrTableName, out dataTable);
            }
            dataTable = null;
            return false;
        }

        public static bool GetTableFromConnection(SqliteConnection connection, //open connection
            string commandTextOrTableName, out DataTable dataTable)
        {
            // Any text that does not start with the word "SELECT" is taken as a table name, wrapped
            // in double quotes with '"' doubled so names with spaces, brackets or quotes still work
            // (SQLite has no escape inside brackets).
            if (!Regex.IsMatch(commandTextOrTableName, @"^\s*SELECT\b", RegexOptions.IgnoreCase))
                commandTextOrTableName = $"SELECT * FROM \"{commandTextOrTableName.Replace("\"", "\"\"")}\"";
            try
            {
                // A failed query leaves dataTable null rather than partly filled, because the
                // catch path overwrites it.
                dataTable = new DataTable();
                using var command = new SqliteCommand(commandTextOrTableName, connection);
                dataTable.Load(command.ExecuteReader());
                return true;
            }
            catch
            {
            }
            dataTable = null;
            return false;
        }

        public static bool FileAction(string fileName, string commandTextOrTableName, Action<DataTable> action)
        {
            if (GetTableFromFile(fileName, commandTextOrTableName, out var dataTable))
            {
                // The table is disposed right after the callback, so action must not keep a
                // reference to it.
                using (dataTable)
                    action(dataTable);
                return true;
            }
            return false;
        }

        public static bool GetTableNamesFromFile(string fileName, out List<string> tableNames)
        {
            // sqlite_master lists schema objects; this filter keeps the tables and drops SQLite's
            // internal autoincrement counter table.
            if (GetTableFromFile(fileName, "SELECT * FROM [sqlite_master] WHERE TYPE='table' AND NAME NOT LIKE 'sqlite_sequence'", out var dataTable))
            {
                using (dataTable)
                    return GetTableNames_Impl(dataTable, out tableNames);
            }
            tableNames = null;
            return false;
        }

        private static bool GetTableNames_Impl(DataTable dataTable, out List<string> tableNames)
        {
            tableNames = new List<string>(dataTable.Rows.Count);
            var c_name = dataTable.Columns["name"];
            for (int i = 0; i < dataTable.Rows.Count; i++)
                tableNames.Add((string)dataTable.Rows[i][c_name]);
            // Returns false for a file with no user tables, but tableNames is then an empty list,
            // not null.
            return tableNames.Count != 0;
        }
    }
}
