/*
 * Plays the splash movie full screen after two frames and an end of frame. It then activates the
 * controllers, enables the main menu window and deactivates its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class D
{
}

/// <summary>
/// Контроллер видео с логотипом.
/// </summary>
public class LogoVideoController : MonoBehaviour
{
    public SplashController splash;

    public MainMenuWindow mainMenuController;

    public GameObject controllers;


    private void Start()
    {
        StartCoroutine(PlayStreamingVideo());
        useGUILayout = false;
    }

    /// <summary>
    /// Проигрывание видео с логотипом и включение главного меню.
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayStreamingVideo()
    {
        yield return null;
        yield return null;
        yield return new WaitForEndOfFrame();
        // CancelOnInput lets a touch end the movie early, and AspectFit keeps its proportions.
        yield return Handheld.PlayFullScreenMovie("Splash_NorvaRio_S.mp4", Color.white, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
        yield return new WaitForEndOfFrame();
        controllers.SetActive(true);
        gameObject.SetActive(false);
        mainMenuController.enabled = true;
    }

    /// <summary>
    /// Stops the movie coroutine if this object is destroyed first.
    /// </summary>
    private void OnDestroy()
    {
        StopAllCoroutines();
    }
}
