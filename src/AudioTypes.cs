/// <summary>
/// Звуки, которые играет SoundsController.
/// </summary>
public enum AudioTypes
{
    NONE,
    CLICK,
    SWIPE,
    LACKS,
    STICKER_OPEN,
    STICKER_CLOSE,
    SLEEP_IN,
    SLEEP_OUT
}
