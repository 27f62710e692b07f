/*
 * Returns a single string in conatctus, with latestDataFetchTime and an ApiResponseData value.
 */
namespace IXBENEX.MobHelper
{
    #region FetchFeedbackResponse

    public class FetchFeedbackResponse
    { 
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string conatctus { get; set; }

        protected internal FetchFeedbackResponse()
        {
        }
    }




    #endregion
}
