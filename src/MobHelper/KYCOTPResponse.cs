/*
 * Returns the customer ID, cprno and mobile number as strings, with latestDataFetchTime and an
 * ApiResponseData value.
 */
namespace IXBENEX.MobHelper
{
    #region KYCOTPResponse 

    public class KYCOTPResponse
    {
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string cprno { get; set; }
        public string mobileno { get; set; }

        protected internal KYCOTPResponse()
        {
        }
         

    }
    #endregion
}
