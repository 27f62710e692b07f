/*
 * Returns a success flag, RemCode, latestDataFetchTime and an ApiResponseData value for a KYC
 * approval.
 */
namespace IXBENEX.MobHelper
{
    #region KycApproveResponse

    public class KycApproveResponse
    { 
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string RemCode { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal KycApproveResponse()
        {
        }
    }




    #endregion
}
