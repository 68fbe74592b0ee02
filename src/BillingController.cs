using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Покупки за деньги: товары магазина и их оплата.
/// </summary>
public class BillingController : MonoBehaviour
{
    public static BillingController instance;

    /// <summary>
    /// Вызывается при смене PurchaseNow.
    /// </summary>
    public static event Action<bool> OnChangePurchaisenowProperty;

    private static bool purchaseNow;

    /// <summary>
    /// Идёт покупка: ответ магазина ещё не пришёл.
    /// </summary>
    public static bool PurchaseNow
    {
        get { return purchaseNow; }
        private set
        {
            if (purchaseNow == value)
            {
                return;
            }
            purchaseNow = value;
            if (OnChangePurchaisenowProperty != null)
            {
                OnChangePurchaisenowProperty(value);
            }
        }
    }

    private Product[] products;

    public BillingController()
    {
        instance = this;
    }

    /// <summary>
    /// Товары, полученные от магазина; уже купленные восстанавливаются через DonatPopup.FinishRestore.
    /// </summary>
    public void OnInitialized(Product[] products)
    {
        this.products = products;
        DonatPopup.Instance.FinishRestore(products.Where(product => product.hasReceipt).Select(product => product.definition.id).ToList());
    }

    public void FillDonatSettings(DonatPopup popup)
    {
        popup.FillBillingProducts(products);
    }

    /// <summary>
    /// Начинает покупку; при оплате выдаёт товар через DonatPopup.FinishBuy.
    /// </summary>
    public void BuyItem(string storeID)
    {
        if (PurchaseNow)
        {
            return;
        }
        PurchaseNow = true;
        StandInStore.InitiatePurchase(storeID, OnPurchaseResult);
    }

    private void OnPurchaseResult(string storeID, bool paid)
    {
        PurchaseNow = false;
        if (paid)
        {
            DonatPopup.FinishBuy(storeID, true);
        }
    }
}
