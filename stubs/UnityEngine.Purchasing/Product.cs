// Stand-in for Unity IAP (UnityEngine.Purchasing.Product): a store product with its id and price.
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Товар магазина.
    /// </summary>
    public class Product
    {
        public ProductDefinition definition { get; }

        public ProductMetadata metadata { get; }

        public Product(string id, decimal price, string currency)
        {
            definition = new ProductDefinition(id);
            metadata = new ProductMetadata(price, currency);
        }
    }
}
