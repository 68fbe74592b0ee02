using System;
using UnityEngine;

/// <summary>
/// Предмет магазина или инвентаря.
/// </summary>
public class AbstractItem : MonoBehaviour
{
    /// <summary>
    /// Идентификатор в магазине приложений.
    /// </summary>
    public string storeID;

    /// <summary>
    /// GUID из компонента GuidForObject; Guid.Empty, если его нет.
    /// </summary>
    public virtual Guid ItemGUID
    {
        get
        {
            GuidForObject guid = GetComponent<GuidForObject>();
            return guid != null ? guid.ItemGUID : Guid.Empty;
        }
    }

    /// <summary>
    /// Иконка: спрайт объекта, если есть.
    /// </summary>
    public virtual Sprite GetIcon()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        return spriteRenderer != null ? spriteRenderer.sprite : null;
    }

    /// <summary>
    /// Получение предмета из розыгрыша.
    /// </summary>
    public virtual void OnGetByRoll(int count, bool sound, Vector2? notNeedParam)
    {
    }

    /// <summary>
    /// Завершение покупки.
    /// </summary>
    public virtual void FinishBuy(bool withEvent)
    {
    }
}
