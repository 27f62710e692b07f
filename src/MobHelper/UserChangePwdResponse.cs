/*
 * Returns the password change reply: customerId, flag, fetch time, ApiResponseData and a
 * CustomerMail list of CustomerPwdMail entries.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class UserChangePwdResponse
    {
        public string customerId { get; set; }
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<CustomerPwdMail> CustomerMail { get; set; }

        protected internal UserChangePwdResponse()
        {
        }
       
    }
}
