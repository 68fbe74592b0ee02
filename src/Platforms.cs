/// <summary>
/// Платформа (магазин приложений).
/// </summary>
public enum Platforms
{
    GOOGLE_PLAY,
    APP_STORE
}
