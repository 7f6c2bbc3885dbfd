/*
 * Gives static access to one local SQLite file at DbPath. GetCon builds that file from the
 * embedded SQL script the first time it is missing, then returns an unopened connection. The
 * overloads that take only SQL open, use and dispose their own connection on each call. The
 * overloads that take a connection and transaction run inside the caller's, so opening, committing
 * and disposing are left to the caller. DbPath is shared static state read on every GetCon, so
 * changing it redirects later calls.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SelreLin.Data.Core.DataProvider
{
    /// <summary>
    /// 本地 SQLite 数据库访问。数据库文件不存在时按随程序发布的 SelreLin.sql 建库。
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// 数据库文件路径，默认在程序目录下
        /// </summary>
        public static string DbPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelreLin.db");

        /// <summary>
        /// 返回未打开的连接，由调用方 Open
        /// </summary>
        public static SQLiteConnection GetCon()
        {
            // Only a missing file triggers the script; an existing file is used as is, whatever
            // tables it holds.
            if (!File.Exists(DbPath))
            {
                CreateDatabase();
            }
            return new SQLiteConnection("Data Source=" + DbPath);
        }

        private static void CreateDatabase()
        {
            string sql;
            // The resource name must match the embedded script exactly; otherwise the stream is
            // null and the StreamReader constructor throws.
            using (var stream = typeof(SQLiteHelper).Assembly.GetManifestResourceStream("SelreLin.Data.Core.SelreLin.sql"))
            using (var reader = new StreamReader(stream))
            {
                sql = reader.ReadToEnd();
            }
            using (var conn = new SQLiteConnection("Data Source=" + DbPath))
            {
                // Opening creates the empty file, then the whole script runs as one command; if it
                // fails partway, the file stays, so later GetCon calls will not run the script
                // again.
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static int ExecuteNonQuery(string sql, CommandType commandType = CommandType.Text)
        {
            using (var conn = GetCon())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn) { CommandType = commandType })
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public static int ExecuteNonQuery(string sql, SQLiteParameter[] parameters, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            // The command joins the caller's transaction, so conn must already be open; null
            // parameters are skipped.
            using (var cmd = new SQLiteCommand(sql, conn, transaction))
            {
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                return cmd.ExecuteNonQuery();
            }
        }

        public static int ExecuteOneQuery(string sql, SQLiteConnection conn, SQLiteTransaction transaction)
        {
            return ExecuteNonQuery(sql, null, conn, transaction);
        }

        public static object ExecuteScalar(string sql, CommandType commandType)
        {
            using (var conn = GetCon())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn) { CommandType = commandType })
                {
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static object ExecuteScalar(string sql, SQLiteConnection conn, SQLiteParameter[] parameters, SQLiteTransaction transaction)
        {
            using (var cmd = new SQLiteCommand(sql, conn, transaction))
            {
                // Here parameters must not be null, since it goes to AddRange unchecked.
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteScalar();
            }
        }

        public static DataSet ExecuteDataSet(string sql, CommandType commandType)
        {
            using (var conn = GetCon())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn) { CommandType = commandType })
                using (var adapter = new SQLiteDataAdapter(cmd))
                {
                    var ds = new DataSet();
                    adapter.Fill(ds);
                    return ds;
                }
            }
        }
    }
}
