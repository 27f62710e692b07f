/*
 * Carries the feedback reply as a flag, a fetch time and an ApiResponseData.
 */
namespace IXBENEX.MobHelper
{
    public class AddFeedbackResponse
    {


        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal AddFeedbackResponse()
        {
        }

    }
}
