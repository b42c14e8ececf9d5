/*
 * Wraps a SQLite connection with helpers that build and run SQL to create and alter tables,
 * insert, replace, update and delete rows, and run raw queries. Instances come only from
 * GetInstance, which keeps one per type key in a shared static table and makes a new one when the
 * cached one's connection has been closed. ExecuteNonQuery and InsertBulk close the connection
 * when they finish, and every write helper goes through one of them, so a caller must call
 * GetInstance again before the next operation. Table names, column names and conditions are joined
 * into the SQL text, while values are bound as @column parameters.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 对DB的抽象，增删查改，创建表等
/// </summary>
public class DbAccess
{
    // 打开数据库
    public void OpenDB(string dbPath)
    {
        // Any exception while opening is caught here, so dbConnection holds the unopened
        // connection, or stays null if creating it threw.
        try
        {
            string connStr = "Data Source=" + dbPath.ToString();
            dbConnection = new SqliteConnection(connStr);
            dbConnection.Open();
            dbConnection.DefaultTimeout = 1;
        }
        catch (System.Exception)
        {
        }
    }

    // 单例模式
    public static Dictionary<string, DbAccess> _instanceTable = new Dictionary<string, DbAccess>();
    /// <summary>
    /// The key is type alone. While a cached instance still has a connection, dbPath is ignored; an
    /// instance whose connection was closed is replaced by one freshly opened on dbPath.
    /// </summary>
    public static DbAccess GetInstance(string dbPath, string type)
    {
        if (!_instanceTable.ContainsKey(type) || _instanceTable[type] == null || _instanceTable[type].dbConnection == null)
            _instanceTable[type] = new DbAccess(dbPath);

        return _instanceTable[type];
    }

    public static void Clear()
    {

        if (_instanceTable != null && _instanceTable.Count > 0)
        {
            foreach (var type in _instanceTable.Keys)
            {
                if (_instanceTable.ContainsKey(type) && _instanceTable[type] != null)
                {
                    _instanceTable[type].CloseSqlConnection();
                }
            }
            // The table is replaced after the loop rather than changed inside it, because changing
            // a Dictionary while enumerating its keys would throw.
            _instanceTable = new Dictionary<string, DbAccess>();
        }
    }

    public static void Clear(string connType)
    {
        // The entry stays in the table, but its connection is now null, so the next GetInstance
        // for this key builds a new instance.
        if (_instanceTable.ContainsKey(connType) && _instanceTable[connType] != null)
        {
            _instanceTable[connType].CloseSqlConnection();
        }
    }

    // 关闭连接
    public void CloseSqlConnection()
    {
        if (queryCommand != null)
            queryCommand.Dispose();
        queryCommand = null;
        if (dbConnection != null)
            dbConnection.Close();
        dbConnection = null;
    }

    // 开始transaction
    public SqliteTransaction BeginTransaction()
    {
        return dbConnection.BeginTransaction();
    }

    // 查询语句执行
    public SqliteDataReader ExecuteQuery(string sqlQuery)
    {
        // The connection is not closed here, so the returned reader stays readable; a later
        // CloseSqlConnection disposes this command.
        queryCommand = new SqliteCommand(dbConnection);
        queryCommand.CommandText = sqlQuery;
        return queryCommand.ExecuteReader();
    }

    // 无返回值的执行
    public int ExecuteNonQuery(string sqlQuery, SqliteParameter[] parameters)
    {
        queryCommand = new SqliteCommand(dbConnection);
        // Returns 1 on success and 0 if the command threw. The connection is closed either way, so
        // this instance must be replaced through GetInstance before another call.
        int ret = 1;
        try
        {
            queryCommand.CommandText = sqlQuery;
            if (parameters != null)
                queryCommand.Parameters.AddRange(parameters);
            queryCommand.ExecuteNonQuery();
        }
        catch (Exception)
        {
            ret = 0;
        }
        finally
        {
            CloseSqlConnection();
        }
        return ret;
    }

    // 替换指定内容
    public int ReplaceSpecific(string tableName, string[] cols, string[] values)
    {
        if (cols.Length != values.Length)
        {
            throw new SqliteException("columns.Length != values.Length");
        }
        var colVarNames = new string[cols.Length];
        var colVars = new string[cols.Length];
        var parameters = new SqliteParameter[cols.Length];
        for (int i = 0; i < cols.Length; i++)
        {
            // Example: cols {"id","name"} gives parameters @id and @name and the SQL REPLACE INTO
            // t(id, name) VALUES (@id, @name).
            colVars[i] = '@' + cols[i];
            colVarNames[i] = cols[i] + '=' + colVars[i];
            parameters[i] = new SqliteParameter(colVars[i], values[i]);
        }
        string colNames = String.Join(", ", cols);
        string colVarNameList = String.Join(", ", colVars);
        string sqlQuery = "REPLACE INTO " + tableName + "(" + colNames + ") VALUES (" + colVarNameList + ")";
        return ExecuteNonQuery(sqlQuery, parameters);
    }

    // 更新指定内容
    public int UpdateIntoSpecific(string tableName, string[] cols, string[] values, string condition = "")
    {
        if (cols.Length != values.Length)
        {
            throw new SqliteException("columns.Length != values.Length");
        }
        var colVarNames = new string[cols.Length];
        var colVars = new string[cols.Length];
        var parameters = new SqliteParameter[cols.Length];
        for (int i = 0; i < cols.Length; i++)
        {
            colVars[i] = '@' + cols[i];
            colVarNames[i] = cols[i] + '=' + colVars[i];
            parameters[i] = new SqliteParameter(colVars[i], values[i]);
        }
        string sqlQuery = "UPDATE " + tableName + " SET " + String.Join(", ", colVarNames);
        // With the default empty condition no WHERE clause is added, and every row of the table is
        // updated.
        if (condition != string.Empty)
        {
            sqlQuery = sqlQuery + " WHERE " + condition;
        }
        return ExecuteNonQuery(sqlQuery, parameters);
    }

    // 插入指定内容
    public int InsertIntoSpecific(string tableName, string[] cols, string[] values)
    {
        if (cols.Length != values.Length)
        {
            throw new SqliteException("columns.Length != values.Length");
        }
        string colNames = String.Join(", ", cols);
        var colVars = new string[cols.Length];
        var parameters = new SqliteParameter[cols.Length];
        for (int i = 0; i < cols.Length; i++)
        {
            colVars[i] = '@' + cols[i];
            parameters[i] = new SqliteParameter(colVars[i], values[i]);
        }
        string colVarNames = String.Join(", ", colVars);
        // With INSERT OR REPLACE, a row that clashes with a unique key overwrites the old row
        // instead of failing.
        string sqlQuery = "INSERT OR REPLACE INTO " + tableName + "(" + colNames + ") VALUES (" + colVarNames + ")";
        return ExecuteNonQuery(sqlQuery, parameters);
    }

    // 添加Col
    public int AddColumnToTable(string tableName, string colName, string colType)
    {
        StringBuilder sqlQuerySB = new StringBuilder();
        sqlQuerySB.Append("ALTER TABLE ").Append(tableName).Append(" ADD COLUMN ").Append(colName).Append(" ").Append(colType);

        string sqlQuery = sqlQuerySB.ToString();
        return ExecuteNonQuery(sqlQuery, null);
    }

    // 批量插入
    public int InsertBulk(string tableName, string[] cols, List<string[]> values)
    {
        int ret = 1;

        int rowCount = values.Count;
        int colCount = cols.Length;

        // An empty list returns 1 without touching the connection, which then stays open.
        if (rowCount <= 0)
            return ret;

        string[] colVars = new string[colCount];
        for (int i = 0; i < colCount; i++)
        {
            colVars[i] = '@' + cols[i];
        }

        string colNames = string.Join(", ", cols);
        string colVarNames = string.Join(", ", colVars);
        string sqlQuery = "INSERT INTO " + tableName + "(" + colNames + ") VALUES (" + colVarNames + ")";
        SqliteCommand cmd = new SqliteCommand(dbConnection);

        SqliteParameter[] parameters = new SqliteParameter[colCount];

        // All rows run in one transaction. Each values[i] must hold at least cols.Length entries.
        using (SqliteTransaction tran = dbConnection.BeginTransaction())
        {
            try
            {
                for (int i = 0; i < rowCount; i++)
                {
                    for (int j = 0; j < colCount; j++)
                    {
                        parameters[j] = new SqliteParameter(colVars[j], values[i][j]);
                    }

                    cmd.CommandText = sqlQuery;
                    cmd.Parameters.AddRange(parameters);
                    cmd.ExecuteNonQuery();
                    // Clearing after each row stops the next row's AddRange from adding a second
                    // set of parameters under the same names.
                    cmd.Parameters.Clear();
                }

            }
            catch (Exception)
            {
                // A failure stops at that row. Rows already run are still committed in finally,
                // the connection is closed, and 0 is returned.
                ret = 0;
            }
            finally
            {
                tran.Commit();
            }
        }

        CloseSqlConnection();
        return ret;
    }

    // 删除content
    public int DeleteSpecific(string tableName, string condition)
    {
        string sqlQuery = "DELETE FROM " + tableName + " WHERE " + condition;
        return ExecuteNonQuery(sqlQuery, null);
    }

    public int DeleteAll(string tableName)
    {
        string sqlQuery = "DELETE FROM " + tableName;
        return ExecuteNonQuery(sqlQuery, null);
    }

    // 创建表
    public int CreateTable(string tableName, Dictionary<string, string> tableCols)
    {
        List<string> cols = new List<string>();

        foreach (KeyValuePair<string, string> entry in tableCols)
        {
            cols.Add(entry.Key.ToString() + " " + entry.Value.ToString());
        }

        // Each entry becomes "name type"; for example {id: INTEGER, name: TEXT} gives CREATE TABLE
        // t (id INTEGER, name TEXT).
        string sqlQuery = "CREATE TABLE " + tableName + " (" + string.Join(", ", cols.ToArray()) + ")";


        return ExecuteNonQuery(sqlQuery, null);
    }

    /// <summary>
    /// Private, so instances come only from GetInstance; the connection is opened at once.
    /// </summary>
    private DbAccess(string dbPath)
    {
        OpenDB(dbPath);
    }

    private SqliteConnection dbConnection;
    private SqliteCommand queryCommand;
}
