/*
 * Stores an item's GUID on a map block; a null block is logged as an error and nothing is stored.
 */
using UnityEngine;

/// <summary>
/// Размещение предметов в блоках карты.
/// </summary>
public class ItemsController : Singleton<ItemsController>
{
    public ItemsController()
    {
        Instance = this;
    }

    public void SpawnItem(FilledBlockController block, string guid)
    {
        if (block == null)
        {
            Debug.LogError("No block for item " + guid);
            return;
        }
        block.itemGUID = guid;
    }
}
