using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, each time with a new save folder.
/// </summary>
public static class GameRun
{
    /// <summary>
    /// The tests run as on an English machine, whatever the machine's culture.
    /// </summary>
    static GameRun() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");

    /// <summary>
    /// A new engine and save: the scenes and location assets registered, nothing loaded.
    /// </summary>
    public static void Reset()
    {
        Engine.Reset();
        SqliteConnection.ClearAllPools();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        LoadingScreen.CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION = true;
        Time.timeScale = 1;
        PausePanel.SpeedRaiseUp = true;
        Scenes.Register();
    }

    /// <summary>
    /// The logo scene, run until the controllers are on.
    /// </summary>
    public static void Logo()
    {
        Reset();
        SceneManager.LoadScene("Logo");
        RunUntil(() => SceneChanger.instance != null);
    }

    /// <summary>
    /// From the logo scene into the saved location (savedLocation: written first when given).
    /// </summary>
    public static void ToLocation(int? savedLocation = null)
    {
        Logo();
        if (savedLocation != null)
        {
            Singleton<DBController>.Instance.AddObject(new DBParametrData(5200, 0) { IntValue = savedLocation.Value }, false);
        }
        Singleton<LevelController>.Instance.LoadCurrentLevel();
        WaitLoaded();
    }

    /// <summary>
    /// Runs frames until the loading screen has gone.
    /// </summary>
    public static void WaitLoaded()
    {
        Engine.Frame();
        RunUntil(() => !LoadingScreen.instance.gameObject.activeSelf);
        Assert.False(LoadingScreen.IS_LOADING_NOW);
    }

    public static void RunUntil(Func<bool> done, int maxFrames = 2000)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(done());
    }

    /// <summary>
    /// The messages logged while act runs.
    /// </summary>
    public static List<string> Logs(Action act)
    {
        var logs = new List<string>();
        Application.LogCallback log = (m, s, t) => logs.Add(m);
        Application.logMessageReceived += log;
        try { act(); } finally { Application.logMessageReceived -= log; }
        return logs;
    }
}
