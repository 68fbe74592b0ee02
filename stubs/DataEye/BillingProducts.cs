// Stand-in for the DataEye billing SDK (com.dataeye.apptutti.supersdk.BillingProducts): only used as a field type.
namespace com.dataeye.apptutti.supersdk
{
    /// <summary>A DataEye store product (field type only).</summary>
    public class BillingProducts
    {
    }
}
