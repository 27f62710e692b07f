/*
 * Sends two customer ids, referedcustomerID and customerID, with a mobile number and the envelope
 * fields, to confirm a promotion.
 */
namespace IXBENEX.MobHelper
{
    public class ConfirmPromotionRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string referedcustomerID { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
        public string mobile { get; set; }
    }
}
