/*
 * Holds a rate request as plain string properties with no logic, so callers set and read each
 * value directly.
 */
namespace IXBENEX.MobHelper
{
    public class APIRaterequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string deviceUID { get; set; }
        public string companyCode { get; set; }
        public string remCode { get; set; }
        public string correspondent { get; set; }
        public string product { get; set; }
        public string beneSLNo { get; set; }
        /// <summary>
        /// Both amounts are strings, so any numeric parsing happens outside this class.
        /// </summary>
        public string LCAmount { get; set; }
        public string FCAmount { get; set; }
    }
}
