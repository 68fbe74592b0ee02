// Stand-in for the app store behind Unity IAP (UnityEngine.Purchasing): knows no prices and declines
// every purchase, unless a test sets a price (SetPrice) or lets purchases be paid (PayPurchases); paid purchases
// are kept in StandInStore.txt under Application.persistentDataPath and reported as owned at initialisation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Магазин приложений: отвечает сразу.
    /// </summary>
    public static class StandInStore
    {
        /// <summary>
        /// For tests: purchases are paid while true.
        /// </summary>
        public static bool PayPurchases;

        private static readonly Dictionary<string, Product> prices = new Dictionary<string, Product>();

        private static string OwnedFile => Path.Combine(Application.persistentDataPath, "StandInStore.txt");

        /// <summary>
        /// For tests: the product's price at the next initialization.
        /// </summary>
        public static void SetPrice(string id, decimal price, string currency)
        {
            prices[id] = new Product(id, price, currency);
        }

        /// <summary>
        /// Подключение к магазину: отдаёт товары с этими идентификаторами; оплаченные ранее — с hasReceipt.
        /// </summary>
        public static void Initialize(Action<Product[]> onInitialized, IEnumerable<string> ids)
        {
            string[] owned = File.Exists(OwnedFile) ? File.ReadAllLines(OwnedFile) : new string[0];
            onInitialized(ids.Select(id => new Product(id, prices.TryGetValue(id, out Product p) ? p.metadata.localizedPrice : 0m, p?.metadata.isoCurrencyCode, owned.Contains(id))).ToArray());
        }

        /// <summary>
        /// Покупка: onResult(id, оплачено); оплаченная запоминается.
        /// </summary>
        public static void InitiatePurchase(string id, Action<string, bool> onResult)
        {
            if (PayPurchases)
            {
                File.AppendAllLines(OwnedFile, new[] { id });
            }
            onResult(id, PayPurchases);
        }
    }
}
