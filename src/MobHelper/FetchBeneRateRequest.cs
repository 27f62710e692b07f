/*
 * Requests rates for one customer's beneficiary. LCAmount and FCAmount are strings, so a value
 * such as "100.50" is sent unparsed.
 */
namespace IXBENEX.MobHelper
{
    public class FetchBeneRateRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string beneficiaryID { get; set; }
        public string DeviceId { get; set; }
        public string LCAmount { get; set; }
        public string FCAmount { get; set; }
    }
}
