/*
 * Returns a flag, latestDataFetchTime and an ApiResponseData value for a profile edit; its
 * constructor is public.
 */
namespace IXBENEX.MobHelper
{
    #region EditProfileResponse 

    public class EditProfileResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

    }



    #endregion
}
