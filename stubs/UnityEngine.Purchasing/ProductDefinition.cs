// Stand-in for Unity IAP (UnityEngine.Purchasing.ProductDefinition): the product's store id.
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Описание товара: идентификатор в магазине.
    /// </summary>
    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }
}
