using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Предмет, появляющийся на уровне.
/// </summary>
public class LocationItemData : ICanBeInTemplate
{
    /// <summary>
    /// Спрайт.
    /// </summary>
    public Sprite icon;

    /// <summary>
    /// Сложность поиска.
    /// </summary>
    public int price;

    /// <summary>
    /// Коллекция, в которую входит предмет.
    /// </summary>
    public Collection collection;

    /// <summary>
    /// GUID.
    /// </summary>
    private GuidForObject guidForObject;

    /// <summary>
    /// The component is looked up once and cached. It stays null if no GuidForObject is attached,
    /// and ItemGUIDString then throws.
    /// </summary>
    public GuidForObject GuidForObject
    {
        get
        {
            if (guidForObject == null)
            {
                guidForObject = GetComponent<GuidForObject>();
            }
            return guidForObject;
        }
    }

    /// <summary>
    /// Квестовый предмет.
    /// </summary>
    public bool isTaskItem;

    public string ItemGUIDString
    {
        get { return GuidForObject.ItemGUIDString; }
    }

    public override void Spawn(float i, float j, List<KeyValuePairSer> spawnParam = null)
    {
        // The int casts truncate toward zero, so 3.7 becomes 3. The block is cast with 'as', so a
        // block that is not a FilledBlockController is passed as null.
        Singleton<ItemsController>.Instance.SpawnItem(MapController.getBC((int)i, (int)j) as FilledBlockController, ItemGUIDString);
    }
}
