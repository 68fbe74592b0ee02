/// <summary>
/// Типы специальных предложений.
/// </summary>
public enum SPECIAL_ACTION_TYPES
{
    CRYSTAL_WEAR,
    ENERGY,
    UNLIM_ENERGY_CRYSTALS,
    ONLY_CRYSTAL
}
