// Stand-in for Mono.Data.Sqlite, the SQLite provider Unity ships: it hands every call on to
// Microsoft.Data.Sqlite, so the game's queries run against real SQLite files.
using System.IO;
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : Ms.SqliteConnection
    {
        /// <summary>
        /// The transaction begun on this connection and not yet finished. Mono's commands join it
        /// by themselves; Microsoft.Data.Sqlite wants it named on each command.
        /// </summary>
        internal SqliteTransaction pending;

        /// <summary>
        /// Pooling is turned off: Mono's provider lets go of the file on Close, and the game deletes
        /// and recreates database files between connections.
        /// </summary>
        public SqliteConnection(string connectionString)
            : base(new Ms.SqliteConnectionStringBuilder(connectionString) { Pooling = false }.ToString())
        {
        }

        /// <summary>
        /// Creates (or empties) the file; SQLite takes an empty file as an empty database.
        /// </summary>
        public static void CreateFile(string databaseFileName)
        {
            File.Create(databaseFileName).Dispose();
        }

        public new SqliteTransaction BeginTransaction()
        {
            pending = new SqliteTransaction(this, base.BeginTransaction());
            return pending;
        }
    }
}
