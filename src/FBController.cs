using Facebook.Unity;

/// <summary>
/// Публикации в Facebook.
/// </summary>
public static class FBController
{
    /// <summary>
    /// Делится игрой; callback получает ответ.
    /// </summary>
    public static void ShareResult(FacebookDelegate<IShareResult> callback)
    {
        FB.ShareLink(callback: callback);
    }
}
