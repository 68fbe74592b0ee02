/*
 * Shows an error message in a Spine-animated window with one button. ShowError activates the
 * window, reinitializes the skeleton if the window's x scale is 0, plays the In animations and
 * sets the button label. The button either quits the app or hides the window and checks the
 * license again. Any Spine event on the skeleton's state calls Disable, which moves the window
 * under the trash transform and deactivates it.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuErrorWindow : MonoBehaviour
{
    private void Start()
    {
        this.animation.state.Event += StateOnEvent;
        this.slotsToDisablePermament.ForEach(delegate (string s)
        {
            // Empties each listed slot's attachment so those parts never show.
            this.animation.skeleton.SetAttachment(s, null);
        });
        this.transform.localScale = Vector3.one;
    }

    private void StateOnEvent(TrackEntry trackEntry, Spine.Event @event)
    {
        this.Disable();
    }

    public void ShowError(string error, bool closeOnClick)
    {
        this.gameObject.SetActive(true);
        // At x scale 0 the skeleton is reinitialized, which resets its attachments, so the listed
        // slots are emptied again.
        if (this.transform.localScale.x == 0f)
        {
            this.animation.Initialize(true);
            this.slotsToDisablePermament.ForEach(delegate (string s)
            {
                this.animation.skeleton.SetAttachment(s, null);
            });
        }

        this.message.text = error;
        this.animation.state.SetAnimation(0, "In", false);
        this.okButtonAnimation.Play("In");
        this.okButtonAnimation.gameObject.SetActive(true);
        this.closeOnClick = closeOnClick;
        // With closeOnClick true the button reads OK and quits; with false it reads Try again and
        // retries the license check.
        this.buttonText.text = (closeOnClick ? "OK" : "Try again");
        // Any error from playing the sound, such as a missing SoundsController, is caught so the
        // message still shows.
        try
        {
            SoundsController.instance.PlaySoundUI(AudioTypes.LACKS);
        }

        catch (Exception)
        {
        }
    }

    public void Hide()
    {
        this.animation.state.SetAnimation(0, "Out", false);
        this.okButtonAnimation.Play("Out");
    }

    public void Disable()
    {
        this.transform.SetParent(InterfaceController.instance.trashUITransform);
        this.gameObject.SetActive(false);
        this.okButtonAnimation.gameObject.SetActive(false);
    }

    public void OnClickButton()
    {
        if (this.closeOnClick)
        {
            Application.Quit();
        }
        else
        {
            this.Hide();
            ALMLLogic.instance.CheckLicense();
        }
    }

    public List<string> slotsToDisablePermament;

    public List<string> slotsToDisable;

    public SkeletonAnimation animation;

    public Animation okButtonAnimation;

    public Text message;

    public Text buttonText;

    private bool closeOnClick;
}
