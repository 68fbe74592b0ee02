/// <summary>
/// Смерть собаки; флаг смерти хранится в параметре DEATH_PARAM.
/// </summary>
public class DeathContoller : Singleton<DeathContoller>
{
    public const int DEATH_PARAM = 1300;

    public DeathContoller()
    {
        Instance = this;
    }

    public bool IsAlive
    {
        get { return !IsDeathStatic(); }
    }

    /// <summary>
    /// Returns false (alive) while the database controller singleton is unset or the parameter row
    /// is missing; only a stored BoolValue of true means dead.
    /// </summary>
    public static bool IsDeathStatic()
    {
        if (Singleton<DBController>.Instance == null)
        {
            return false;
        }
        DBParametrData data = Singleton<DBController>.Instance.GetParamData(DEATH_PARAM, 0);
        return data != null && data.BoolValue;
    }
}
