// Stand-in for Mono.Data.Sqlite's exception: a Microsoft.Data.Sqlite exception with SQLite's
// generic error code.
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteException : Ms.SqliteException
    {
        const int SQLITE_ERROR = 1;

        public SqliteException(string message)
            : base(message, SQLITE_ERROR)
        {
        }
    }
}
