/*
 * Runs a licence check through LicenseServer when the component starts, and shows errorWindow with
 * a fixed message if the answer is refused. Nothing happens on success.
 */
using Licensing;
using UnityEngine;

/// <summary>
/// Проверка лицензии: при отказе сервера показывает ошибку с кнопкой "Try again".
/// </summary>
public class ALMLLogic : MonoBehaviour
{
    public static ALMLLogic instance;

    public MainMenuErrorWindow errorWindow;

    private const string ERROR_TEXT = "The licence check failed. Please check your connection and try again.";

    public ALMLLogic()
    {
        // The static instance is set when the object is constructed, so the last one constructed
        // wins.
        instance = this;
    }

    private void Start()
    {
        CheckLicense();
    }

    public void CheckLicense()
    {
        LicenseServer.Check(OnAnswer);
    }

    private void OnAnswer(bool licensed)
    {
        if (!licensed)
        {
            errorWindow.ShowError(ERROR_TEXT, false);
        }
    }
}
