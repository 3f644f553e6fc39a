/*
 * Holds the settings one database session needs, plus one SQL text. The OnOpen methods read the
 * address, database name, credentials and port to build a connection string, and Search later runs
 * the SQL text unchanged.
 */
namespace Alrerel.DBUtils
{
    public class DBUtilsObj
    {
        string dbIP;
        string dbName;
        /// <summary>
        /// MySqlUtils casts this to uint for the connection string, while SqlServerUtils never
        /// reads it.
        /// </summary>
        int port;

        string sql;

        string userName;
        string userPwd;

        public string DBIP
        {
            get
            {
                return dbIP;
            }
            set
            {
                dbIP = value;
            }
        }

        public string DBName
        {
            get
            {
                return dbName;
            }
            set
            {
                dbName = value;
            }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// Search runs this text as given, with no parameters.
        /// </summary>
        public string SQL
        {
            get { return sql; }
            set { sql = value; }
        }


        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public string UserPwd
        {
            get
            {
                return userPwd;
            }
            set
            {
                userPwd = value;
            }
        }
    }
}
