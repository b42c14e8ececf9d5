// Stand-in for Mono.Data.Sqlite's transaction: wraps a Microsoft.Data.Sqlite transaction and
// tells its connection when it is finished.
using System;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteTransaction : IDisposable
    {
        readonly SqliteConnection connection;
        internal readonly Ms.SqliteTransaction inner;

        internal SqliteTransaction(SqliteConnection connection, Ms.SqliteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
            Finish();
        }

        /// <summary>
        /// Rolls back what is not committed, as ADO.NET transactions do.
        /// </summary>
        public void Dispose()
        {
            inner.Dispose();
            Finish();
        }

        void Finish()
        {
            if (connection.pending == this)
            {
                connection.pending = null;
            }
        }
    }
}
