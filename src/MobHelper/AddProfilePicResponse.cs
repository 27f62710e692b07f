/*
 * Returns a flag, latestDataFetchTime, an ApiResponseData value and the image name for a profile
 * picture upload; its constructor is public.
 */
namespace IXBENEX.MobHelper
{
    #region AddProfilePicResponse 

    public class AddProfilePicResponse
    { 
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        public string imgName { get; set; }
       
    }




    #endregion
}
