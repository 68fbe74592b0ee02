using UnityEngine;

/// <summary>
/// Базовое окно: открытие с учётом других окон, закрытие и принудительное закрытие при паузе.
/// </summary>
public class AbstractWindow<T> : Singleton<T> where T : MonoBehaviour
{
    /// <summary>
    /// Звук открытия.
    /// </summary>
    public AudioTypes openSound;

    public virtual void Show()
    {
        if (InterfaceController.instance.IsAnyWindowsOpened())
        {
            return;
        }
        Singleton<AutoEatController>.Instance.StopEat();
        SoundsController.instance.OnWindowOrPauseOpen(false);
        InterfaceController.instance.RegisterOpenedValue(gameObject, true);
        VegetableAutoSleepController.instance.RegisterAction(false);
        if (openSound != AudioTypes.NONE)
        {
            SoundsController.instance.PlaySoundUI(openSound);
        }
        ContinueShow();
    }

    protected virtual void ContinueShow()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Начало закрытия; наследники завершают его через OnHide.
    /// </summary>
    public virtual void Hide()
    {
    }

    public virtual void OnHide()
    {
        InterfaceController.instance.RegisterOpenedValue(gameObject, false);
        VegetableAutoSleepController.instance.RegisterAction(false);
        Singleton<MultipleTrigger>.Instance.TryOpenAfterWindow();
        gameObject.SetActive(false);
        UIEvents.OnWindowHide.Call(this);
    }

    /// <summary>
    /// Закрытие сразу, без анимации.
    /// </summary>
    protected virtual void OnForceClose()
    {
        InterfaceController.instance.RegisterOpenedValue(gameObject, false);
        gameObject.SetActive(false);
    }

    public virtual void OnApplicationPause(bool pause)
    {
        if (pause && gameObject.activeSelf)
        {
            OnForceClose();
        }
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    /// <summary>
    /// Окно лежит на канвасе всплывающих окон.
    /// </summary>
    public virtual bool IsPopupCanvasPopup()
    {
        return true;
    }
}
