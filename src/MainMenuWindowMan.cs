/// <summary>
/// Контроллер человека в главном окне.
/// </summary>
public class MainMenuWindowMan : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Окно.
    /// </summary>
    public MainMenuWindow window;

    /// <summary>
    /// Запуск броска из окна.
    /// </summary>
    public void Throw()
    {
        // Only forwards to the window, so window must be assigned.
        window.Throw();
    }

    /// <summary>
    /// Отпуск содержимого.
    /// </summary>
    public void Drop()
    {
        window.DropItem();
    }
}
