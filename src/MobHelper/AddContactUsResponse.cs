/*
 * Carries the contact-us reply: a flag, fetch time, CustName and Email, and an ApiResponseData.
 */
namespace IXBENEX.MobHelper
{
    public class AddContactUsResponse
    {

        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string CustName { get; set; }
        public string Email { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        protected internal AddContactUsResponse()
        {
        }

    }
}
