/*
 * Returns only latestDataFetchTime and an ApiResponseData value for a multi-document upload.
 */
namespace IXBENEX.MobHelper
{
    #region DocuploadsResponse

    public class DocuploadsResponse
    { 
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
    }




    #endregion
}
