/*
 * Every override here does nothing. Opening and closing have no effect, every lookup returns null,
 * and Search also sets columnsName to null, so callers get null instead of lists.
 */
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;

namespace Alrerel.DBUtils
{
    public class OracleUtils :AbstractUtils
    {
        OracleConnection conn;
        DBUtilsObj dbObj;

        public OracleUtils()
            : base()
        { }

        public override void OnClose()
        {
        }

        /// <summary>
        /// The DBUtilsObj is neither stored nor passed to the base method, so DBObj stays null.
        /// </summary>
        public override void OnOpen(DBUtilsObj dbObj)
        {
        }

        public override IList<string> OnSearchColumns(string tableName)
        {
            return null;
        }

        public override IList<string> OnSearchColumnsBySql(string sql)
        {
            return null;
        }

        public override IList<string> OnSearchDatabase()
        {
            return null;
        }

        public override IList<string> OnSearchTables(string dbName)
        {
            return null;
        }

        public override IList<IList<object>> Search(out IList<string> columnsName)
        {
            columnsName = null;
            return null;
        }
    }
}
