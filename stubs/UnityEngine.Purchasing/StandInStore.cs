// Stand-in for the app store behind Unity IAP (UnityEngine.Purchasing): knows no prices and declines
// every purchase, unless a test sets a price (SetPrice) or lets purchases be paid (PayPurchases).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Магазин приложений: отвечает сразу.
    /// </summary>
    public static class StandInStore
    {
        /// <summary>
        /// Для тестов: покупки оплачиваются, пока true.
        /// </summary>
        public static bool PayPurchases;

        private static readonly Dictionary<string, Product> prices = new Dictionary<string, Product>();

        /// <summary>
        /// Для тестов: цена товара при следующей инициализации.
        /// </summary>
        public static void SetPrice(string id, decimal price, string currency)
        {
            prices[id] = new Product(id, price, currency);
        }

        /// <summary>
        /// Подключение к магазину: отдаёт товары с этими идентификаторами.
        /// </summary>
        public static void Initialize(Action<Product[]> onInitialized, IEnumerable<string> ids)
        {
            onInitialized(ids.Select(id => prices.TryGetValue(id, out Product p) ? p : new Product(id, 0m, "")).ToArray());
        }

        /// <summary>
        /// Покупка: onResult(id, оплачено).
        /// </summary>
        public static void InitiatePurchase(string id, Action<string, bool> onResult)
        {
            onResult(id, PayPurchases);
        }
    }
}
