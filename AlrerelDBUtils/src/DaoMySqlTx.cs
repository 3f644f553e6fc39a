/*
 * Wraps a MySqlTransaction so callers can commit or roll back through AbstractTx. Transaction
 * returns the wrapped object so commands can join it.
 */
using MySql.Data.MySqlClient;

namespace Alrerel.DBUtils
{
    public class DaoMySqlTx : AbstractTx
    {
        MySqlTransaction tx;

        public DaoMySqlTx(MySqlTransaction tx)
        {
            this.tx = tx;
        }   

        public override void Commit()
        {
            // A null transaction passed to the constructor makes this throw
            // NullReferenceException.
            tx.Commit();
        }

        public override void Rollback()
        {
            tx.Rollback();
        }

        public MySqlTransaction Transaction
        {
            get { return tx; }
        }
    }
}
