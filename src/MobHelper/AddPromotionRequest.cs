/*
 * Holds a promotion submission: the envelope fields plus customerId, mobile and description, all
 * strings, so any unset value is null.
 */
namespace IXBENEX.MobHelper
{
    public class AddPromotionRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerId { get; set; }
        public string deviceId { get; set; }
        public string mobile { get; set; }
        public string description { get; set; }
    }
}
