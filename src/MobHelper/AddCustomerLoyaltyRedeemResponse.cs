/*
 * Carries the loyalty redemption reply: a flag, fetch time, a CustLtMail list and an
 * ApiResponseData.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class AddCustomerLoyaltyRedeemResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustLtMail> CustLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddCustomerLoyaltyRedeemResponse()
        {
        }
    }
}
