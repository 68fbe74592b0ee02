/*
 * Collects the store IDs of every purchasable item the game knows (donation items, the special
 * offers with the full-game offer, and scroll offers) and starts store initialization with them,
 * handing the result to BillingController.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Подключение к магазину приложений.
/// </summary>
public class Purchaser : Singleton<Purchaser>
{
    public Purchaser()
    {
        Instance = this;
    }

    /// <summary>
    /// Запрашивает у магазина товары игры и отдаёт их BillingController.
    /// </summary>
    public void InitializePurchasing()
    {
        List<AbstractItem> items = Singleton<InventoryItemsController>.Instance.GetDonatItems().ToList();
        SpecialActionsController actions = Singleton<SpecialActionsController>.Instance;
        if (actions != null)
        {
            items.AddRange(actions.actions);
            items.Add(actions.FullGameActionBehaviour);
        }
        // FindObjectsOfTypeAll also returns inactive objects, so scroll offers not currently shown
        // still add their IDs.
        items.AddRange(Resources.FindObjectsOfTypeAll<ActionScrollBehaviour>());
        // Null items and empty IDs are dropped; Distinct stops an ID shared by two items from
        // being requested twice.
        IEnumerable<string> ids = items.Where(item => item != null && !string.IsNullOrEmpty(item.storeID)).Select(item => item.storeID).Distinct();
        StandInStore.Initialize(BillingController.instance.OnInitialized, ids);
    }
}
