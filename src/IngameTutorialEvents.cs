using ExEvent;

/// <summary>
/// События обучения.
/// </summary>
public class IngameTutorialEvents
{
    /// <summary>
    /// Экран дедушки закрыт.
    /// </summary>
    public class OnCloseGFScreen : GameEvent
    {
        public static void Call() { Send(new OnCloseGFScreen()); }
    }

    /// <summary>
    /// Обучение пройдено.
    /// </summary>
    public class FinishTutorial : GameEvent
    {
        public IngameTutorial.IngameTutorialTypes type;

        public static void Call(IngameTutorial.IngameTutorialTypes type) { Send(new FinishTutorial { type = type }); }
    }
}
