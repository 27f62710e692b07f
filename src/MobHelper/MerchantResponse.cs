/*
 * Carries a single MerchantIden string and nothing else.
 */
namespace IXBENEX.MobHelper
{
    public class MerchantResponse
    {
        public string MerchantIden { get; set; }
    }
}
