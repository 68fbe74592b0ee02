using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Товар в окне покупок.
/// </summary>
public class DonatWindowElement : MonoBehaviour
{
    public AbstractItem item;

    public Text price;

    public void Init(AbstractItem item)
    {
        this.item = item;
    }

    /// <summary>
    /// Показывает цену из магазина; «-», пока она неизвестна.
    /// </summary>
    public void SetBillingInfo(Product product)
    {
        price.text = product.metadata.localizedPrice == 0m ? "-"
            : product.metadata.localizedPriceString + " " + product.metadata.isoCurrencyCode;
    }
}
