using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Свет уровня: затемнение сна, переход к окну коллекции и спрятанные предметы в поле зрения.
/// </summary>
public class LightController : Singleton<LightController>
{
    /// <summary>
    /// Затемнение на время сна; гаснет, когда собака проснулась.
    /// </summary>
    public GameObject sleepGO;

    /// <summary>
    /// Длина перехода к окну коллекции, в кадрах.
    /// </summary>
    public int transitionFrames = 5;

    /// <summary>
    /// Спрятанные предметы, которые сейчас видны.
    /// </summary>
    public List<ItemBehaviour> lookItems = new List<ItemBehaviour>();

    public LightController()
    {
        Instance = this;
    }

    public void EnableSleepGO()
    {
        sleepGO.SetActive(true);
    }

    private void Update()
    {
        if (sleepGO != null && sleepGO.activeSelf && !Singleton<SleepController>.Instance.IsSleeping)
        {
            sleepGO.SetActive(false);
        }
    }

    public void ShowCollectionWindow(Action done)
    {
        StartCoroutine(Transition(done));
    }

    public void HideCollectionWindow(Action done)
    {
        StartCoroutine(Transition(done));
    }

    private IEnumerator Transition(Action done)
    {
        for (int i = 0; i < transitionFrames; i++)
        {
            yield return null;
        }
        done();
    }

    public void StartLookOnItem(ItemBehaviour item)
    {
        if (!lookItems.Contains(item))
        {
            lookItems.Add(item);
        }
    }

    public void StopLookOnItem(ItemBehaviour item)
    {
        lookItems.Remove(item);
    }
}
