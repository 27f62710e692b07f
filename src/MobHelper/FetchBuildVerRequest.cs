/*
 * Sends buildVer, platformVer, mobileModel and mobileVer as strings, alongside the envelope
 * fields, for a build version check.
 */
namespace IXBENEX.MobHelper
{
    public class FetchBuildVerRequest
    {
        public string signature { get; set; }
        public string deviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string buildVer { get; set; }
        public string platformVer { get; set; }
        public string mobileModel { get; set; }
        public string mobileVer { get; set; }

    }
}
