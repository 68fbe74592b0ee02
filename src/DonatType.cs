/// <summary>
/// Режим окна покупок.
/// </summary>
public enum DonatType
{
    DONAT,
    ENERGY,
    ACTION,
    END_GAME,
    BONUS,
    SCROll_ACTION,
    WELCOME_ACTION,
    FULL_GAME,
    SHARING,
    FBINSTALLED
}
