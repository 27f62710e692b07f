/*
 * Asks for a feedback list, naming the customer by customerID and sending the common envelope
 * fields.
 */
namespace IXBENEX.MobHelper
{
    public class FetchFeedbackListRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
    }
}
