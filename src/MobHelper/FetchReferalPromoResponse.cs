/*
 * Returns referral rows as a ReferalFriendList list, with fetch time and ApiResponseData.
 * FeedBackList, the row type of FetchfeedbackListResponse, also lives here.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class FetchReferalPromoResponse
    {
        public List<ReferalFriendList> ReferalPromoCustList { get; set; }
        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchReferalPromoResponse()
        {
        }

    }
    public class FeedBackList
    {
        public string CustomerID { get; set; }
        public string FeedbackQuestion { get; set; }
        public string FeedbackStatus { get; set; }
        public string Status { get; set; }
        public string FeedbackResponse { get; set; }
    }
}
