/*
 * Holds the data shapes a mobile client uses to manage customers, beneficiaries and transfers:
 * request bodies for registration, activation, PIN and OTP steps, beneficiary add/delete/fetch,
 * transactions and lookups, plus the records and reference lists sent back. None of the types
 * contains logic. Each one is a set of auto-properties, so string fields stay null and numeric
 * fields stay zero until a caller or deserializer fills them. Every class whose name ends in
 * Request carries a signature (or signatureReceived), a serviceName and a dateStamp next to its
 * payload. FetchUBLBranchNameResponse is the only type built from other types here: it wraps a
 * list of UBLBranchList rows and an ApiResponseData status. Shared fields are spelled differently
 * from class to class (CompanyCode, companyCode, cmpyCode; DeviceId, DeviceID, deviceUID), so
 * mapping code has to use each class's own spelling.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region FetchCustomerDetail

    /// <summary>
    /// Customer profile record. REM_CODE and REM_CCODE are int, so when a source leaves them out
    /// they read 0, and that can't be told apart from a real zero. Every other member is a string,
    /// including LastLogInDateTime and IsFirstLog, so nothing here parses dates or booleans and
    /// callers compare raw text.
    /// </summary>
    public class FetchCustomerDetail
    {
        public string REM_GENDER { get; set; }

        public string REM_EMAIL { get; set; }
        public string REM_EMPLYR { get; set; }
        public string REM_FULLNAME { get; set; }
        public int REM_CODE { get; set; }
        public int REM_CCODE { get; set; }
        public string IMG_FILEPATH { get; set; }
        public string REM_LMOBILE { get; set; }
        public string Password { get; set; }
        public string STATUS { get; set; }
        public string DeviceId { get; set; }
        public string LastLogInDateTime { get; set; }
        public string IDTYPENAME { get; set; }
        public string IDNO { get; set; }
        public string IsFirstLog { get; set; }
        /// <summary>
        /// Spelled the same way, in lower case, as the fcmcode member of SignatureDataMPIN, so the
        /// value can be copied straight from the login payload.
        /// </summary>
        public string fcmcode { get; set; }
    }
    #endregion end of FetchCustomerDetail

    #region add,delete,fetch bene classes
    /// <summary>
    /// One beneficiary row with upper-case, column-style names, all strings, including status-like
    /// members such as BEN_STATUS, STAT and BeneApprove, so any check on them is a text comparison.
    /// Several concepts come as a pair of members, such as DESTINATIONCOUNTRY and DESTCOUCODE,
    /// DELIVERYTYPE and DELIVERYTYPEID, ROUTETYPE and ROUTETYPENAME, ACCTYPE and ACCTYPENME,
    /// BeneCustRel and BeneCustRelCode. Code that edits one member of a pair should keep the other
    /// in step.
    /// </summary>
    public class FetchBeneficiaryDetail
    {
        public string REMITTERID { get; set; }
        /// <summary>
        /// A string, like BeneSlNo on DeleteBeneficiaryRequest, so a value read here can be passed
        /// to a delete request without conversion.
        /// </summary>
        public string BENESERIALNO { get; set; }
        public string DESTINATIONCOUNTRY { get; set; }
        public string DESTCOUCODE { get; set; }
        public string PRODUCT { get; set; }
        public string CURRENCY { get; set; }
        public string CURRENCYNAME { get; set; }
        public string DELIVERYTYPE { get; set; }
        public string DELIVERYTYPEID { get; set; }
        public string TITLE { get; set; }
        public string FIRSTNAME { get; set; }
        public string LASTNAME { get; set; }
        public string FAMILYBENNAME { get; set; }
        public string POTNAME { get; set; }
        public string POTCODE { get; set; }
        public string IDTYPE { get; set; }
        public string IDNUM { get; set; }
        public string MOBILENUMBER { get; set; }
        public string ADDRES { get; set; }
        public string POSTBOX { get; set; }
        public string ACCNO { get; set; }
        public string BENEFICIARYBANK { get; set; }
        public string BENEFICIARYBRANCH { get; set; }
        public string BANKCODE { get; set; }
        public string BRANCHCODE { get; set; }
        public string SWIFTCODE { get; set; }
        public string COMPANYCODE { get; set; }
        public string BEN_STATE { get; set; }
        public string BEN_STATUS { get; set; }
        public string MADEBY { get; set; }
        public string MODION { get; set; }
        public string BRPHONE { get; set; }
        public string BANKSWIFTCODE { get; set; }
        public string BRADDRESS { get; set; }
        public string BANKID { get; set; }
        public string BRANCHID { get; set; }
        public string EMAIL { get; set; }
        public string CITY { get; set; }
        public string STAT { get; set; }
        public string ROUTETYPE { get; set; }
        public string ROUTETYPENAME { get; set; }
        public string ROUTECODE { get; set; }
        public string BANKNAME { get; set; }
        public string ADDRSTATE { get; set; }
        public string ACCTYPE { get; set; }
        public string ACCTYPENME { get; set; }
        public string BeneCustRel { get; set; }
        public string BeneCustRelCode { get; set; }
        public string BeneCustReason { get; set; }
        public string BeneApprove { get; set; }
        /// <summary>
        /// Spelled the same way as the KESMPESAVisibilty member of BENEBANK. Renaming either one
        /// changes the name that a name-based mapper or serializer matches.
        /// </summary>
        public string KESMPESAVisibilty { get; set; }
        public string BENENATIONALITY { get; set; }
        public string BRANCHNAME { get; set; }
        public string TransferMode { get; set; }
        public string EzeRemitBRanch { get; set; }
        /// <summary>
        /// Named BenDob here but BeneDOB on AddBeneficiaryRequest, so copying between the two types
        /// needs an explicit assignment.
        /// </summary>
        public string BenDob { get; set; }
    }

    /// <summary>
    /// Request body for creating a beneficiary. Its Bene-prefixed names do not line up with
    /// FetchBeneficiaryDetail's upper-case names, so filling it from an existing beneficiary means
    /// assigning each field one by one.
    /// </summary>
    public class AddBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string destinationCountry { get; set; }
        public string product { get; set; }
        public string BeneCurrency { get; set; }
        public string BeneDeliveryType { get; set; }
        public string BeneMobileNo { get; set; }
        public string BeneBeneficiaryBank { get; set; }
        public string BeneBeneficiaryBranch { get; set; }
        public string BeneSwiftcode { get; set; }
        public string BeneAcIBANNo { get; set; }
        public string BeneFirstName { get; set; }
        public string BeneLastName { get; set; }
        public string BeneName { get; set; }
        public string BeneID { get; set; }
        public string BeneRoutingType { get; set; }
        public string BeneRoutingCode { get; set; }
        public string BeneAcctype { get; set; }
        public string BeneCustRel { get; set; }
        public string BeneCustRelCode { get; set; }
        public string BeneCustReason { get; set; }
        public string BeneNationality { get; set; }
        public string BeneDOB { get; set; }
        public string BeneMidName { get; set; }
        public string BeneIdtype { get; set; }
        public string BeneIdNo { get; set; }
        public string BeneIdExpydate { get; set; }
        public string BeneAdrs { get; set; }
        public string BeneCity { get; set; }
        /// <summary>
        /// Isbankedit and Isbranchedit are strings, not bools, so the flag values are whatever text
        /// the sender and receiver agree on.
        /// </summary>
        public string Isbankedit { get; set; }
        public string Isbranchedit { get; set; }
        public string EzrTransferMode { get; set; }
        public string EzrBranch { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Identifies the beneficiary to remove only by CustomerID together with BeneSlNo. It carries
    /// no country or account data.
    /// </summary>
    public class DeleteBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string BeneSlNo { get; set; }
    }

    /// <summary>
    /// Carries no CustomerID. The new customer is described only by nationality, mobile number, ID
    /// type and number, names, language and email, with SubmittedBy recording the submitter.
    /// </summary>
    public class AddCustomerRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string SubmittedBy { get; set; }
        public string CustomerNationality { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerIDType { get; set; }
        public string CustomerIDNo { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerLastName { get; set; }
        public string CustomerLanguage { get; set; }
        public string CustomerEmail { get; set; }

    }
    #endregion

    #region fetch bene classes
    /// <summary>
    /// Uses DeviceID with a capital D, whereas the add and delete beneficiary requests use
    /// DeviceId.
    /// </summary>
    public class FetchBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CustomerID { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
    }
    #endregion

    #region fetch registration bene classes
    /// <summary>
    /// Holds only the common header, the company code and the device id. It has no customer or
    /// phone field, so the request is not tied to any person.
    /// </summary>
    public class FetchRegistrationRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }

    }
    #endregion

    /// <summary>
    /// Has the same set of properties as FetchRegistrationRequest, but it is a separate type, so
    /// neither can be assigned to the other.
    /// </summary>
    public class FetchMobBranchRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
    }

    #region FetchActivateAccount

    /// <summary>
    /// Carries both IDNo and cprno, plus the caller's IPAddress and CountryCode. The password
    /// member is spelled Passwrd here, as it is on FetchForgetPINRequest.
    /// </summary>
    public class FetchActivateAccountRequest
    {
        public string signature { get; set; }
        public string IDType { get; set; }
        public string IDNo { get; set; }
        public string cprno { get; set; }
        public string Phone { get; set; }
        public string Passwrd { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string IPAddress { get; set; }
        public string CountryCode { get; set; }

    }

    #endregion FetchActivateAccount

    #region fetch update pin request classes
    /// <summary>
    /// Addresses the customer by custID and carries only newPIN. It has no field for the current
    /// PIN.
    /// </summary>
    public class FetchUpdatePINRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
        public string newPIN { get; set; }
        public string custID { get; set; }
    }
    #endregion
    #region forget pin request classes
    /// <summary>
    /// Has the same members as FetchActivateAccountRequest apart from cprno, IPAddress and
    /// CountryCode.
    /// </summary>
    public class FetchForgetPINRequest
    {
        public string signature { get; set; }
        public string IDType { get; set; }
        public string IDNo { get; set; }
        public string Phone { get; set; }
        public string Passwrd { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
    #endregion

    #region activtae MPIN request classes
    /// <summary>
    /// The password member here is spelled Password, unlike Passwrd on the activation and
    /// forget-PIN requests. It travels together with Phone and MPIN.
    /// </summary>
    public class FetchActivateMPINRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string MPIN { get; set; }
        public string Password { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
    #endregion

    #region fetch OTP classes
    /// <summary>
    /// Has exactly the same properties as FetchVerfiyOTPPINRequest: the phone-keyed header plus
    /// OTP.
    /// </summary>
    public class FetchOTPRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
    }

    #endregion fetch OTP classes

    #region resend OTP pin classes
    /// <summary>
    /// Has the same properties as FetchResendOTPRequest. It is also FetchOTPRequest without the OTP
    /// member, because a resend has no code to submit.
    /// </summary>
    public class FetchResendOTPPINRequest
    {
        public string signature { get; set; }

        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
    #endregion

    #region verify otp pin request classes
    public class FetchVerfiyOTPPINRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
    }
    #endregion

    #region verify bene otp pin request classes
    /// <summary>
    /// Keys the OTP to a beneficiary through BeneficiaryID and CustomerID. It has no Phone member,
    /// unlike the phone-keyed OTP requests.
    /// </summary>
    public class FetchVerfiyOTPBeneRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
        public string BeneficiaryID { get; set; }
        public string CustomerID { get; set; }

    }

    #region verify txn otp request classes
    /// <summary>
    /// Keys the OTP to a transaction through TXNRefNO and CustomerID.
    /// </summary>
    public class FetchVerfiyOTPTXNRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
        public string TXNRefNO { get; set; }
        public string CustomerID { get; set; }

    }
    #endregion

    #region resend OTP bene classes
    /// <summary>
    /// Has the same members as FetchVerfiyOTPBeneRequest except OTP.
    /// </summary>
    public class FetchResendOTPBeneRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string BeneficiaryID { get; set; }
        public string CustomerID { get; set; }

    }
    #endregion

    #region resend OTP TXN classes
    /// <summary>
    /// Names the reference txnRefNo in lower case and has no CustomerID, while
    /// FetchVerfiyOTPTXNRequest uses TXNRefNO together with CustomerID.
    /// </summary>
    public class FetchResendOTPTxnRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string txnRefNo { get; set; }
    }
    #endregion

    #region add transaction
    /// <summary>
    /// Request body for a new transaction. Every amount, rate and charge is a string, so number
    /// format and decimal separator are left to whoever writes and reads the values, and nothing
    /// here checks that they add up. It carries both CustomerID and REMITTERID, and the
    /// Api-prefixed members form a separate group of cost, charge and amount values.
    /// </summary>
    public class AddTransactionRequest
    {
        public string signature { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string CompanyCode { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string RMFCAmount { get; set; }
        public string REMITTERID { get; set; }
        public string REMSRCINCOME { get; set; }
        public string REMPOT { get; set; }
        public string RedeemAmt { get; set; }
        public string RMRate { get; set; }
        public string RMLCAmt { get; set; }
        /// <summary>
        /// Holds a status as text on the new transaction. The request has no reference number,
        /// whereas TransactionStatusUpdateRequest pairs Status with an existing txnRefNo.
        /// </summary>
        public string txnStatus { get; set; }
        public string ApiCostRate { get; set; }
        public string ApiNetAmt { get; set; }
        public string ApiCharge { get; set; }
        public string ApiServiceCharge { get; set; }
        public string ApiLCAmt { get; set; }
        public string ApiFCAmt { get; set; }
        public string ApiTellerRate { get; set; }
    }
    #endregion

    #region Transaction Status Update Request
    /// <summary>
    /// Changes the Status of the transaction named by txnRefNo. It carries both CustomerID and
    /// REMITTERID, like AddTransactionRequest.
    /// </summary>
    public class TransactionStatusUpdateRequest
    {
        public string signature { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string CompanyCode { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string REMITTERID { get; set; }
        public string Status { get; set; }
        public string txnRefNo { get; set; }
    }
    #endregion

    #region resend reg otp classes
    /// <summary>
    /// Identifies the target only by CustomerID. It is one of the few requests here with neither a
    /// DeviceId nor a Phone.
    /// </summary>
    public class FetchRegResendOTPRequest
    {
        public string signature { get; set; }
        public string CustomerID { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
    #endregion

    #region resend pin otp classes
    public class FetchResendOTPRequest
    {
        public string signature { get; set; }

        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
    #endregion


    #endregion

    #region FetchActivateAccount

    /// <summary>
    /// Returns OTP, Email and Phone together with the header fields. Unlike the requests, it has no
    /// signature member.
    /// </summary>
    public class FetchActivateAccountResponse
    {
        public string OTP { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }

    #endregion FetchActivateAccount

    #region FetchProduct

    /// <summary>
    /// Names its signature signatureReceived and its company cmpyCode, not signature and
    /// CompanyCode. It carries no device or customer field, only currency, destination country and
    /// delivery type filters.
    /// </summary>
    public class FetchProductRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string currency { get; set; }
        public string DestCountry { get; set; }
        public string DeliveryType { get; set; }
    }

    #endregion FetchProduct

    #region FetchBranch

    /// <summary>
    /// Has the widest set of branch filters in the document: branch name, SWIFT code, country,
    /// currency, delivery type, bank code, state and district, together with customer and device.
    /// </summary>
    public class FetchBranchRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string branchName { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string swiftCode { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public string deliveryType { get; set; }
        public string beneBankCode { get; set; }
        public string beneState { get; set; }
        public string beneDistrict { get; set; }
    }

    #endregion FetchBranch

    #region FetchBank

    /// <summary>
    /// cou is used as it stands; ProductCode is the other lookup key beside customer and device.
    /// </summary>
    public class FetchBankRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string cou { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
        public string ProductCode { get; set; }

    }

    #endregion FetchBank

    #region FetchBankState

    /// <summary>
    /// Narrows states by bankCode alone. FetchDistrictRequest needs beneStateCode as well as
    /// beneBankCode, so a district lookup needs both values.
    /// </summary>
    public class FetchStateRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string bankCode { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }

    }

    #region FetchBankDistrict

    public class FetchDistrictRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string beneStateCode { get; set; }
        public string beneBankCode { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
    }

    #endregion FetchBankDistrict

    #endregion FetchBankState

    #region ApiResponseData

    /// <summary>
    /// Status block attached to a response. StatusCode is an int, so it reads 0 when a response
    /// leaves it out. TimeStamp is plain text, not a DateTime.
    /// </summary>
    public class ApiResponseData
    {
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
        public string TimeStamp { get; set; }
    }

    #endregion ApiResponseData

    #region SignatureData
    /// <summary>
    /// Credential-based signature payload built from UserName and Password. Its companyCode and
    /// deviceUID are spelled differently from the request classes.
    /// </summary>
    public class SignatureData
    {
        public string signature { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string deviceUID { get; set; }
        public string mobileNo { get; set; }
        public string companyCode { get; set; }
    }

    /// <summary>
    /// Signature payload keyed by mPIN instead of a user name and password. It adds push code, IP,
    /// country, ID number and device details (platform, model, OS version and app version).
    /// </summary>
    public class SignatureDataMPIN
    {
        public string signature { get; set; }

        public string mPIN { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string deviceUID { get; set; }
        public string mobileNo { get; set; }
        public string companyCode { get; set; }
        public string fcmcode { get; set; }
        public string IPAddress { get; set; }
        public string CountryCode { get; set; }

        public string custIDNo { get; set; }
        public string platform { get; set; }
        public string mobileModel { get; set; }
        public string mobileVer { get; set; }
        public string appVersion { get; set; }
    }
    #endregion

    #region Fetch UBL Branch Name

    public class FetchUBLBranchNameRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }

        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string branchName { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public string deliveryType { get; set; }
        public string beneBankCode { get; set; }
    }

    /// <summary>
    /// The only composite response here. UBLBranchList and ApiResponse are null until something
    /// assigns them, so readers should check for null before iterating or reading StatusCode.
    /// </summary>
    public class FetchUBLBranchNameResponse
    {
        public List<UBLBranchList> UBLBranchList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Being protected internal, this constructor can be called with new only inside this
        /// assembly or from a derived class. Code elsewhere cannot create the type directly.
        /// </summary>
        protected internal FetchUBLBranchNameResponse()
        {
        }
    }

    /// <summary>
    /// Has exactly the same twelve properties as Branch, so rows can be copied name for name. The
    /// two are still separate types, and neither converts to the other implicitly.
    /// </summary>
    public class UBLBranchList
    {
        public string BANKNAME { get; set; }
        public string BANKCODE { get; set; }
        public string BRNAME { get; set; }
        public string BRCODE { get; set; }
        public string BRPHONE { get; set; }
        public string SWIFTCODE { get; set; }
        public string BRADDRESS { get; set; }
        public string BANKID { get; set; }
        public string BRANCHID { get; set; }
        public string ROUTECODE { get; set; }
        public string ROUTETYPE { get; set; }
        public string BBMACCNOLEN { get; set; }
    }

    #endregion Fetch UBL Branch Name

    #region Fetch Bene Bank State

    /// <summary>
    /// BeneBankState, BeneBankDistrict and POTOT all use the CDE/NME/Status shape, while most other
    /// lookup types use CODE with an upper-case STATUS.
    /// </summary>
    public class BeneBankState
    {
        public string CDE { get; set; }
        public string NME { get; set; }
        public string Status { get; set; }
    }

    #endregion Fetch Bene Bank State

    #region Fetch Bene Bank District

    public class BeneBankDistrict
    {
        public string CDE { get; set; }
        public string NME { get; set; }
        public string Status { get; set; }
    }

    #endregion Fetch Bene Bank District

    #region destination
    /// <summary>
    /// Shares CODE, COUNME and STATUS with Nationality. It adds IsState and Grp, where Nationality
    /// adds FLAG. IsState is a string, not a bool.
    /// </summary>
    public class DestCountry
    {
        public string CODE { get; set; }
        public string COUNME { get; set; }
        public string STATUS { get; set; }
        public string IsState { get; set; }
        public string Grp { get; set; }
    }
    #endregion destination

    #region Nationality
    public class Nationality
    {
        public string CODE { get; set; }
        public string COUNME { get; set; }
        public string STATUS { get; set; }
        public string FLAG { get; set; }
    }
    #endregion Nationality

    #region Branch Locator
    public class BranchLocator
    {
        public string CODE { get; set; }
        public string BRNAME { get; set; }
        public string BRADDR { get; set; }
    }
    #endregion Branch Locator

    #region destination currency
    /// <summary>
    /// Currency lookup item. CURNME holds the display text and CODE is the value other requests
    /// carry.
    /// </summary>
    public class BeneCurrency
    {
        public string CODE { get; set; }
        public string CURNME { get; set; }
        public string STATUS { get; set; }
    }
    #endregion destination currency

    #region payment delivery type
    public class DeliveryType
    {
        public string CODE { get; set; }
        public string DELVNAME { get; set; }
    }
    #endregion payment delivery type

    #region POT
    /// <summary>
    /// Uses CODE/POTNME/STATUS, whereas POTOT below uses CDE/NME/Status, so the two lists can't
    /// share one binding.
    /// </summary>
    public class POT
    {
        public string CODE { get; set; }
        public string POTNME { get; set; }
        public string STATUS { get; set; }
    }
    #endregion POT

    #region POT MOB OT
    public class POTOT
    {
        public string CDE { get; set; }
        public string NME { get; set; }
        public string Status { get; set; }
    }
    #endregion POT MOB OT

    #region bene backend Slab Charge

    /// <summary>
    /// Has the same shape as BeneSlabCharge. decimal stores base-10 values exactly, so an amount
    /// such as 0.1 keeps its value when bounds and charges are compared or added.
    /// </summary>
    public class BeneBackendSlabCharge
    {
        public decimal FromAmount { get; set; }
        public decimal ToAmount { get; set; }
        public decimal Charge { get; set; }
    }
    #endregion bene backend Slab Charge

    #region Language
    public class Lang
    {
        public string CODE { get; set; }
        public string LANG { get; set; }
    }
    #endregion Language

    #region Product
    /// <summary>
    /// Product definition whose limits (MinMobLimit, MaxMobLimit) and flags (LCAmountSearch,
    /// FCAmountSearch, RateBit) are all strings, so any range check has to parse them first.
    /// </summary>
    public class Product
    {
        public string prodCode { get; set; }
        public string couName { get; set; }
        public string currName { get; set; }
        public string devlryType { get; set; }
        public string couCode { get; set; }
        public string curCode { get; set; }
        public string devlryCode { get; set; }
        public string MinMobLimit { get; set; }
        public string MaxMobLimit { get; set; }
        public string devlryName { get; set; }
        public string CorrBankCode { get; set; }
        public string LCAmountSearch { get; set; }
        public string FCAmountSearch { get; set; }
        public string RateBit { get; set; }
    }
    #endregion Product

    #region TransactionLimit
    /// <summary>
    /// Day, week and month limits are strings, so a comparison against an amount has to convert
    /// them before any numeric check.
    /// </summary>
    public class TransactionLimit
    {
        public string DayLimit { get; set; }
        public string WeeklyLimit { get; set; }
        public string MonthlyLimit { get; set; }

    }
    #endregion TransactionLimit

    #region RateandCharge
    /// <summary>
    /// BC and Grp are used as they stand. MinAmount and MaxAmount are strings here, unlike the
    /// decimal bounds in BeneRateCharge.
    /// </summary>
    public class RateandCharge
    {
        public string BC { get; set; }
        public string Grp { get; set; }
        public string Name { get; set; }
        public string Normal { get; set; }
        public string Country { get; set; }
        public string Symbol { get; set; }
        public string MinAmount { get; set; }
        public string MaxAmount { get; set; }
        public string delCode { get; set; }
        public string devlryName { get; set; }
    }
    #endregion RateandCharge

    #region MobMsg
    /// <summary>
    /// Pairs a page name with its message text. Nothing here stops two entries from having the same
    /// MobPageName.
    /// </summary>
    public class MobMsg
    {
        public string MobPageName { get; set; }
        public string MobPageMsgs { get; set; }
    }
    #endregion MobMsg

    #region MobLPCard
    /// <summary>
    /// The card expiry is a string, so no date format is enforced.
    /// </summary>
    public class MobLPCard
    {
        public string lpCardNo { get; set; }
        public string lpCardNoExpDate { get; set; }
    }
    #endregion MobLPCard

    #region ReferFriendURL
    public class ReferFriendURL
    {
        public string URL { get; set; }
    }
    #endregion ReferFriendURL

    #region BeneRateCharge
    /// <summary>
    /// Rate and charge figures for one beneficiary. Rates, limits and charges are decimal. Each
    /// charge (CustChg, BnkChg, BackChg) is paired with an int ChgType member whose codes are not
    /// defined here. REBSTS and REBMSG form an int status with its message.
    /// </summary>
    public class BeneRateCharge
    {
        public string Operator { get; set; }
        public decimal HORate { get; set; }
        public decimal BranchRate { get; set; }
        public decimal TellerRate { get; set; }
        public decimal TellerMin { get; set; }
        public decimal TellerMax { get; set; }
        public decimal CustMin { get; set; }
        public decimal CustMax { get; set; }
        public decimal CustChg { get; set; }
        public int CustChgType { get; set; }
        public decimal BnkChg { get; set; }
        public int BnkChgType { get; set; }
        public decimal BackChg { get; set; }
        public int BackChgType { get; set; }
        /// <summary>
        /// LoyaltyDefAmt is a long while LoyaltyBalAmt is a decimal. Storing a decimal here needs
        /// an explicit cast, which drops the fraction, so 12.75 becomes 12.
        /// </summary>
        public long LoyaltyDefAmt { get; set; }
        public decimal LoyaltyBalAmt { get; set; }
        public string ISPKRAPPLICABLE { get; set; }
        public decimal PKRLIMITLC { get; set; }
        public decimal HIGHERLIMITFC { get; set; }
        public int REBSTS { get; set; }
        public string REBMSG { get; set; }
    }
    #endregion BeneRateCharge

    #region BeneSlabCharge
    /// <summary>
    /// Has the same FromAmount/ToAmount/Charge shape as BeneBackendSlabCharge, but the two are
    /// separate types.
    /// </summary>
    public class BeneSlabCharge
    {
        public decimal FromAmount { get; set; }
        public decimal ToAmount { get; set; }
        public decimal Charge { get; set; }
    }
    #endregion BeneSlabCharge

    #region IDType
    public class IDType
    {
        public string CODE { get; set; }
        public string IDNAME { get; set; }
    }
    #endregion IDType

    #region SOI
    /// <summary>
    /// Shares the CODE/NME shape with ACCTYPE, and ACCTYPE's values relate to the ACCTYPE and
    /// ACCTYPENME members of FetchBeneficiaryDetail.
    /// </summary>
    public class SOI
    {
        public string CODE { get; set; }
        public string NME { get; set; }
    }
    #endregion SOI

    #region ACCTYPE
    public class ACCTYPE
    {
        public string CODE { get; set; }
        public string NME { get; set; }
    }
    #endregion ACCTYPE

    #region RELATION
    /// <summary>
    /// Uses lower-case relcode and relname, unlike the upper-case CODE members of the other lookup
    /// types.
    /// </summary>
    public class RELATION
    {
        public string relcode { get; set; }
        public string relname { get; set; }
    }
    #endregion RELATION

    #region LTImgSet
    /// <summary>
    /// imgsort is a string, so sorting images by it as text puts "10" before "2". It has to be
    /// parsed to get numeric order.
    /// </summary>
    public class LTImgSet
    {
        public string imgcode { get; set; }
        public string setimagepath { get; set; }
        public string imgsort { get; set; }
        public string imghr { get; set; }
        public string imgFlag { get; set; }
    }
    #endregion LTImgSet

    #region LoyalityPoints
    /// <summary>
    /// All totals and balances are strings, so summing or comparing them means parsing each one.
    /// </summary>
    public class LoyalityPoints
    {
        public string TotalPts { get; set; }
        public string TotalAmt { get; set; }
        public string TotalRedemptPts { get; set; }
        public string TotalRedemptAmt { get; set; }
        public string BalAmt { get; set; }
    }
    #endregion LoyalityPoints

    #region BENEFICIARY TRANSACTIONS
    /// <summary>
    /// TransactionCount is a string, so ordering beneficiaries by it as text ranks "10" below "9".
    /// </summary>
    public class BeneTrans
    {
        public string CustID { get; set; }

        public string BeneId { get; set; }

        public string BeneName { get; set; }

        public string TransactionCount { get; set; }
    }
    #endregion BENEFICIARY TRANSACTIONS

    #region BENEBANK
    /// <summary>
    /// ACCNOLEN is a string, just like BBMACCNOLEN on Branch, so an account-number length check has
    /// to parse it first.
    /// </summary>
    public class BENEBANK
    {
        public string CODE { get; set; }
        public string BANKNAME { get; set; }
        public string ACCNOLEN { get; set; }
        public string KESMPESAVisibilty { get; set; }
    }
    #endregion BENEBANK

    #region Branch
    public class Branch
    {
        public string BANKNAME { get; set; }
        public string BANKCODE { get; set; }
        public string BRNAME { get; set; }
        public string BRCODE { get; set; }
        public string BRPHONE { get; set; }
        public string SWIFTCODE { get; set; }
        public string BRADDRESS { get; set; }
        public string BANKID { get; set; }
        public string BRANCHID { get; set; }
        public string ROUTECODE { get; set; }
        public string ROUTETYPE { get; set; }
        public string BBMACCNOLEN { get; set; }
    }
    #endregion Branch

    #region Title
    public class Title
    {
        public string CODE { get; set; }
        public string TNAME { get; set; }
    }
    #endregion Title

    #region Route
    /// <summary>
    /// RTCODE and RTNAME line up with the ROUTETYPE and ROUTETYPENAME pair on
    /// FetchBeneficiaryDetail.
    /// </summary>
    public class RouteType
    {
        public string RTCODE { get; set; }
        public string RTNAME { get; set; }
    }
    #endregion Route

    #region FetchRateRequest
    /// <summary>
    /// Uses signature and a lower-case companyCode. That is a third spelling of the company code,
    /// besides CompanyCode and cmpyCode.
    /// </summary>
    public class FetchRateRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
    }
    #endregion FetchRateRequest
}
