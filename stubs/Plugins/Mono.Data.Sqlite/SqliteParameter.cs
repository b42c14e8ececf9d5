// Stand-in for Mono.Data.Sqlite's parameter: a Microsoft.Data.Sqlite parameter.
using Ms = Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
    public class SqliteParameter : Ms.SqliteParameter
    {
        public SqliteParameter(string parameterName, object value)
            : base(parameterName, value)
        {
        }
    }
}
