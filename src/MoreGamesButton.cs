/*
 * Shows the info button and hides the privacy button at start, and on click opens more games
 * through the pause panel.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour
{
    private void Start()
    {
        this.infoButton.SetActive(true);
        this.privacyButton.SetActive(false);
    }

    public void Click()
    {
        PausePanel.OpenMoreGames();
    }

    public GameObject infoButton;

    public GameObject privacyButton;
}
