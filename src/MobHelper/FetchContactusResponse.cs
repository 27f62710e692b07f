/*
 * Returns contact details as the single string conatctus, with latestDataFetchTime and an
 * ApiResponseData value.
 */
namespace IXBENEX.MobHelper
{
    #region FetchContactusResponse 

    public class FetchContactusResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string conatctus { get; set; }

        protected internal FetchContactusResponse()
        {
        }
    }

    #endregion

}
