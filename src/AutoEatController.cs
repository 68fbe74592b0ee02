/// <summary>
/// Автоматическое поедание еды собакой; прерывается при открытии окон.
/// </summary>
public class AutoEatController : Singleton<AutoEatController>
{
    /// <summary>
    /// Собака сейчас ест.
    /// </summary>
    public bool isEating;

    public AutoEatController()
    {
        Instance = this;
    }

    public void StopEat()
    {
        isEating = false;
    }
}
