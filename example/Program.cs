/*
 * Drives one scripted run of the game by stepping frames through Engine until a condition holds.
 * It loads the logo scene, prints the licence window's message and button text, presses the button
 * once, and prints them again. It then reads saved parameter (5200, 0) and loads the current
 * location and the next two through LevelController. After each load, Load prints the loading
 * progress and the resulting location. Finally it requests location 999 and prints only the type
 * of exception thrown.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part for one run of the game: loads the logo scene, runs the frames, and prints
/// what the game shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        // If no SceneChanger appears, RunUntil gives up after 2000 frames and the lines below can
        // meet null instances.
        RunUntil(() => SceneChanger.instance != null);
        Console.WriteLine("Logo movie played: " + Handheld.lastMovie);

        var error = ALMLLogic.instance.errorWindow;
        RunUntil(() => error.gameObject.activeSelf);
        Console.WriteLine("Licence: " + error.message.text + " [" + error.buttonText.text + "]");
        error.OnClickButton();
        // Sixty frames let the button's effect reach the texts before they are read again.
        Engine.Frames(60);
        Console.WriteLine("Try again pressed, licence: " + error.message.text + " [" + error.buttonText.text + "]");

        // What follows runs behind the licence check, which refuses.
        Console.WriteLine("Saved location: " + (Singleton<DBController>.Instance.GetParamData(5200, 0)?.IntValue.ToString() ?? "none"));
        Singleton<LevelController>.Instance.LoadCurrentLevel();
        Load();
        Singleton<LevelController>.Instance.GoToNextLocation();
        Load();
        Singleton<LevelController>.Instance.GoToNextLocation();
        Load();
        try
        {
            Singleton<LevelController>.Instance.GoToLocation(999);
        }
        catch (Exception e)
        {
            Console.WriteLine("GoToLocation(999): " + e.GetType().Name);
        }
    }

    /// <summary>
    /// Runs frames while the loading screen is up, printing its advice and each new percent.
    /// </summary>
    private static void Load()
    {
        var screen = LoadingScreen.instance;
        string shown = null;
        // One frame first, so the advice text is set before it is printed.
        Engine.Frame();
        Console.WriteLine("Loading. Advice: " + screen.progressText.text);
        RunUntil(() =>
        {
            // The text is printed only when it changes, so a value held over several frames prints
            // once.
            if (screen.loaderProgressText.text != shown)
            {
                shown = screen.loaderProgressText.text;
                Console.Write(shown + " ");
            }
            return !screen.gameObject.activeSelf;
        });
        var location = LevelController.currentLevelData;
        Console.WriteLine();
        // FindObjectsOfTypeAll also returns inactive objects, and each one must carry a Camera.
        Console.WriteLine("Location " + location.SaveID + " (" + location.SceneName + "), main level " + LevelController.currentMainLevel
            + ", background " + string.Join(",", Array.ConvertAll(Resources.FindObjectsOfTypeAll<LocationBGColorChanger>(), c => c.GetComponent<Camera>().backgroundColor.ToString())) + ", walls " + Singleton<AdminWallController>.Instance.transform.childCount);
    }

    private static void RunUntil(Func<bool> done)
    {
        // The condition is checked before each frame, so a condition that is already true costs no
        // frame; there is no error when the cap is reached.
        for (int i = 0; i < 2000 && !done(); i++)
        {
            Engine.Frame();
        }
    }
}
