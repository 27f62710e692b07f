/*
 * Returns the pre-registration result as strings: customer ID, UID and FCM token. It also returns
 * a CustomerMail list, latestDataFetchTime and an ApiResponseData value.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region FetchPreRegistrationResponse 

    public class FetchPreRegistrationResponse
    { 
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string UID { get; set; }
        public string fcmToken { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }

        protected internal FetchPreRegistrationResponse()
        {
        }

    }




    #endregion
}
