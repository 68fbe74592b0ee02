/*
 * Keeps save data in a SQLite table with one row per (id, sub) pair. Each row holds an int, a bool
 * and a date stored as UTC ticks. The connection opens lazily through Connection, which also
 * creates the table. Every command joins the current transaction, if there is one. AutoSaveForce
 * runs the level, sleep and energy saves as one batch. StartAutoSave repeats that batch on a
 * timer, and OnDestroy commits anything pending before closing the connection.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Сохранения в SQLite (файл в Application.persistentDataPath): таблица параметров по (id, sub).
/// </summary>
public class DBController : Singleton<DBController>
{
    /// <summary>
    /// Версия сборки.
    /// </summary>
    public int gameVersion = 1;

    /// <summary>
    /// Период автосохранения, секунды реального времени.
    /// </summary>
    public float autoSaveSeconds = 5f;

    /// <summary>
    /// The row with id 100 and sub 0 holds the version recorded on first run.
    /// </summary>
    private const int VERSION_PARAM = 100;

    private SqliteConnection connection;
    private SqliteTransaction transaction;
    private Coroutine autoSave;

    public DBController()
    {
        Instance = this;
    }

    /// <summary>
    /// Every command goes through this property, so the connection opens even if a read happens
    /// before InitDB.
    /// </summary>
    private SqliteConnection Connection
    {
        get
        {
            if (connection == null)
            {
                Open();
            }
            return connection;
        }
    }

    private void Open()
    {
        connection = new SqliteConnection("Data Source=" + Path.Combine(Application.persistentDataPath, "save.db"));
        connection.Open();
        // IF NOT EXISTS keeps an existing save file intact. UNIQUE (id, sub) is what the ON
        // CONFLICT clause in AddObject relies on.
        Command("CREATE TABLE IF NOT EXISTS params (oid INTEGER PRIMARY KEY, id INTEGER NOT NULL, sub INTEGER NOT NULL, " +
                "int_value INTEGER NOT NULL, bool_value INTEGER NOT NULL, date_value INTEGER NOT NULL, UNIQUE (id, sub))").ExecuteNonQuery();
    }

    private SqliteCommand Command(string sql)
    {
        SqliteCommand command = Connection.CreateCommand();
        command.CommandText = sql;
        // Outside a transaction this is null. Inside one, Microsoft.Data.Sqlite requires the
        // command to carry the pending transaction, or execution fails.
        command.Transaction = transaction;
        return command;
    }

    public IEnumerator InitDB()
    {
        if (connection == null)
        {
            Open();
        }
        yield return null;
    }

    public DBParametrData GetParamData(int id, int sub)
    {
        SqliteCommand command = Command("SELECT oid, int_value, bool_value, date_value FROM params WHERE id = $id AND sub = $sub");
        command.Parameters.AddWithValue("$id", id);
        command.Parameters.AddWithValue("$sub", sub);
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            // A missing (id, sub) row gives null rather than a default object.
            if (!reader.Read())
            {
                return null;
            }
            return new DBParametrData(id, sub)
            {
                OID = reader.GetInt64(0),
                IntValue = reader.GetInt32(1),
                BoolValue = reader.GetBoolean(2),
                DateTimeValue = new DateTime(reader.GetInt64(3), DateTimeKind.Utc)
            };
        }
    }

    /// <summary>
    /// Вставляет или обновляет строку (id, sub) и выставляет OID. Второй параметр не используется.
    /// </summary>
    public void AddObject<T>(T obj, bool b) where T : DBParametrData
    {
        // An upsert: a new pair inserts a row, while an existing pair has its values overwritten.
        // RETURNING hands back the row's oid in both cases.
        SqliteCommand command = Command("INSERT INTO params (id, sub, int_value, bool_value, date_value) VALUES ($id, $sub, $int, $bool, $date) " +
                                        "ON CONFLICT (id, sub) DO UPDATE SET int_value = $int, bool_value = $bool, date_value = $date RETURNING oid");
        command.Parameters.AddWithValue("$id", obj.Id);
        command.Parameters.AddWithValue("$sub", obj.Sub);
        command.Parameters.AddWithValue("$int", obj.IntValue);
        command.Parameters.AddWithValue("$bool", obj.BoolValue);
        // Only the ticks are stored, not the DateTimeKind, so GetParamData always reads the value
        // back as UTC.
        command.Parameters.AddWithValue("$date", obj.DateTimeValue.Ticks);
        obj.OID = (long)command.ExecuteScalar();
    }

    /// <summary>
    /// Nested calls do nothing while a transaction is open, so only one is ever active.
    /// </summary>
    public void StartTransaction()
    {
        if (transaction == null)
        {
            transaction = Connection.BeginTransaction();
        }
    }

    public void FinishTransaction()
    {
        if (transaction != null)
        {
            // Clearing the field after commit means the next StartTransaction opens a fresh
            // transaction.
            transaction.Commit();
            transaction = null;
        }
    }

    /// <summary>
    /// Сохраняет состояние игры одной транзакцией.
    /// </summary>
    public IEnumerator AutoSaveForce()
    {
        // If the caller already opened a transaction, this save joins it and leaves the commit to
        // the caller.
        bool own = transaction == null;
        StartTransaction();
        // Each save runs only if its singleton exists; scenes without one of these controllers
        // simply skip that save.
        if (Singleton<LevelController>.Instance != null)
        {
            Singleton<LevelController>.Instance.Save();
        }
        if (Singleton<SleepController>.Instance != null)
        {
            Singleton<SleepController>.Instance.Save();
        }
        if (Singleton<EnergyController>.Instance != null)
        {
            Singleton<EnergyController>.Instance.Save();
        }
        if (own)
        {
            FinishTransaction();
        }
        yield return null;
    }

    public void StartAutoSave()
    {
        // Stopping the old loop first keeps exactly one autosave loop running.
        if (autoSave != null)
        {
            StopCoroutine(autoSave);
        }
        autoSave = StartCoroutine(AutoSave());
    }

    private IEnumerator AutoSave()
    {
        while (true)
        {
            // Unscaled time keeps saves coming even when timeScale is 0. With the default 5, a
            // save happens about every five real seconds.
            for (float t = 0; t < autoSaveSeconds; t += Time.unscaledDeltaTime)
            {
                yield return null;
            }
            yield return AutoSaveForce();
        }
    }

    /// <summary>
    /// Версия, сохранённая при первом запуске, иначе версия сборки.
    /// </summary>
    public int GetGameVersion()
    {
        DBParametrData data = GetParamData(VERSION_PARAM, 0);
        // A stored version wins over the build's. For example, stored 1 and gameVersion 2 gives 1.
        return data != null ? data.IntValue : gameVersion;
    }

    /// <summary>
    /// Запоминает версию сборки, если она ещё не сохранена.
    /// </summary>
    public void SaveCurrentVersion()
    {
        // Only the first call writes; later builds never overwrite the stored version.
        if (GetParamData(VERSION_PARAM, 0) == null)
        {
            AddObject(new DBParametrData(VERSION_PARAM, 0) { IntValue = gameVersion }, false);
        }
    }

    private void OnDestroy()
    {
        // Pending changes are committed before the connection is disposed.
        FinishTransaction();
        if (connection != null)
        {
            connection.Dispose();
            connection = null;
        }
    }
}
