/*
 * Returns Notification rows in Notice, with fetch time and ApiResponseData. Notice stays null
 * unless it is set.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class FetchNotificResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<Notification> Notice { get; set; }

        protected internal FetchNotificResponse()
        {
        }
       

    }

}
