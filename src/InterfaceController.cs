/*
 * Tracks which windows are open and fades the top panel toward a target alpha. IsAnyWindowsOpened
 * drops destroyed windows before counting. TopPanelShow and TopPanelHide set the target alpha, and
 * Update moves toward it in unscaled time, deactivating the panel at zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Интерфейс уровня: открытые окна, верхняя панель и общие окна наград.
/// </summary>
public class InterfaceController : MonoBehaviour
{
    public static InterfaceController instance;

    /// <summary>
    /// Верхняя панель; прячется и появляется плавно за topPanelFadeTime секунд.
    /// </summary>
    public CanvasGroup topPanel;

    public float topPanelFadeTime = 0.25f;

    public UniversalAlertWindow UniversalAlertWindow;

    public Canvas popupCanvas;

    /// <summary>
    /// Сюда убираются ненужные элементы интерфейса.
    /// </summary>
    public Transform trashUITransform;

    public CanvasGroup uiArrowsParentAlphaGroup;

    public HelpDevAwardAlert helpDevAwardAlert;

    public AwardScreen awardScreen;

    private readonly HashSet<GameObject> openedWindows = new HashSet<GameObject>();

    private float topPanelAlpha = 1f;

    public InterfaceController()
    {
        instance = this;
    }

    public void RegisterOpenedValue(GameObject window, bool opened)
    {
        if (opened)
        {
            openedWindows.Add(window);
        }
        else
        {
            openedWindows.Remove(window);
        }
    }

    public bool IsAnyWindowsOpened()
    {
        // Destroyed windows compare equal to null in Unity, so they are purged here and not
        // counted as open.
        openedWindows.RemoveWhere(window => window == null);
        return openedWindows.Count > 0;
    }

    public void TopPanelHide(bool immediately)
    {
        SetTopPanel(0f, immediately);
    }

    public void TopPanelShow(bool immediately)
    {
        // The panel is activated here because Update only ever deactivates it, at alpha 0.
        topPanel.gameObject.SetActive(true);
        SetTopPanel(1f, immediately);
    }

    private void SetTopPanel(float alpha, bool immediately)
    {
        topPanelAlpha = alpha;
        if (immediately)
        {
            topPanel.alpha = alpha;
        }
    }

    private void Update()
    {
        // Step size is frame time divided by fade time: with 0.25 and a 0.05 s frame, alpha moves
        // 0.2 per frame, so a full fade takes five frames.
        topPanel.alpha = Mathf.MoveTowards(topPanel.alpha, topPanelAlpha, Time.unscaledDeltaTime / topPanelFadeTime);
        if (topPanel.alpha == 0f && topPanel.gameObject.activeSelf)
        {
            topPanel.gameObject.SetActive(false);
        }
    }
}
