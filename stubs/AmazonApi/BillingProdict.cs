// Stand-in for the Amazon billing SDK (AmazonApi.BillingProdict): only used as a field type.
namespace AmazonApi
{
    /// <summary>An Amazon store product (field type only).</summary>
    public class BillingProdict
    {
    }
}
