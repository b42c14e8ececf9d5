using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class PluginTests
{
    static List<string> ReadKeys(string dbPath)
    {
        var keys = new List<string>();
        var reader = DbAccess.GetInstance(dbPath, "test").ExecuteQuery("SELECT gdskey, gdscontent FROM gdsdump ORDER BY gdskey");
        while (reader.Read())
        {
            keys.Add(reader.GetValue(0) + "=" + reader.GetValue(1));
        }
        reader.Close();
        DbAccess.GetInstance(dbPath, "test").CloseSqlConnection();
        return keys;
    }

    [Fact]
    public void DbAccessWritesRowsInOneTransactionAndRebuildsOnARecreatedFile()
    {
        string dir = Path.Combine(Path.GetTempPath(), "plugintests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string dbPath = Path.Combine(dir, "gds.db");
        var columns = new Dictionary<string, string> { { "gdskey", "text" }, { "gdscontent", "text" } };
        string[] cols = { "gdskey", "gdscontent" };
        try
        {
            Mono.Data.Sqlite.SqliteConnection.CreateFile(dbPath);
            Assert.Equal(1, DbAccess.GetInstance(dbPath, "test").CreateTable("gdsdump", columns));
            // Every write closes the connection, so each one fetches the instance again. The rows
            // go in through one transaction the command was never told of.
            Assert.Equal(1, DbAccess.GetInstance(dbPath, "test").InsertBulk("gdsdump", cols,
                new List<string[]> { new[] { "a", "1" }, new[] { "b", "2" } }));
            Assert.Equal(new[] { "a=1", "b=2" }, ReadKeys(dbPath));

            // The table exists, so a second CREATE fails and reports 0.
            Assert.Equal(0, DbAccess.GetInstance(dbPath, "test").CreateTable("gdsdump", columns));

            // As GDSMgr.DeployEmptyDB does: delete the file, create it empty, create the table.
            File.Delete(dbPath);
            Mono.Data.Sqlite.SqliteConnection.CreateFile(dbPath);
            Assert.Equal(1, DbAccess.GetInstance(dbPath, "test").CreateTable("gdsdump", columns));
            Assert.Empty(ReadKeys(dbPath));
        }
        finally
        {
            DbAccess.Clear();
            Directory.Delete(dir, true);
        }
    }
}
