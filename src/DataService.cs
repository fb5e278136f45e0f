using SQLite;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads the game's database from StreamingAssets, read-only. Values always go in as parameters.
/// </summary>
public class DataService
{
    private SQLiteConnection _connection;

    public DataService(string DatabaseName)
    {
        var dbPath = Path.Combine(Application.streamingAssetsPath, DatabaseName);
        _connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadOnly);
    }

    /// <summary>
    /// The rounds of one level, in stored order.
    /// </summary>
    public IEnumerable<enemyCreater> GetEnemyCreaterByIdGameLevel(string idGameLevel)
    {
        return _connection.Query<enemyCreater>("SELECT * FROM enemyCreater WHERE idGameLevel = ? ORDER BY rowid", idGameLevel);
    }

    public Unit GetUnitById(string id)
    {
        return _connection.Table<Unit>().Where(x => x.Id == id).FirstOrDefault();
    }

    public Skill GetSkillById(string id)
    {
        return _connection.Table<Skill>().Where(x => x.Id == id).FirstOrDefault();
    }
}
