using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// A small string-to-string store kept per player and realm in its own SQLite file under the
/// persistent data folder. Every pair is also held in memory (menory_mirror), loaded once when
/// the store is opened; Add writes through to the file.
/// </summary>
public class SimpleKeyValueDBWrapper
{
    private const string TABLE_NAME = "kv";
    private static readonly string[] COLUMNS = { "kv_key", "kv_value" };

    public Dictionary<string, string> menory_mirror = new Dictionary<string, string>();

    private string mDBPath;
    private string mConnType;

    private SimpleKeyValueDBWrapper(string dbPath, string connType)
    {
        mDBPath = dbPath;
        mConnType = connType;
    }

    /// <summary>
    /// The store of one kind (DBType names) for one player in one realm, for example
    /// message_&lt;playerId&gt;_&lt;realmId&gt;.sqdb.
    /// </summary>
    public static SimpleKeyValueDBWrapper CreateSpecific(string name, string playerId, string realmId)
    {
        string connType = name + "_" + playerId + "_" + realmId;
        string path = Path.Combine(Application.persistentDataPath, connType + ".sqdb");
        SimpleKeyValueDBWrapper wrapper = new SimpleKeyValueDBWrapper(path, connType);
        wrapper.Load();
        return wrapper;
    }

    private DbAccess DB
    {
        get { return DbAccess.GetInstance(mDBPath, mConnType); }
    }

    private void Load()
    {
        if (!File.Exists(mDBPath))
        {
            SqliteConnection.CreateFile(mDBPath);
            Dictionary<string, string> format = new Dictionary<string, string>();
            format.Add(COLUMNS[0], "text primary key");
            format.Add(COLUMNS[1], "text");
            DB.CreateTable(TABLE_NAME, format);
        }
        SqliteDataReader reader = DB.ExecuteQuery("SELECT kv_key, kv_value FROM kv");
        while (reader.Read())
        {
            menory_mirror[Convert.ToString(reader.GetValue(0))] = Convert.ToString(reader.GetValue(1));
        }
        reader.Close();
        DB.CloseSqlConnection();
    }

    public bool Contains(string key)
    {
        return menory_mirror.ContainsKey(key);
    }

    public bool TryGet(string key, out string value)
    {
        return menory_mirror.TryGetValue(key, out value);
    }

    /// <summary>
    /// Stores the pair, replacing any value the key had.
    /// </summary>
    public void Add(string key, string value)
    {
        menory_mirror[key] = value;
        DB.InsertIntoSpecific(TABLE_NAME, COLUMNS, new[] { key, value });
    }
}
