/*
 * Runs the same operations as the MySQL version over one SqlConnection that OnOpen creates and
 * OnClose closes, so every query needs OnOpen first. Names are placed inside square brackets
 * through EscapeName, while the table name for the column lookup is sent as a parameter. OnOpen
 * keeps the DBUtilsObj in its own field without calling the base method. Its database decides
 * where OnSearchColumns looks and its SQL is what Search runs, while the inherited DBObj stays
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace Alrerel.DBUtils
{
    // SqlServer 操作 
    public class SqlServerUtils : AbstractUtils
    {
        //SqlServer 操作 类
        SqlConnection conn;
        DBUtilsObj dbObj;

        //关闭 连接
        public override void OnClose()
        {
            // conn is only assigned in OnOpen, so calling this first throws
            // NullReferenceException.
            conn.Close();
        }

        //打开 连接
        public override void OnOpen(DBUtilsObj dbObj)
        {
            this.dbObj = dbObj;
            // Values are set through the builder, so each stays the value of its own keyword.
            // Port is never used here, so the server's default applies.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dbObj.DBIP ?? "";
            builder.InitialCatalog = dbObj.DBName ?? "";
            // With this on, the password stays readable in conn.ConnectionString after the
            // connection opens.
            builder.PersistSecurityInfo = true;
            // Caps the pool for this connection string at 2000 connections.
            builder.MaxPoolSize = 2000;
            builder.UserID = dbObj.UserName ?? "";
            builder.Password = dbObj.UserPwd ?? "";
            string connString = builder.ConnectionString;
            conn = new SqlConnection(connString);
            conn.Open();
        }

        //读取 表 字段
        public override IList<string> OnSearchColumns(string tableName)
        {
            IList<string> columns = new List<string>();
            SqlCommand cmd = conn.CreateCommand();
            // Both lookups use the database given to OnOpen, so columns come from that database
            // even after OnSearchTables listed another. The subquery must return at most one id,
            // or the equality comparison fails.
            cmd.CommandText = "select name from [" + EscapeName(dbObj.DBName) + "].dbo.syscolumns where id=(select id from [" + EscapeName(dbObj.DBName) + "].dbo.sysobjects where name=@tableName)";
            // A null name is sent as DBNull. Under the default ANSI_NULLS setting, name = NULL
            // matches nothing, so the list comes back empty.
            cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int count = reader.FieldCount;
                    for (int j = 0; j < count; j++)
                    {
                        columns.Add((string)reader[j]);
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// 读取 指定 SQL 语句 字段
        /// </summary>
        public override IList<string> OnSearchColumnsBySql(string sql)
        {
            IList<string> columns = new List<string>();
            SqlCommand cmd = conn.CreateCommand();
            // The text runs as given with no parameters. The names of its result columns are
            // listed.
            cmd.CommandText = sql;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // Nothing is read, so a result with zero rows still gives all its column names.
                int count = reader.FieldCount;
                for (int j = 0; j < count; j++)
                {
                    columns.Add(reader.GetName(j));
                }
            }
            return columns;
        }

        /// <summary>
        /// 搜索 DB
        /// </summary>
        public override IList<string> OnSearchDatabase()
        {
            IList<string> databases = new List<string>();
            SqlCommand cmd = conn.CreateCommand();
            // Only a status exactly equal to 512 is skipped. A status with other bits set as well
            // still passes this comparison.
            cmd.CommandText = "SELECT name FROM master.dbo.sysdatabases WHERE status <> 512";
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int count = reader.FieldCount;
                    for (int j = 0; j < count; j++)
                    {
                        databases.Add((string)reader[j]);
                    }
                }
            }
            return databases;
        }

        /// <summary>
        /// 搜索 指定 DB 的 所有 表
        /// </summary>
        public override IList<string> OnSearchTables(string dbName)
        {
            IList<string> tables = new List<string>();
            SqlCommand cmd = conn.CreateCommand();
            // Keeps only rows of XType 'U' and drops the name dtproperties. EscapeName turns a]b
            // into a]]b, so it stays inside one bracket pair.
            cmd.CommandText = "SELECT Name FROM [" + EscapeName(dbName) + "]..sysObjects Where XType='U' AND name <> 'dtproperties'";
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int count = reader.FieldCount;
                    for (int j = 0; j < count; j++)
                    {
                        tables.Add((string)reader[j]);
                    }
                }
            }
            return tables;
        }

        /// <summary>
        /// 搜索指定 sql 语句 结果
        /// </summary>
        /// <param name="columnsName">指定字段名</param>
        public override IList<IList<object>> Search(out IList<string> columnsName)
        {
            columnsName = new List<string>();
            IList<IList<object>> rows = new List<IList<object>>();
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = dbObj.SQL;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                bool isFirstRow = true;
                while (reader.Read())
                {
                    int count = reader.FieldCount;
                    object[] row = new object[count];
                    for (int j = 0; j < count; j++)
                    {
                        // Names are collected only on the first row, so a query returning no rows
                        // leaves columnsName empty even though the result has columns.
                        if (isFirstRow)
                        {
                            string name = reader.GetName(j);
                            columnsName.Add(name);
                        }
                        // A SQL NULL arrives here as DBNull.Value, not null.
                        row[j] = reader[j];
                    }
                    isFirstRow = false;
                    rows.Add(row);
                }
            }
            return rows;
        }

        //转义 方括号 中的 名称
        static string EscapeName(string name)
        {
            // Null becomes an empty string, which leaves [] in the query text.
            return (name ?? "").Replace("]", "]]");
        }
    }
}
