/*
 * Sends a Phone and a type string with the envelope fields; FetchTermCondResponse carries a Type
 * and a Description in reply.
 */
namespace IXBENEX.MobHelper
{
    public class FetchTermCondRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string type { get; set; }
    }
}
