// Stand-in for Unity IAP (UnityEngine.Purchasing.ProductMetadata): the price the store reports.
using System.Globalization;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Цена товара; 0, "" и "" пока магазин её не знает.
    /// </summary>
    public class ProductMetadata
    {
        public decimal localizedPrice { get; }

        public string localizedPriceString { get; }

        public string isoCurrencyCode { get; }

        public ProductMetadata(decimal price, string currency)
        {
            localizedPrice = price;
            localizedPriceString = price == 0m ? "" : price.ToString(CultureInfo.InvariantCulture);
            isoCurrencyCode = currency ?? "";
        }
    }
}
