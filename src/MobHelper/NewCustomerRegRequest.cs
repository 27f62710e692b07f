/*
 * Registers a new customer in one request. Besides the signature, service, time stamp, company and
 * device fields, it carries the submitter, names, birth date and country, nationality, contacts,
 * ID type, number, expiry and issue place, and profession, sponsor and income. Further fields hold
 * gender, address, passport, online and mobile user values, FCM token and a registration code.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region NewCustomerRequest
    public class NewCustomerRegRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }

        public string DeviceId { get; set; }

        #region D1

        public string SubmittedBy { get; set; }

        public string CustomerFirstName { get; set; }

        public string CustomerMiddleName { get; set; }
        public string CustomerLastName { get; set; }
        /// <summary>
        /// DOB, IDExpDate and PassportExpiry are strings, so no date format is enforced here.
        /// </summary>
        public string DOB { get; set; }
        public string CountryBirth { get; set; }
        public string Nationality { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerIDType { get; set; }
        public string CustomerIDNo { get; set; }
        public string IDExpDate { get; set; }
        public string IDPlaceOfIssue { get; set; }
        public string IDCountryOfIssue { get; set; }
        public string Profession { get; set; }
        public string SponsorCategory { get; set; }
        public string SourceOfIncome { get; set; }
        public string AnnualIncome { get; set; }

        #endregion

        #region Additional Params

        public string Gender { get; set; }
        public string Sponsor { get; set; }
        public string SubSponsor { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string DualNationality { get; set; }
        public string OnlineUser { get; set; }
        public string MobileUser { get; set; }
        public string PassportNo { get; set; }
        public string PassportExpiry { get; set; }
        public string FCMToken { get; set; }
        public string OtherProfession { get; set; }
        /// <summary>
        /// RegCode is the only numeric field, a long that reads as 0 when unset; every other field
        /// is a string and reads as null.
        /// </summary>
        public long RegCode { get; set; }
        public string Professiontext { get; set; }
        public string DualPassportNumber { get; set; }
        

        #endregion
    }
    #endregion

}
