/*
 * Shows a sign-out button only while the Google Play Games user is signed in. It checks again on
 * enable and whenever the app pauses or resumes, and each check also runs on every linked button
 * in outButtons. OnClick signs out, plays the hide clip on this button and its linked buttons, and
 * reports a no-account action.
 */
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class LogoutButton : MonoBehaviour
{
    private void OnEnable()
    {
        this.Check();
    }

    private void OnDisable()
    {
        this.anim.Stop();
        // Stops the clip and resets the child's scale, undoing a hide clip that stopped partway.
        this.transform.GetChild(0).localScale = Vector3.one;
    }

    private void OnApplicationPause(bool pause)
    {
        this.Check();
    }

    private void Check()
    {
        // Casts the active social platform to PlayGamesPlatform; any other platform gives null
        // here.
        var authenticated = (Social.Active as PlayGamesPlatform).localUser.authenticated;
        this.button.SetActive(authenticated);
        if (this.element != null)
        {
            // The layout element is enabled only while the user is signed out.
            this.element.enabled = !authenticated;
        }

        this.outButtons.ForEach(delegate (LogoutButton logoutButton)
        {
            logoutButton.Check();
        });
    }

    public void OnClick()
    {
        (Social.Active as PlayGamesPlatform).SignOut();
        this.PlayHideAnim();
        if (this.outButtons != null)
        {
            this.outButtons.ForEach(delegate (LogoutButton logoutButton)
            {
                logoutButton.PlayHideAnim();
            });
        }

        GameCenterController.RegisterNoAccAction();
    }

    public void PlayHideAnim()
    {
        this.anim.clip = this.anim["FBLogouHideButtonAnim"].clip;
        this.anim.Play();
    }

    private void Update()
    {
        if (this.anim.isPlaying)
        {
            // Moves the hide clip on unscaled time so it still plays while the game is paused.
            this.anim["FBLogouHideButtonAnim"].time += Time.unscaledDeltaTime;
        }
    }

    public List<LogoutButton> outButtons = new List<LogoutButton>();
    public GameObject button;
    public Animation anim;
    public LayoutElement element;
}
