using System.Collections.Generic;

/// <summary>
/// Инвентарь: товары магазина и ключи в сумке.
/// </summary>
public class InventoryItemsController : Singleton<InventoryItemsController>
{
    public AbstractItem crystalItem;

    public GoldItem GoldAsGood = new GoldItem();

    /// <summary>
    /// Товары за деньги.
    /// </summary>
    public List<AbstractItem> donatItems = new List<AbstractItem>();

    public KeysSticker keysSticker;

    /// <summary>
    /// Ключи в сумке.
    /// </summary>
    public List<KeyBehaviour> keys = new List<KeyBehaviour>();

    public InventoryItemsController()
    {
        Instance = this;
    }

    public List<AbstractItem> GetDonatItems()
    {
        return donatItems;
    }

    /// <summary>
    /// Кладёт ключ в сумку и показывает его на стикере ключей.
    /// </summary>
    public void AddKeyInBag(KeyBehaviour key)
    {
        keys.Add(key);
        keysSticker.AddKey(key);
    }
}
