/*
 * Requests the school list, sending customerID with the envelope fields.
 */
namespace IXBENEX.MobHelper
{
    public class FetchSchoolListRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
    }
}
