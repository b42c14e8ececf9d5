// Stand-in for Mono.Data.Sqlite's command: a Microsoft.Data.Sqlite command that joins the
// transaction pending on its connection, as Mono's does, and hands out Mono's reader type.
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteCommand : Ms.SqliteCommand
    {
        public SqliteCommand(SqliteConnection connection)
        {
            Connection = connection;
        }

        public override int ExecuteNonQuery()
        {
            JoinPendingTransaction();
            return base.ExecuteNonQuery();
        }

        public new SqliteDataReader ExecuteReader()
        {
            JoinPendingTransaction();
            return new SqliteDataReader(base.ExecuteReader());
        }

        void JoinPendingTransaction()
        {
            SqliteConnection connection = Connection as SqliteConnection;
            Transaction = connection != null && connection.pending != null ? connection.pending.inner : null;
        }
    }
}
