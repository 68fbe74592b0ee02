using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ключ на стикере ключей.
/// </summary>
public class KeyStickerElement : MonoBehaviour
{
    /// <summary>
    /// GUID ключа.
    /// </summary>
    public string key;

    public LayoutElement LayoutElement;

    /// <summary>
    /// Анимации появления ("Show") и скрытия ("Hide").
    /// </summary>
    public Animation animator;

    /// <summary>
    /// Стикер; если не задан, ищется среди родителей.
    /// </summary>
    public KeysSticker sticker;

    /// <summary>
    /// Номер последнего вызова Play: более поздний вызов отменяет ожидающий.
    /// </summary>
    private int playCount;

    public void Init(KeyBehaviour keyBehaviour)
    {
        key = keyBehaviour.ItemGUIDString;
        for (Transform t = transform.parent; sticker == null && t != null; t = t.parent)
        {
            sticker = t.GetComponent<KeysSticker>();
        }
    }

    /// <summary>
    /// Через delay проигрывает появление или скрытие. Скрытый элемент, уже убранный из списка
    /// стикера, уничтожается и сообщает об этом стикеру.
    /// </summary>
    public void Play(bool show, float delay)
    {
        StartCoroutine(PlayEnumerator(show, delay));
    }

    private IEnumerator PlayEnumerator(bool show, float delay)
    {
        int id = ++playCount;
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        if (id != playCount)
        {
            yield break;
        }
        animator.enabled = true;
        animator.Play(show ? "Show" : "Hide");
        while (animator.isPlaying)
        {
            yield return null;
        }
        if (id != playCount)
        {
            yield break;
        }
        if (show)
        {
            transform.GetChild(0).localScale = Vector3.one;
        }
        else if (!sticker.elements.Contains(this))
        {
            Destroy(gameObject);
            sticker.OnDestroyElement();
        }
    }

    /// <summary>
    /// Через delay плавно сужает ширину элемента до нуля или расширяет до полной.
    /// </summary>
    public void PlayChangeWidth(bool shrink, float delay = 0)
    {
        StartCoroutine(ChangeWidthEnumerator(shrink, delay));
    }

    private IEnumerator ChangeWidthEnumerator(bool shrink, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        float from = shrink ? sticker.elementWidth : 0;
        float to = shrink ? 0 : sticker.elementWidth;
        float time = sticker.elementWidth * sticker.timeForOneWithPixel;
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            LayoutElement.minWidth = LayoutElement.preferredWidth = Mathf.Lerp(from, to, t / time);
            yield return null;
        }
        LayoutElement.minWidth = LayoutElement.preferredWidth = to;
    }
}
