/*
 * Returns feedback rows as FeedBackList items, with fetch time and ApiResponseData; the list stays
 * null unless set.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class FetchfeedbackListResponse
    {
        public List<FeedBackList> FeedBackList { get; set; }
       
        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchfeedbackListResponse()
        {
        }

    }
}
