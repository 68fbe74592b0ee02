using ExEvent;

/// <summary>
/// События приложения при загрузке локации.
/// </summary>
public class ApplicationEvents
{
    /// <summary>
    /// Сцена локации загружена, данные локации известны.
    /// </summary>
    public class InitByLocation : GameEvent
    {
        public static void Call() { Send(new InitByLocation()); }
    }

    /// <summary>
    /// Объекты локации готовы: начинается генерация карты.
    /// </summary>
    public class OnLoad : GameEvent
    {
        public static void Call() { Send(new OnLoad()); }
    }

    /// <summary>
    /// Загрузка закончена.
    /// </summary>
    public class OnFinishLoad : GameEvent
    {
        public static void Call() { Send(new OnFinishLoad()); }
    }
}
