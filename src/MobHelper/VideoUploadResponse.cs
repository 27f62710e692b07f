/*
 * Returns a success flag, the pre-registration ID, latestDataFetchTime and an ApiResponseData
 * value, the same fields as ImageUploadResponse.
 */
namespace IXBENEX.MobHelper
{
    #region VideoUploadResponse

    public class VideoUploadResponse
    { 
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal VideoUploadResponse()
        {
        }
    }




    #endregion
}
