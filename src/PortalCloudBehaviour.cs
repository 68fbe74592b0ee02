/*
 * Shows one of three speech-cloud animators while something stays in this trigger, and plays the
 * reverse animation on each active one when it leaves. Show reads PortalController: a question
 * cloud before any part is dug, the not-full cloud while parts remain, and the full cloud once all
 * parts are collected and the level has no next location.
 */
using UnityEngine;

public class PortalCloudBehaviour : MonoBehaviour
{
    public Animator animFull;
    public Animator animQuestion;
    public Animator animNotFull;


    public void HideAndDisable()
    {
        Hide();
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        Show();
    }

    public virtual void OnTriggerExit2D(Collider2D other)
    {
        Hide();
    }

    public void Hide()
    {
        if (animFull.gameObject.activeInHierarchy)
        {
            animFull.Play("CloudAnimReverse");
        }
        if (animNotFull.gameObject.activeInHierarchy)
        {
            animNotFull.Play("CloudAnimReverse");
        }
        if (animQuestion.gameObject.activeInHierarchy)
        {
            animQuestion.Play("CloudAnimReverse");
        }
    }

    public void Show()
    {
        Animator anim = null;
        if (Singleton<PortalController>.Instance.PartWasDigged())
        {
            if (Singleton<PortalController>.Instance.AllPartsCollected())
            {
                if (LevelController.currentLevelData.nextLocation == null)
                {
                    anim = animFull;
                }
            }
            else
            {
                anim = animNotFull;
            }
        }
        else
        {
            anim = animQuestion;
        }
        // When every part is collected but a next location exists, no cloud is chosen and nothing
        // appears.
        if (anim == null)
        {
            return;
        }
        anim.gameObject.SetActive(true);
        anim.Play("CloudAnim");
        anim.transform.parent.gameObject.SetActive(true);
    }

    public void OnSetParts()
    {
        // The full cloud is left as it is, and the other clouds are reversed before Show picks the
        // one that fits the new part state.
        if (!animFull.gameObject.activeInHierarchy)
        {
            Hide();
        }
        Show();
    }
}
