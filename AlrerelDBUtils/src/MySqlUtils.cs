/*
 * Runs the browsing operations over one MySqlConnection that OnOpen creates and OnClose closes, so
 * OnOpen must come first. OnOpen keeps the DBUtilsObj in its own field and does not call the base
 * method. As a result, the inherited DBObj stays null while Search reads its SQL from the kept
 * copy. OnSearchTables changes the connection's current database, and that change also affects
 * later unqualified queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

namespace Alrerel.DBUtils
{
    public class MySqlUtils : AbstractUtils
    {
        //MySql 连接类
        MySqlConnection conn;

        //MySql 数据库信息
        DBUtilsObj dbObj;

        //显 关闭连接
        public override void OnClose()
        {
            // conn is only assigned in OnOpen, so calling this first throws
            // NullReferenceException.
            conn.Close();
        }

        //显 打开连接
        public override void OnOpen(DBUtilsObj dbObj)
        {
            this.dbObj = dbObj;

            // Values are set through the builder, so each stays the value of its own keyword.
            // Port 0 is passed through as written.
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = dbObj.DBIP ?? "";
            builder.Port = (uint)dbObj.Port;
            builder.Database = dbObj.DBName ?? "";
            builder.UserID = dbObj.UserName ?? "";
            builder.Password = dbObj.UserPwd ?? "";
            string connString = builder.ConnectionString;
            conn = new MySqlConnection(connString);
            conn.Open();
        }

        //显 搜索 指定 表的 字段 列表
        public override IList<string> OnSearchColumns(string tableName)
        {
            IList<string> columns = new List<string>();
            MySqlCommand cmd = conn.CreateCommand();

            // The caller hands the name already quoted and qualified, as `db`.`table`.
            cmd.CommandText = "show columns from " + tableName;

            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each SHOW COLUMNS row starts with the column name, so only field 0 is read,
                    // cast to string.
                    columns.Add(((string)reader[0]));
                }
            }


            return columns;
        }

        //显 搜索 指定 查询语句 的 字段 列表
        public override IList<string> OnSearchColumnsBySql(string sql)
        {
            IList<string> columns = new List<string>();
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                // No row is read. FieldCount and GetName come from the result's shape, so a query
                // returning zero rows still yields its column names.
                int count = reader.FieldCount;
                for (int j = 0; j < count; j++)
                {
                    columns.Add(reader.GetName(j));
                }
            }
            return columns;
        }

        //显 搜索 数据库 列表
        public override IList<string> OnSearchDatabase()
        {
            IList<string> databases = new List<string>();
            MySqlCommand cmd = conn.CreateCommand();

            cmd.CommandText = "SHOW DATABASES";

            using (MySqlDataReader reader = cmd.ExecuteReader())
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

        //显 搜索指定 数据库 的 表 列表
        public override IList<string> OnSearchTables(string dbName)
        {
            IList<string> tables = new List<string>();
            MySqlCommand cmd = conn.CreateCommand();

            // USE switches the default database of conn for this command and every later one. SHOW
            // TABLES lists only the current database, so this step must run first.
            cmd.CommandText = "USE " + QuoteName(dbName);

            // The empty block only runs the statement and disposes the reader before the same
            // command is reused.
            using (MySqlDataReader reader = cmd.ExecuteReader())
            { }


            cmd.CommandText = "SHOW TABLES";

            using (MySqlDataReader reader = cmd.ExecuteReader())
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

        //显 搜索 指定 查询语句   列名 、 结果
        public override IList<IList<object>> Search(out IList<string> columnsName)
        {
            columnsName = new List<string>();
            IList<IList<object>> rows = new List<IList<object>>();
            MySqlCommand cmd = conn.CreateCommand();

            cmd.CommandText = dbObj.SQL;

            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                bool isFirstRow = true;
                while (reader.Read())
                {
                    int count = reader.FieldCount;
                    Object[] row = new Object[count];
                    for (int j = 0; j < count; j++)
                    {
                        // Names are collected only while the first row is read, so a query with no
                        // rows leaves columnsName empty. For 3 rows of 2 columns, columnsName
                        // holds 2 names and rows holds 3 arrays of length 2.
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

        //用 反引号 引用 名称
        static string QuoteName(string name)
        {
            // Doubling each backtick keeps the name inside one quoted identifier: a`b becomes
            // `a``b`, and null becomes two backticks with nothing between them.
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }
    }
}
