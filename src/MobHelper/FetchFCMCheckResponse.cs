/*
 * Returns only latestDataFetchTime and an ApiResponseData value, with no result field of its own.
 */
namespace IXBENEX.MobHelper
{
    #region FetchFCMCheckResponse 

    public class FetchFCMCheckResponse
    { 
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; } 

        protected internal FetchFCMCheckResponse()
        {
        }
    }



    #endregion
}
