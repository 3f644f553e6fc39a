// Stand-in for Oracle.ManagedDataAccess.Client (Oracle's managed client, not served for net48).
// Only the types that AlrerelDBUtils names; OracleUtils never opens a connection, so nothing here
// talks to a server.
namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnection
    {
    }

    public sealed class OracleTransaction
    {
        public void Commit()
        {
        }

        public void Rollback()
        {
        }
    }
}
