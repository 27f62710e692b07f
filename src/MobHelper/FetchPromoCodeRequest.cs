/*
 * Requests a promo code, sending both customerID and customerUniqueID with the envelope fields.
 */
namespace IXBENEX.MobHelper
{
    public class FetchPromoCodeRequest
    {
        
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string customerUniqueID { get; set; }
        public string DeviceId { get; set; }
    }
}
