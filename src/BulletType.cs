/// <summary>
/// Тип снаряда.
/// </summary>
public enum BulletType
{
    POISON,
    FREEZE
}
