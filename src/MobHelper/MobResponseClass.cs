/*
 * Plain data classes that carry requests into the mobile helper and responses back out. Request
 * types bundle signature, serviceName, dateStamp and a company code with the call's own fields,
 * the same values the helper passes to its signature checks. Every class named as a response has a
 * protected internal constructor, and most pair an ApiResponse status with a latestDataFetchTime
 * stamp and one or more lists or values. Nested item types such as Inquiry, CustomerMail or
 * TransactionOut only hold rows placed in those lists. Most values are strings, so numbers, flags
 * and dates travel as text and are left to the caller to parse.
 */
#region "Namespace"
using System;
using System.Collections.Generic;
using System.Web;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;

#endregion
namespace IXBENEX.MobHelper
{
    /// <summary>
    /// Row returned in AddCustomerResponse.CustomerMail with the customer's name, contacts and OTP
    /// alongside existCheck and Sources values as supplied by the data layer.
    /// </summary>
    public class CustomerFirstMail
    {
        public string custID { get; set; }
        public string existCheck { get; set; }
        public string Sources { get; set; }

        public string CustName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public string OTP { get; set; }
    }
    /// <summary>
    /// Row placed in FetchCustOTPResponse.CustomerMail; the Status text comes with the customer's
    /// contacts.
    /// </summary>
    public class CustomerRegMail
    {
        public string Status { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string subBy { get; set; }
        public string CustName { get; set; }
    }
    /// <summary>
    /// Row used by FetchRegResendOTPResponse, distinct from CustomerMail because it also carries
    /// Mobile.
    /// </summary>
    public class CustomerRegResendMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
    /// <summary>
    /// The protected internal constructor keeps creation inside this assembly or a subclass, so
    /// only server code builds the response and fills ApiResponse.
    /// </summary>
    public class FetchCustOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerRegMail> CustomerMail { get; set; }
        protected internal FetchCustOTPResponse() { }
    }
    /// <summary>
    /// Carries only the OTP and CustomerID beyond the signature fields used for verification.
    /// </summary>
    public class FetchVerfiyCustOTPRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
        public string CustomerID { get; set; }
    }
    /// <summary>
    /// LoginId is an int and Status an int?, so a null Status is distinct from 0; the remaining
    /// fields, including the last login time, are strings.
    /// </summary>
    public class Login
    {
        public int LoginId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string REM_EMAIL { get; set; }
        public int? Status { get; set; }
        public string LastLogInDateTime { get; set; }
    }
    /// <summary>
    /// Carries status only, with no latestDataFetchTime, unlike most responses here.
    /// </summary>
    public class AuthenticateUserResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        protected internal AuthenticateUserResponse() { }
    }

    /// <summary>
    /// Pairs the status with a single FetchCustomerDetail object rather than a list.
    /// </summary>
    public class AuthenticateAndFetchDataResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public FetchCustomerDetail fetchCustomer { get; set; }
        public string latestDataFetchTime { get; set; }
        protected internal AuthenticateAndFetchDataResponse() { }
    }
    /// <summary>
    /// Besides the customer id it returns UID and fcmToken, plus CustomerMail rows holding OTP,
    /// name and email.
    /// </summary>
    public class ActivateAccountResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string UID { get; set; }
        public string fcmToken { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
        protected internal ActivateAccountResponse() { }
    }
    /// <summary>
    /// Carries up to three images as base64 text (front, back, selfie), each with its own file-name
    /// field, plus a video file name that has no matching content field.
    /// </summary>
    public class RekycRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string IDNo { get; set; }
        public string MobNo { get; set; }
        public string IDExpiry { get; set; }
        public string DeviceId { get; set; }
        public string Remarks { get; set; }
        public string FCM { get; set; }
        public string base64FrontImage { get; set; }
        public string base64BackImage { get; set; }
        public string base64Selfee { get; set; }
        public string DocFrontImageName { get; set; }
        public string DocBackImageName { get; set; }
        public string selfieImageName { get; set; }
        public string VideoFileName { get; set; }
        public string IDMCode { get; set; }
        public string Name { get; set; }
    }
    /// <summary>
    /// SucessFlag is text as set by the caller, separate from the status in ApiResponse.
    /// </summary>
    public class RekycResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal RekycResponse() { }
    }
    /// <summary>
    /// Inquiry rows keep every value, including Date and SLNo, as a string.
    /// </summary>
    public class FetchInquiryResponse
    {
        public List<Inquiry> Inquiry { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal FetchInquiryResponse() { }
    }
    /// <summary>
    /// One row of an inquiry thread; MainRef groups rows and FileName is empty or set per row as
    /// supplied.
    /// </summary>
    public class Inquiry
    {
        public string CustomerID { get; set; }
        public string MainRef { get; set; }
        public string SLNo { get; set; }
        public string Action { get; set; }
        public string FileName { get; set; }
        public string Message { get; set; }
        public string Date { get; set; }
    }
    /// <summary>
    /// Note the lowercase companyCode and customerID here versus CompanyCode in other requests;
    /// serialized JSON uses these exact names.
    /// </summary>
    public class FetchInquiryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
    }
    /// <summary>
    /// Returns a flag together with the Inquiry list, so a client can refresh the thread from the
    /// same reply.
    /// </summary>
    public class AddInquiryResponse
    {
        public string flag { get; set; }
        public List<Inquiry> Inquiry { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal AddInquiryResponse() { }
    }
    /// <summary>
    /// Unlike FetchInquiryRequest it has no customer id; the message is tied to the thread by
    /// Mrefno.
    /// </summary>
    public class AddInquiryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public string Mrefno { get; set; }
        public string FileName { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Same shape as FetchOTPResponse and FetchResendOTPResponse, all using CustomerMail rows.
    /// </summary>
    public class ForgetPINResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
        protected internal ForgetPINResponse() { }
    }
    /// <summary>
    /// Only the customer id accompanies the status; no mail rows are returned.
    /// </summary>
    public class ActivateMPINResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        protected internal ActivateMPINResponse() { }
    }
    public class FetchResendOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
        protected internal FetchResendOTPResponse() { }
    }
    /// <summary>
    /// Uses CustomerRegResendMail rows, which add Mobile to the OTP, name and email.
    /// </summary>
    public class FetchRegResendOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerRegResendMail> CustomerMail { get; set; }
        protected internal FetchRegResendOTPResponse() { }
    }
    /// <summary>
    /// Identifies the transaction by txnId and uses CustomerTXNMail rows that add the beneficiary
    /// name.
    /// </summary>
    public class FetchResendOTPTXNResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string txnId { get; set; }
        public List<CustomerTXNMail> CustomerMail { get; set; }
        protected internal FetchResendOTPTXNResponse() { }
    }
    public class FetchOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
        protected internal FetchOTPResponse() { }
    }
    /// <summary>
    /// TxnDetail holds TransactionOut rows; TempResponseStatus is separate text from ApiResponse.
    /// </summary>
    public class AddTransactionResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<TransactionOut> TxnDetail { get; set; }
        public string TempResponseStatus { get; set; }
        protected internal AddTransactionResponse() { }
    }
    /// <summary>
    /// Row for transaction OTP messages: OTP, customer name, mobile, email and beneficiary name.
    /// </summary>
    public class CustomerTXNMail
    {
        public string OTP { get; set; }
        public string REM_FULLNAME { get; set; }
        public string Mobile { get; set; }
        public string CustEmail { get; set; }
        public string BeneName { get; set; }
    }
    public class CustomerPwdMail
    {
        public string Email { get; set; }
        public string FULLNAME { get; set; }
        public string Mobile { get; set; }
    }
    /// <summary>
    /// Note the property is spelled EMail, which is the exact JSON name when serialized.
    /// </summary>
    public class CustomerMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string EMail { get; set; }
    }
    public class CustomerMPINMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string CustEmail { get; set; }
    }
    /// <summary>
    /// AmtExceedStatus and AmtExceedStatusMsg travel together as text, alongside the transaction id
    /// and TxnStatus.
    /// </summary>
    public class TransactionOut
    {
        public string transactionId { get; set; }
        public string AmtExceedStatus { get; set; }
        public string AmtExceedStatusMsg { get; set; }
        public string TxnStatus { get; set; }
    }
    public class TransactionStatusUpdateResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string transactionId { get; set; }
        protected internal TransactionStatusUpdateResponse() { }
    }
    public class FetchBeneficiaryBankResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BENEBANK> beneBank { get; set; }
        protected internal FetchBeneficiaryBankResponse() { }
    }
    public class FetchBeneStateResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BeneBankState> beneState { get; set; }
        protected internal FetchBeneStateResponse() { }
    }
    public class FetchBeneDistrictResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BeneBankDistrict> beneDistrict { get; set; }
        protected internal FetchBeneDistrictResponse() { }
    }
    /// <summary>
    /// Large aggregate response: beneficiaries plus many lookup lists and page settings, so one
    /// call can fill a whole screen. List properties left unassigned stay null rather than empty.
    /// </summary>
    public class FetchBeneficiaryResponse
    {
        public List<FetchBeneficiaryDetail> beneData { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<DestCountry> DestinationCountry { get; set; }
        public List<BeneCurrency> Currency { get; set; }
        public List<DeliveryType> DeliveryType { get; set; }
        public List<POT> POT { get; set; }
        public List<IDType> IDType { get; set; }
        public List<SOI> SrcIncome { get; set; }
        public List<Product> product { get; set; }
        public List<LoyalityPoints> LoyalityPoints { get; set; }
        public List<BeneTrans> BeneTrans { get; set; }
        public List<RateandCharge> rateandcharge { get; set; }
        public List<MobMsg> MobMsgDetails { get; set; }
        public List<MobLPCard> LPCards { get; set; }
        public List<ACCTYPE> AccType { get; set; }
        public List<RELATION> beneRel { get; set; }
        /// <summary>
        /// Limit values and visibility flags below are strings, so the caller converts them before
        /// use.
        /// </summary>
        public string PkrLimit { get; set; }
        public string MerchantIdentity { get; set; }
        public string MerchantId { get; set; }
        public string BannerFirst { get; set; }
        public string BannerSecond { get; set; }
        public string BenNationality { get; set; }

        public List<LTImgSet> LTImgSet { get; set; }
        public string IsValidFcm { get; set; }
        public List<TransactionLimit> TransactionLimit { get; set; }
        public List<Announcement> Announcement { get; set; }
        public string NotificationCount { get; set; }
        public List<InquiryData> InquiryData { get; set; }
        public string IsIDExpiry { get; set; }
        public List<EditCustDetails> EditCustDetails { get; set; }
        public string IDPageVisibility { get; set; }
        public string InquiryPageVisibility { get; set; }
        public string MaxDocSize { get; set; }
        protected internal FetchBeneficiaryResponse() { }
    }

    /// <summary>
    /// Count and time are text pairs as supplied by the data layer.
    /// </summary>
    public class InquiryData
    {
        public string InquiryCount { get; set; }
        public string InquiryTime { get; set; }
    }

    /// <summary>
    /// Holds the editable-detail values PROF, SPONSOR, INCOME, ADDRESS and DUALNAT as strings.
    /// </summary>
    public class EditCustDetails
    {
        public string PROF { get; set; }
        public string SPONSOR { get; set; }
        public string INCOME { get; set; }
        public string ADDRESS { get; set; }
        public string DUALNAT { get; set; }
    }

    /// <summary>
    /// Groups student rows with school data, charges and one list per fee period (months, quarters,
    /// half-years, years).
    /// </summary>
    public class FetchSchoolFeeStudResponse
    {
        public List<SchoolApplFee> applFee { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<StudFeeGrid> studData { get; set; }
        public List<SchoolData> schData { get; set; }
        public List<SchoolCharge> schCharge { get; set; }
        public List<SchoolFeeMonths> schFeeMonth { get; set; }
        public List<SchoolFeeQutr> schFeeQutr { get; set; }
        public List<SchoolFeeHalfYrly> schFeeHalfyrly { get; set; }
        public List<SchoolFeeYrly> schFeeyrly { get; set; }
        protected internal FetchSchoolFeeStudResponse() { }
    }
    /// <summary>
    /// Bundles the lookup lists a registration screen needs; Purpose reuses POT and Relation reuses
    /// RELATION from the beneficiary response.
    /// </summary>
    public class FetchRegistrationResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<Nationality> Nationality { get; set; }
        public List<IDType> IDType { get; set; }
        public List<SOIList> SOI { get; set; }
        public List<ProfessionList> Profession { get; set; }
        public List<AnnualIncomeList> AnnualIncome { get; set; }
        public List<SponsorList> Sponsor { get; set; }
        public List<SubSponsorList> SubSponsor { get; set; }

        public List<CountryOfIssueList> CountryOfIssue { get; set; }
        public List<POT> Purpose { get; set; }
        public List<RELATION> Relation { get; set; }
        public List<Lang> Language { get; set; }
        protected internal FetchRegistrationResponse() { }
    }

    /// <summary>
    /// Unlike the other lookup pairs, this one also carries a Status text.
    /// </summary>
    public class SOIList
    {
        public string SOICode { get; set; }
        public string SOIName { get; set; }
        public string Status { get; set; }
    }

    public class ProfessionList
    {
        public string ProfCode { get; set; }
        public string ProfName { get; set; }
    }

    public class AnnualIncomeList
    {
        public string IncomeCode { get; set; }
        public string IncomeName { get; set; }
    }

    /// <summary>
    /// Note AnnouncemntValue is spelled this way, and that exact name appears in serialized JSON.
    /// </summary>
    public class Announcement
    {
        public string AnnouncementType { get; set; }
        public string AnnouncemntValue { get; set; }
    }

    public class SponsorList
    {
        public string SponsorCode { get; set; }
        public string SponsorName { get; set; }
    }
    public class SubSponsorList
    {
        public string SubSponsorCode { get; set; }
        public string SubSponsorName { get; set; }
    }
    public class CountryOfIssueList
    {
        public string CountryIssueCode { get; set; }
        public string CountryIssueName { get; set; }
    }
    /// <summary>
    /// Filled by AuthenticateSchoolFeeTXN; schoolFeeTxnNo holds the new number or, for a duplicate,
    /// the piece after the first '_'.
    /// </summary>
    public class FetchSchoolFeeTxnResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string schoolFeeTxnNo { get; set; }
        protected internal FetchSchoolFeeTxnResponse() { }
    }
    public class FetchMobBranchResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BranchLocator> MobBranch { get; set; }
        protected internal FetchMobBranchResponse() { }
    }
    public class FetchProductResponse
    {
        public List<Product> product { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal FetchProductResponse() { }
    }
    /// <summary>
    /// Returns editable-field settings grouped by section, plus bank/branch edit flags and account
    /// types.
    /// </summary>
    public class FetchParameterResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<BankBranchEdit> BankBranchEdit { get; set; }
        public List<PersonalDetails> PersonalDetails { get; set; }
        public List<IDDetails> IDDetails { get; set; }
        public List<PersonalAccountDetails> PersonalAccountDetails { get; set; }
        public List<ACCTYPE> AccType { get; set; }
        protected internal FetchParameterResponse() { }

    }
    /// <summary>
    /// ISBANKEDIT and ISBREDIT are flag strings keyed by Code.
    /// </summary>
    public class BankBranchEdit
    {
        public string Code { get; set; }
        public string ISBANKEDIT { get; set; }
        public string ISBREDIT { get; set; }
    }
    /// <summary>
    /// PersonalDetails, IDDetails and PersonalAccountDetails share the same five fields; separate
    /// types keep each section's rows in its own list.
    /// </summary>
    public class PersonalDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }
    }
    public class IDDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }
    }
    public class PersonalAccountDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }
    }
    public class AgentList
    {
        public string AgentCode { get; set; }
        public string AgentName { get; set; }
        public string AgentAddress { get; set; }
    }
    /// <summary>
    /// Filters by product, delivery type, country and currency; note the property is spelled
    /// ContryCode.
    /// </summary>
    public class FetchParameterRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string PdtCode { get; set; }
        public string DeviceID { get; set; }
        public string DeliveryType { get; set; }
        public string ContryCode { get; set; }
        public string CurrCode { get; set; }
        public string CustomerID { get; set; }
    }
    public class FetchBranchResponse
    {
        public List<Branch> branch { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal FetchBranchResponse() { }
    }
    /// <summary>
    /// Besides the new BenID and BenName it returns customer mobile, name, email and an OTP,
    /// everything a follow-up confirmation needs.
    /// </summary>
    public class AddBeneficiaryResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string CustMobile { get; set; }
        public string CustName { get; set; }
        public string OTP { get; set; }
        public string BenID { get; set; }
        public string BenName { get; set; }
        public string Email { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal AddBeneficiaryResponse() { }
    }
    public class DeleteBeneficiaryResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal DeleteBeneficiaryResponse() { }
    }
    /// <summary>
    /// CustomerMail rows are CustomerFirstMail, which carry existCheck and Sources alongside
    /// contact details and OTP.
    /// </summary>
    public class AddCustomerResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustomerFirstMail> CustomerMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal AddCustomerResponse() { }
    }

}
