/*
 * Returns the data for correcting a rejected KYC record in three lists. RejectKycData rows hold
 * the customer's stored details, FieldDescription rows pair a field ID with its name, and
 * Rejectreason rows give a field ID, name and rejection message. Nothing in these types joins the
 * three lists.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region FetchRejectKycResponse 

    public class FetchRejectKycResponse
    { 
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        /// <summary>
        /// Each list is its own property and is null whenever it is not set.
        /// </summary>
        public List<RejectKycData> RejectKycData { get; set; }
        public List<FieldDescription> FieldDescription { get; set; }
        public List<Rejectreason> Rejectreason { get; set; }

        protected internal FetchRejectKycResponse()
        {
        }


    }


    /// <summary>
    /// Carries the same personal and additional fields as UpdateRejectKycRequest. In place of that
    /// request's Base64 fields it has URL strings for CustImageUp, FrontImage and BackImage.
    /// </summary>
    public class RejectKycData
    {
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
        public string CustImageUp { get; set; }
        public string FrontImage { get; set; }
        public string BackImage { get; set; }
        public string Video { get; set; }
        public string CustImageUpURL { get; set; }
        public string FrontImageURL { get; set; }
        public string BackImageURL { get; set; }
        #region Additional Params

        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string DualNationality { get; set; }
        public string PassportNo { get; set; }
        public string PassportExpiry { get; set; }
        public string OtherProfession { get; set; }
        #endregion
        public string DualPassportNumber { get; set; }
    }

    public class FieldDescription
    {
        public string OrginalFieldID { get; set; }
        public string OrginalFieldName { get; set; }
    }

    public class Rejectreason
    {
        public string FieldID { get; set; }
        public string FieldName { get; set; }
        public string RejectMsg { get; set; }
    }

    #endregion
}
