// Stand-in for Mono.Data.Sqlite's data reader: reads through a Microsoft.Data.Sqlite reader.
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    /// <summary>
    /// Wraps a Microsoft.Data.Sqlite reader; unlike Mono's reader, this one is not IDisposable.
    /// </summary>
    public class SqliteDataReader
    {
        readonly Ms.SqliteDataReader inner;

        internal SqliteDataReader(Ms.SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public object GetValue(int ordinal)
        {
            return inner.GetValue(ordinal);
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
