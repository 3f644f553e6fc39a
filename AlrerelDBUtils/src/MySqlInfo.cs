/*
 * Test is a standalone example. It opens its own MySqlConnection from a fixed string, reads table
 * names from information_schema, and writes every field of every row to the console. It then
 * closes the reader and the connection. It shares no state with MySqlUtils.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;

namespace Alrerel.DBUtils
{
    public class MySqlInfo
    {
        
        public string SqlConn =
            "Data Source=192.168.0.66;Database=myDataBase;User ID=test;Password=<password>;Command Logging=false;";          

        /**
         *一个简单的连接mysql的代码 
         * */
        public void Test()
        {

            string tableSql = "select table_name from information_schema.tables where table_schema='csdb' and table_type='base table';";
            string querySql = "select * from employees";

            string connectionString = "Server=192.168.0.66;Database=adream;Uid=test;Pwd=<password>;Port=3306;";
            //创建连接
            var connection = new MySqlConnection(connectionString);
            //打开连接
            connection.Open();
            //创建命令
            MySqlCommand command = connection.CreateCommand();
            //设置要执行的数据库语句
            command.CommandText = tableSql;
            //开始执行，返回一个回话
            MySqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The query selects one column, so each table name prints on its own line. The
                // inner loop would print every field if the select listed more.
                int count = reader.FieldCount;
                for (int j = 0; j < count; j++)
                {
                    object o = reader.GetValue(j);
                    Console.WriteLine(o);
                }
            }

            reader.Close();

            connection.Close();

        }
    }
}
