/*
 * Returns a success flag, the pre-registration ID, latestDataFetchTime and an ApiResponseData
 * value for an image upload.
 */
namespace IXBENEX.MobHelper
{
    #region ImageUploadResponse

    public class ImageUploadResponse
    { 
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal ImageUploadResponse()
        {
        }
    }




    #endregion
}
