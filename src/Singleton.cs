/// <summary>
/// Базовый класс одиночки; через EventBehaviour получает обработчики событий.
/// </summary>
public class Singleton<T> : ExEvent.EventBehaviour where T : UnityEngine.MonoBehaviour
{
    public static T Instance { get; set; }
}
