using UnityEngine;

/// <summary>
/// Верхний объект сцены локации; живёт до следующей смены локации, где его уничтожает LoadingScreen.
/// </summary>
public class TopObjectRegistrator : Singleton<TopObjectRegistrator>
{
    public TopObjectRegistrator()
    {
        Instance = this;
    }

    public void RegisterAll()
    {
        DontDestroyOnLoad(gameObject);
    }
}
