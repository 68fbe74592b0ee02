using UnityEngine;

/// <summary>
/// Отложенное окно: сработавший триггер показывается, когда закрыты окна и собака не спит.
/// </summary>
public class MultipleTrigger : Singleton<MultipleTrigger>
{
    public GameObject window;

    /// <summary>
    /// Окно сейчас показано.
    /// </summary>
    public bool isShowed;

    /// <summary>
    /// Триггер сработал, окно ждёт показа.
    /// </summary>
    public bool triggered;

    public MultipleTrigger()
    {
        Instance = this;
    }

    public void TryOpenAfterWindow()
    {
        if (triggered && !isShowed && !InterfaceController.instance.IsAnyWindowsOpened() 
            && (Singleton<SleepController>.Instance == null || !Singleton<SleepController>.Instance.IsSleeping))
        {
            Show();
        }
    }

    /// <summary>
    /// Прячет окно (триггер остаётся); sound — со звуком закрытия.
    /// </summary>
    public void HideSound(bool sound)
    {
        isShowed = false;
        window.SetActive(false);
        if (sound)
        {
            SoundsController.instance.PlaySoundSecondary(AudioTypes.STICKER_CLOSE);
        }
    }

    public void Show()
    {
        isShowed = true;
        window.SetActive(true);
    }
}
