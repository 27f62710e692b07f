/*
 * Holds the build version check reply. FetchBuildVerResponse wraps one BuildVer, whose URL,
 * Status, failure fields, Redirection and IP-check settings are all plain strings, next to the
 * fetch time and ApiResponseData.
 */
namespace IXBENEX.MobHelper
{
    public class BuildVer
    {
        public string URL { get; set; }
        public string Status { get; set; }
        public string FailStatus { get; set; }
        public string FailMessage { get; set; }
        public string Redirection { get; set; }
        public string Ipcheck { get; set; }
        public string IPCheckURL { get; set; }
        
    }

    public class FetchBuildVerResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public BuildVer BuildVer { get; set; }

        protected internal FetchBuildVerResponse()
        {
        }

    }

}
