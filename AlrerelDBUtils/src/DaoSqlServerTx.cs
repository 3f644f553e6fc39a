/*
 * Wraps a SqlTransaction so callers can commit or roll back through AbstractTx. Transaction
 * returns the wrapped object so a SqlCommand can be given it.
 */
using System.Data.SqlClient;

namespace Alrerel.DBUtils
{
    // SqlServer 事务 实现
    public class DaoSqlServerTx : AbstractTx
    {
        //SqlServer 事务
        SqlTransaction tx;

        public DaoSqlServerTx(SqlTransaction tx)
        {
            this.tx = tx;
        }

        //提交事务
        public override void Commit()
        {
            // The constructor does not check for null, so a null transaction makes this throw
            // NullReferenceException.
            tx.Commit();
        }

        //回滚事务

        public override void Rollback()
        {
            tx.Rollback();
        }

        //SqlSever 事务
        public SqlTransaction Transaction
        {
            get { return tx; }
        }
    }
}
