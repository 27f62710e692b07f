/*
 * Carries the promo code reply as a flag, fetch time and ApiResponseData.
 */
namespace IXBENEX.MobHelper
{
    public class FetchPromoCodeResponse
    {

        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchPromoCodeResponse()
        {
        }

    }
}
