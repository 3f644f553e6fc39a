/*
 * Checks MySqlUtils against a live database. Rows are written over a raw MySqlConnection and then
 * read back through AbstractUtils, which lists databases, tables and columns, runs Search, and
 * names a query's columns. Each test calls OnOpen first and OnClose in a finally, so its
 * connection is released even when an assertion fails.
 */
using System.Collections.Generic;
using Alrerel.DBUtils;
using MySql.Data.MySqlClient;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>Needs the MariaDB that .ci/run starts: database ledshow_test, user ledshow/ledshow on 127.0.0.1.</summary>
    public class UtilsDbTests
    {
        /// <summary>
        /// Connection settings for the test database; SQL is the query that Search runs after
        /// OnOpen.
        /// </summary>
        static DBUtilsObj Settings(string sql)
        {
            return new DBUtilsObj { DBIP = "127.0.0.1", Port = 3306, DBName = "ledshow_test", UserName = "ledshow", UserPwd = "ledshow", SQL = sql };
        }

        static void Execute(MySqlConnection conn, AbstractTx tx, string sql, params object[] values)
        {
            using (MySqlCommand cmd = conn.CreateCommand())
            {
                // Ties the command to the transaction inside the DaoMySqlTx wrapper, so the
                // statement is committed or rolled back with it.
                cmd.Transaction = tx == null ? null : ((DaoMySqlTx)tx).Transaction;
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void MySqlUtilsReadsWhatACommittedTransactionWroteAndNotWhatWasRolledBack()
        {
            using (var conn = new MySqlConnection("Server=127.0.0.1;Port=3306;Database=ledshow_test;Uid=ledshow;Pwd=ledshow;"))
            {
                conn.Open();
                // Dropping and recreating the table keeps rows from an earlier run from clashing
                // with the primary keys inserted below.
                Execute(conn, null, "DROP TABLE IF EXISTS led_items");
                Execute(conn, null, "CREATE TABLE led_items (id INT PRIMARY KEY, name VARCHAR(32))");
                AbstractTx committed = new DaoMySqlTx(conn.BeginTransaction());
                Execute(conn, committed, "INSERT INTO led_items VALUES (@p0, @p1)", 1, "screen one");
                Execute(conn, committed, "INSERT INTO led_items VALUES (@p0, @p1)", 2, "screen two");
                committed.Commit();
                // Row 3 is rolled back, so the read below must find rows 1 and 2 only.
                AbstractTx rolledBack = new DaoMySqlTx(conn.BeginTransaction());
                Execute(conn, rolledBack, "INSERT INTO led_items VALUES (@p0, @p1)", 3, "never kept");
                rolledBack.Rollback();
            }

            // MySqlUtils opens its own connection from Settings after the raw one is disposed, so
            // it reads only what was committed.
            AbstractUtils utils = new MySqlUtils();
            utils.OnOpen(Settings("select id, name from led_items order by id"));
            try
            {
                Assert.Contains("ledshow_test", utils.OnSearchDatabase());
                Assert.Contains("led_items", utils.OnSearchTables("ledshow_test"));
                // DatabaseEditView hands the table as `db`.`table`
                Assert.Equal(new[] { "id", "name" }, utils.OnSearchColumns("`ledshow_test`.`led_items`"));
                IList<string> columns;
                IList<IList<object>> rows = utils.Search(out columns);
                Assert.Equal(new[] { "id", "name" }, columns);
                Assert.Equal(2, rows.Count);
                Assert.Equal(new object[] { 1, "screen one" }, rows[0]);
                Assert.Equal(new object[] { 2, "screen two" }, rows[1]);
            }
            finally
            {
                utils.OnClose();
            }
        }

        [Fact]
        public void MySqlUtilsListsTheColumnNamesOfAQuery()
        {
            AbstractUtils utils = new MySqlUtils();
            // The query goes to OnSearchColumnsBySql itself, so the settings carry none.
            utils.OnOpen(Settings(""));
            try
            {
                Assert.Equal(new[] { "id", "name", "made" }, utils.OnSearchColumnsBySql("select 1 as id, 'screen one' as name, now() as made"));
            }
            finally
            {
                utils.OnClose();
            }
        }

        [Fact]
        public void AFailingQueryReachesTheCallerWithTheServersMessage()
        {
            AbstractUtils utils = new MySqlUtils();
            utils.OnOpen(Settings("select * from missing_table"));
            try
            {
                IList<string> columns;
                // The server's MySqlException reaches the caller unwrapped.
                var error = Assert.Throws<MySqlException>(() => utils.Search(out columns));
                Assert.Equal("Table 'ledshow_test.missing_table' doesn't exist", error.Message);
            }
            finally
            {
                utils.OnClose();
            }
        }
    }
}
