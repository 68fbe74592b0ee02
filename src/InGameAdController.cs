using System;
using Ads;

/// <summary>
/// Реклама за награду через рекламную сеть.
/// </summary>
public static class InGameAdController
{
    /// <summary>
    /// За что показывается реклама.
    /// </summary>
    public enum AD_SOURCES
    {
        ENERGY,
        DOUBLE_DAILY_BONUS
    }

    private static bool loaded;

    private static bool showing;

    /// <summary>
    /// Подключение к рекламной сети; до него реклама не показывается.
    /// </summary>
    public static void Load()
    {
        loaded = true;
    }

    /// <summary>
    /// Реклама сейчас на экране.
    /// </summary>
    public static bool IsADShowing()
    {
        return showing;
    }

    public static bool CanShowAD(AD_SOURCES source)
    {
        return loaded && !showing && AdNetwork.IsReady();
    }

    /// <summary>
    /// Показывает рекламу; callback(true), если её досмотрели.
    /// </summary>
    public static void ShowAd(Action<bool> callback, AD_SOURCES source)
    {
        if (!CanShowAD(source))
        {
            callback(false);
            return;
        }
        showing = true;
        AdNetwork.Show(watched =>
        {
            showing = false;
            callback(watched);
        });
    }
}
