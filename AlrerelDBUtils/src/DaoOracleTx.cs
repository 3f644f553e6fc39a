/*
 * Wraps an OracleTransaction so callers can commit or roll back through AbstractTx. Transaction
 * returns the wrapped object so commands can join it.
 */
using Oracle.ManagedDataAccess.Client;

namespace Alrerel.DBUtils
{
    public class DaoOracleTx : AbstractTx
    {
        OracleTransaction tx;

        public DaoOracleTx(OracleTransaction tx)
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

        public OracleTransaction Transaction
        {
            get { return tx; }
        }
    }
}
