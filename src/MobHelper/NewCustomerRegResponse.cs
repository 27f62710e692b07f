/*
 * Returns a customerPreRegID string with latestDataFetchTime and an ApiResponseData value; only
 * code in this assembly or a subclass can construct it.
 */
namespace IXBENEX.MobHelper
{
    #region NewCustomerNewResponse 

    public class NewCustomerRegResponse
    {

        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal NewCustomerRegResponse()
        {
        }

    }
    #endregion
}
