/*
 * Returns the customer ID, names, birth date, ID number, gender, Nationality and NationalityValue,
 * with a CustomerMail list, latestDataFetchTime and an ApiResponseData value.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region PreRegistrationOTPResponse 

    public class PreRegistrationOTPResponse
    {
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerMiddleName { get; set; }
        public string CustomerLastName { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// NationalityValue and Nationality are separate strings, and nothing here ties one to the
        /// other.
        /// </summary>
        public string NationalityValue { get; set; }
        public string IDNO { get; set; }
        public string Gender { get; set; }
        public string Nationality { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }

        protected internal PreRegistrationOTPResponse()
        {
        }

    }




    #endregion
}
