/*
 * Describes a loyalty redemption. The envelope fields are strings, while the customer id, points,
 * redeem amount and merchant are numbers that default to 0 when unset, where the strings default
 * to null.
 */
namespace IXBENEX.MobHelper
{
    public class AddCustomerLoyaltyRedeemRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long CUSTID { get; set; }
        public long LPPOINTS { get; set; }
        public long LPREDEEMAMOUNT { get; set; }
        public int LPCUSTMERCHANT { get; set; }
    }
}
