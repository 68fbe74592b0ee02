/// <summary>
/// Специальное предложение (акция) в магазине.
/// </summary>
public class ActionBehaviour : AbstractItem
{
    /// <summary>
    /// Кристаллы в акции.
    /// </summary>
    public int crystalsCount;

    /// <summary>
    /// Приветственная акция.
    /// </summary>
    public bool welcomeBonus;

    public SPECIAL_ACTION_TYPES type;

    /// <summary>
    /// Дни безлимитной энергии (UNLIM_ENERGY_CRYSTALS).
    /// </summary>
    public int energyDays;
}
