/*
 * Carries the promotion reply as a flag, fetch time and ApiResponseData.
 */
namespace IXBENEX.MobHelper
{
    public class AddPromotionResponse
    {

        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal AddPromotionResponse()
        {
        }

    }
}
