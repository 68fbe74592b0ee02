// Stand-in for Unity IAP (UnityEngine.Purchasing.Product): a store product with its id, price and whether it is owned.
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Товар магазина.
    /// </summary>
    public class Product
    {
        public ProductDefinition definition { get; }

        public ProductMetadata metadata { get; }

        /// <summary>
        /// Товар уже куплен: магазин хранит его покупку.
        /// </summary>
        public bool hasReceipt { get; }

        public Product(string id, decimal price, string currency, bool hasReceipt = false)
        {
            definition = new ProductDefinition(id);
            metadata = new ProductMetadata(price, currency);
            this.hasReceipt = hasReceipt;
        }
    }
}
