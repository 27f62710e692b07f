/*
 * Covers correcting a rejected KYC record. FetchRejectKycRequest names the record by PreRegID.
 * UpdateRejectKycRequest sends back, for a PreRegID, the personal, ID, sponsor, income and address
 * fields with image names, video and three image strings. UpdateRejectKycResponse returns only
 * latestDataFetchTime and an ApiResponseData value. Every update field is a string.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchReject Request

    public class FetchRejectKycRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// serviceName
        /// </summary>
        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }
        /// <summary>
        /// PreRegID appears in both requests with the same name and type.
        /// </summary>
        public string PreRegID { get; set; }
    }
    #endregion

    #region UpdateRejectKyc Request

    public class UpdateRejectKycRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// serviceName
        /// </summary>
        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }
        public string PreRegID { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerMiddleName { get; set; }
        public string CustomerLastName { get; set; }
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
        public string Gender { get; set; }
        public string Sponsor { get; set; }
        public string SubSponsor { get; set; }
        /// <summary>
        /// The update carries two sets of image fields: CustImageUp, FrontImage, BackImage and
        /// Video, and separately Base64FrontImage, Base64BackImage and Base64Selfie.
        /// </summary>
        public string CustImageUp { get; set; }
        public string FrontImage { get; set; }
        public string BackImage { get; set; }
        public string Video { get; set; }
        public string Base64FrontImage { get; set; }
        public string Base64BackImage { get; set; }
        public string Base64Selfie { get; set; }
        public string IDMCode { get; set; }



        #region Additional Params

        /// <summary>
        /// These fields match the additional block of RejectKycData, so values read from a fetch
        /// reply can be copied field by field into this request.
        /// </summary>
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string DualNationality { get; set; }
        public string PassportNo { get; set; }
        public string PassportExpiry { get; set; }
        public string OtherProfession { get; set; }
        #endregion

        /// <summary>
        /// DualPassportNumber sits outside the region but is an ordinary property of the request
        /// like the rest.
        /// </summary>
        public string DualPassportNumber { get; set; }
    }
    #endregion

    #region UpdateRejectKyc Response

    public class UpdateRejectKycResponse
    { 
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call this protected internal constructor.
        /// </summary>
        protected internal UpdateRejectKycResponse()
        {
        }
    }




    #endregion
}
