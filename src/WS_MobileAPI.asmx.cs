/*
 * Exposes the mobile app's operations as ASMX web methods that mostly follow one path: build an
 * empty response of the operation's type, answer with a FAILURE ApiResponse if any required string
 * field is null or empty, and otherwise pass the whole request to a MobHelperClass method and
 * return its response in place of the empty one. Methods with a try block turn exceptions into a
 * FAILURE ApiResponse carrying the exception message. Methods without one let exceptions reach the
 * web service runtime. Beyond the two fields below, no state passes between calls, and most
 * methods force a garbage collection before returning. A few methods near the end call the data
 * layer directly, and the two of those that write data accept only requests from the local
 * machine.
 */
using IXBENEX.MobHelper;
using System;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using IXBENEX.AppClasses;
namespace IXBENEX
{
    /// <summary>
    /// ScriptService lets ASP.NET AJAX script clients call these web methods with JSON as well as
    /// SOAP. Inheriting WebService supplies the Context that the local-only methods near the end
    /// read.
    /// </summary>
    [System.Web.Script.Services.ScriptService]
    public class WS_MobileAPI : System.Web.Services.WebService
    {

        /// <summary>
        /// Shared by the methods that do not create their own MobHelperClass. ASP.NET creates a new
        /// WebService instance for each request, so this object does not carry over from one call
        /// to the next.
        /// </summary>
        IXBENEX.MobHelper.MobHelperClass helper = new IXBENEX.MobHelper.MobHelperClass();
        /// <summary>
        /// Read only by GetEzeRemitBankData and GetEzeRemitBankTransferModeData, which use its
        /// CovertToString to turn data-layer results into the string they return.
        /// </summary>
        IXBENEX.Commonclasses.commonclass objcommon = new IXBENEX.Commonclasses.commonclass();

        /// <summary>
        /// Returns a branch list. It requires signatureReceived, serviceName, dateStamp, cmpyCode
        /// and customerID. Only their presence is tested here, not their content or format.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchUBLBranchNameResponse FetchUBLBranchList(MobHelper.FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            // Created before the try so the catch block always has an object to write the failure
            // into. On success the helper's response replaces it entirely rather than filling it
            // in.
            MobHelper.FetchUBLBranchNameResponse objResponse = new MobHelper.FetchUBLBranchNameResponse();
            try
            {
               
                // string.IsNullOrEmpty treats null and "" alike, so a missing field and an empty
                // one both take the INVALID REQUEST branch. A value made only of spaces, such as "
                // ", is not empty and passes.
                if (string.IsNullOrEmpty(FetchUBLBranchListData.signatureReceived) ||
                   string.IsNullOrEmpty(FetchUBLBranchListData.serviceName) ||
                   string.IsNullOrEmpty(FetchUBLBranchListData.dateStamp) ||
                   string.IsNullOrEmpty(FetchUBLBranchListData.cmpyCode) ||
                   string.IsNullOrEmpty(FetchUBLBranchListData.customerID))
                {
                    // Code 0 with the FAILURE status marks a request rejected for a missing field.
                    // The message text INVALID REQUEST does not say which field was missing.
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // This is the only path on which the response comes from outside this class.
                    objResponse = helper.FetchUBLBranchList(FetchUBLBranchListData);
                }
            }
            catch (Exception ex)
            {
                // If the helper throws, the assignment in the else branch never runs, so the
                // message is set on the empty response created above. A null request also ends
                // here, because reading its first field raises NullReferenceException.
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
               
            }
            // Forces a full collection of all generations on every call, whichever branch ran,
            // before the method returns.
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Returns contact details. The signature field is called signature here, and CompanyCode
        /// and DeviceID are required instead of the cmpyCode and customerID used by the branch
        /// list.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchContactusResponse FetchContactus(MobHelper.FetchContactusRequest FetchContact)
        {

            MobHelper.FetchContactusResponse objResponse = new MobHelper.FetchContactusResponse();
            try
            {
                
                if (string.IsNullOrEmpty(FetchContact.signature) ||
                   string.IsNullOrEmpty(FetchContact.serviceName) ||
                   string.IsNullOrEmpty(FetchContact.dateStamp) ||
                   string.IsNullOrEmpty(FetchContact.CompanyCode) ||
                   string.IsNullOrEmpty(FetchContact.DeviceID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Any field the helper leaves unset keeps its default value in what the client
                    // receives, because the helper's object is returned as is.
                    objResponse = helper.FetchContactus(FetchContact);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
               
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// This check set has no signature field at all. It requires DeviceId, serviceName,
        /// dateStamp, CompanyCode, IDNo and MobNo, so the request's signature plays no part in this
        /// method's own check.
        /// </summary>
        [WebMethod]
        public MobHelper.RekycResponse Rekyc(MobHelper.RekycRequest RekycRequest)
        {

            MobHelper.RekycResponse objResponse = new MobHelper.RekycResponse();
            try
            {

                if (string.IsNullOrEmpty(RekycRequest.DeviceId) ||
                   string.IsNullOrEmpty(RekycRequest.serviceName) ||
                   string.IsNullOrEmpty(RekycRequest.dateStamp) ||
                   string.IsNullOrEmpty(RekycRequest.CompanyCode) ||
                   string.IsNullOrEmpty(RekycRequest.IDNo) ||
                   string.IsNullOrEmpty(RekycRequest.MobNo))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // IDNo and MobNo are known to be non-empty by the time helper.Rekyc receives
                    // the request.
                    objResponse = helper.Rekyc(RekycRequest);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the fields of a null request, becomes
                // a FAILURE response whose message is the exception's Message text.
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists inquiries. It requires customerID and deviceId but, unlike AddInquiry below, not
        /// dateStamp, so a list request without a date stamp still reaches helper.FetchInquiryList.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchInquiryResponse FetchInquiryList(MobHelper.FetchInquiryRequest InquiryList)
        {
            MobHelper.FetchInquiryResponse objResponse = new MobHelper.FetchInquiryResponse();
            try
            {
               
                if (string.IsNullOrEmpty(InquiryList.signature) ||
                   string.IsNullOrEmpty(InquiryList.serviceName) ||
                   string.IsNullOrEmpty(InquiryList.customerID) ||
                   string.IsNullOrEmpty(InquiryList.companyCode) ||
                   string.IsNullOrEmpty(InquiryList.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The helper receives the request object itself, so every field the client
                    // sent is available to it, including the ones not checked above.
                    objResponse = helper.FetchInquiryList(InquiryList);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Adds an inquiry. It requires dateStamp, companyCode and deviceId, but no customer
        /// identifier is among the checked fields.
        /// </summary>
        [WebMethod]
        public MobHelper.AddInquiryResponse AddInquiry(MobHelper.AddInquiryRequest AddInquiryReq)
        {
            MobHelper.AddInquiryResponse objResponse = new MobHelper.AddInquiryResponse();
            try
            {
               
                // The names here are the lower-case companyCode and deviceId of this request type,
                // not the CompanyCode and DeviceID of the registration-style requests.
                if (string.IsNullOrEmpty(AddInquiryReq.signature) ||
                   string.IsNullOrEmpty(AddInquiryReq.serviceName) ||
                   string.IsNullOrEmpty(AddInquiryReq.dateStamp) ||
                   string.IsNullOrEmpty(AddInquiryReq.companyCode) ||
                   string.IsNullOrEmpty(AddInquiryReq.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.AddInquiry(AddInquiryReq);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Authenticates by user name and requires only signature, serviceName, dateStamp and
        /// UserName. There is no try block, so an exception from the helper, or from a null
        /// signatureData, is not turned into a FAILURE response here and goes to the web service
        /// runtime.
        /// </summary>
        [WebMethod]
        public MobHelper.AuthenticateUserResponse AuthenticateUser(MobHelper.SignatureData signatureData)
        {
            // Uses a fresh local MobHelperClass rather than the helper field. Because the field is
            // also created with each service instance, neither one holds anything from earlier
            // requests.
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.AuthenticateUserResponse objResponse = new MobHelper.AuthenticateUserResponse();
          
            if (string.IsNullOrEmpty(signatureData.signature) ||
                string.IsNullOrEmpty(signatureData.serviceName) ||
                string.IsNullOrEmpty(signatureData.dateStamp) ||
                string.IsNullOrEmpty(signatureData.UserName))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The helper's name starts with a lower-case letter, authenticateUser, and differs
                // from this web method's name only in case.
                objResponse = objHelper.authenticateUser(signatureData);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Fetches registration data. Besides returning the failure, it is one of the few methods
        /// that also writes the full exception to a trace log.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchRegistrationResponse FetchRegistrationRequest(MobHelper.FetchRegistrationRequest fetchRegistrationRequest)
        {
            MobHelper.FetchRegistrationResponse objResponse = new MobHelper.FetchRegistrationResponse();
            try
            {
              
                if (string.IsNullOrEmpty(fetchRegistrationRequest.signature) ||
                   string.IsNullOrEmpty(fetchRegistrationRequest.serviceName) ||
                   string.IsNullOrEmpty(fetchRegistrationRequest.dateStamp) ||
                   string.IsNullOrEmpty(fetchRegistrationRequest.CompanyCode) ||
                   string.IsNullOrEmpty(fetchRegistrationRequest.DeviceID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.FetchRegistrationRequest(fetchRegistrationRequest);
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() gives the exception type, message and stack trace, while the
                // response below gets only ex.Message. Convert.ToString on a string returns it
                // unchanged. The log write comes before the response is set.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " FetchRegistrationRequest-Internals 2 nd service" + Convert.ToString(ex.ToString()));
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Adds a new customer once signature, serviceName, dateStamp, CompanyCode and DeviceId are
        /// present. No other field of the request, such as a name or identity number, is checked
        /// here.
        /// </summary>
        [WebMethod]
        public MobHelper.AddCustomerResponse AddNewCustomer(MobHelper.AddCustomerRequest addCustomerRequest)
        {
            MobHelper.AddCustomerResponse objResponse = new MobHelper.AddCustomerResponse();
            try
            {
               
                if (string.IsNullOrEmpty(addCustomerRequest.signature) ||
                   string.IsNullOrEmpty(addCustomerRequest.serviceName) ||
                   string.IsNullOrEmpty(addCustomerRequest.dateStamp) ||
                   string.IsNullOrEmpty(addCustomerRequest.CompanyCode) ||
                   string.IsNullOrEmpty(addCustomerRequest.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Only this branch assigns the helper's result, so a rejected request never
                    // reaches the customer-adding code.
                    objResponse = helper.AddNewCustomer(addCustomerRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Verifies a new customer's OTP. ip and userAgent arrive as separate web method
        /// parameters, are not checked for null or empty, and go to the helper exactly as received.
        /// OTP is required here, but DeviceId is not.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchCustOTPResponse VerifyNewCustOTP(MobHelper.FetchVerfiyCustOTPRequest custOTPData, string ip, string userAgent)
        {
            MobHelper.FetchCustOTPResponse objResponse = new MobHelper.FetchCustOTPResponse();
            try
            {
                
                // Five fields decide validity. A request with every field present except OTP is
                // rejected before any OTP comparison can take place.
                if (string.IsNullOrEmpty(custOTPData.signature) ||
                   string.IsNullOrEmpty(custOTPData.serviceName) ||
                   string.IsNullOrEmpty(custOTPData.dateStamp) ||
                   string.IsNullOrEmpty(custOTPData.CompanyCode) ||
                   string.IsNullOrEmpty(custOTPData.OTP))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // This is the only helper call in this group that gets values from outside the
                    // request object, namely the client address and agent strings.
                    objResponse = helper.VerifyNewCustomerOTP(custOTPData, ip, userAgent);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Stores a contact-us message. It uses the same five-field check as AddFeedback below,
        /// with the lower-case companyCode and deviceId names of these request types.
        /// </summary>
        [WebMethod]
        public MobHelper.AddContactUsResponse AddContactUs(MobHelper.AddContactUsRequest contactUsReq)
        {
            MobHelper.AddContactUsResponse objResponse = new MobHelper.AddContactUsResponse();
            try
            {
               
                if (string.IsNullOrEmpty(contactUsReq.signature) ||
                   string.IsNullOrEmpty(contactUsReq.serviceName) ||
                   string.IsNullOrEmpty(contactUsReq.dateStamp) ||
                   string.IsNullOrEmpty(contactUsReq.companyCode) ||
                   string.IsNullOrEmpty(contactUsReq.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The request goes to helper.AddContactUs unchanged. This method does not test
                    // the message content.
                    objResponse = helper.AddContactUs(contactUsReq);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Stores feedback. The check has the same shape as AddContactUs, and any exception becomes
        /// a FAILURE response with the exception's message.
        /// </summary>
        [WebMethod]
        public MobHelper.AddFeedbackResponse AddFeedback(MobHelper.AddFeedbackRequest FeedbackReq)
        {
            MobHelper.AddFeedbackResponse objResponse = new MobHelper.AddFeedbackResponse();
            try
            {
               
                if (string.IsNullOrEmpty(FeedbackReq.signature) ||
                   string.IsNullOrEmpty(FeedbackReq.serviceName) ||
                   string.IsNullOrEmpty(FeedbackReq.dateStamp) ||
                   string.IsNullOrEmpty(FeedbackReq.companyCode) ||
                   string.IsNullOrEmpty(FeedbackReq.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Only requests with all five fields present reach helper.AddFeedback.
                    objResponse = helper.AddFeedback(FeedbackReq);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Takes the same CheckPromotionRequest type and requires the same fields as
        /// PromotionReferalFriendList further down, but calls helper.ExistReferalFriendList. Both
        /// methods return a FetchReferalPromoResponse.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchReferalPromoResponse ExistReferalFriendList(MobHelper.CheckPromotionRequest reqRefredList)
        {
            MobHelper.FetchReferalPromoResponse objResponse = new MobHelper.FetchReferalPromoResponse();
            try
            {
               
                // customerID takes the place of dateStamp in this check, so a request without a
                // date stamp is accepted.
                if (string.IsNullOrEmpty(reqRefredList.signature) ||
                   string.IsNullOrEmpty(reqRefredList.serviceName) ||
                   string.IsNullOrEmpty(reqRefredList.customerID) ||
                   string.IsNullOrEmpty(reqRefredList.companyCode) ||
                   string.IsNullOrEmpty(reqRefredList.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.ExistReferalFriendList(reqRefredList);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists feedback for customerID on a device. dateStamp is not among the required fields
        /// here either.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchfeedbackListResponse FetchfeedbackList(MobHelper.FetchFeedbackListRequest reqfeedbackList)
        {
            MobHelper.FetchfeedbackListResponse objResponse = new MobHelper.FetchfeedbackListResponse();
            try
            {
               
                if (string.IsNullOrEmpty(reqfeedbackList.signature) ||
                   string.IsNullOrEmpty(reqfeedbackList.serviceName) ||
                   string.IsNullOrEmpty(reqfeedbackList.customerID) ||
                   string.IsNullOrEmpty(reqfeedbackList.companyCode) ||
                   string.IsNullOrEmpty(reqfeedbackList.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Whatever list the helper builds is returned unchanged. An empty list passes
                    // through as a normal response, not as a failure.
                    objResponse = helper.FetchfeedbackList(reqfeedbackList);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Adds a promotion. It requires customerId, written with a lower-case d in this request
        /// type, while the list requests above read customerID.
        /// </summary>
        [WebMethod]
        public MobHelper.AddPromotionResponse AddPromotion(MobHelper.AddPromotionRequest req)
        {
            MobHelper.AddPromotionResponse objResponse = new MobHelper.AddPromotionResponse();
            try
            {
             
                if (string.IsNullOrEmpty(req.signature) ||
                   string.IsNullOrEmpty(req.serviceName) ||
                   string.IsNullOrEmpty(req.customerId) ||
                   string.IsNullOrEmpty(req.companyCode) ||
                   string.IsNullOrEmpty(req.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Only the five checked fields are known to be non-empty when
                    // helper.AddPromotion runs.
                    objResponse = helper.AddPromotion(req);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Uses the same request type and check set as ExistReferalFriendList. Only the helper
        /// method it calls, PromotionReferalFriendList, is different.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchReferalPromoResponse PromotionReferalFriendList(MobHelper.CheckPromotionRequest reqCheckPromotion)
        {
            MobHelper.FetchReferalPromoResponse objResponse = new MobHelper.FetchReferalPromoResponse();
            try
            {
              
                if (string.IsNullOrEmpty(reqCheckPromotion.signature) ||
                   string.IsNullOrEmpty(reqCheckPromotion.serviceName) ||
                   string.IsNullOrEmpty(reqCheckPromotion.customerID) ||
                   string.IsNullOrEmpty(reqCheckPromotion.companyCode) ||
                   string.IsNullOrEmpty(reqCheckPromotion.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // A FetchReferalPromoResponse is returned here as well, so clients parse both
                    // referral-list calls the same way.
                    objResponse = helper.PromotionReferalFriendList(reqCheckPromotion);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Confirms a promotion. It requires referedcustomerID instead of a customerID, and the
        /// helper method it calls is PromotionConfirmed, with a trailing ed.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchConfirmPromotionResponse PromotionConfirm(MobHelper.ConfirmPromotionRequest reqConfirmPromotion)
        {
            MobHelper.FetchConfirmPromotionResponse objResponse = new MobHelper.FetchConfirmPromotionResponse();
            try
            {
               
                if (string.IsNullOrEmpty(reqConfirmPromotion.signature) ||
                   string.IsNullOrEmpty(reqConfirmPromotion.serviceName) ||
                   string.IsNullOrEmpty(reqConfirmPromotion.referedcustomerID) ||
                   string.IsNullOrEmpty(reqConfirmPromotion.companyCode) ||
                   string.IsNullOrEmpty(reqConfirmPromotion.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The result of the confirmation comes back as a FetchConfirmPromotionResponse
                    // built entirely by the helper.
                    objResponse = helper.PromotionConfirmed(reqConfirmPromotion);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Returns a history for customerID. The method name LoltyPTSHistory is used as is by both
        /// the web method and the helper.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchLPHistoryResponse LoltyPTSHistory(MobHelper.LPRequest reqLP)
        {
            MobHelper.FetchLPHistoryResponse objResponse = new MobHelper.FetchLPHistoryResponse();
            try
            {
               
                if (string.IsNullOrEmpty(reqLP.signature) ||
                   string.IsNullOrEmpty(reqLP.serviceName) ||
                   string.IsNullOrEmpty(reqLP.customerID) ||
                   string.IsNullOrEmpty(reqLP.companyCode) ||
                   string.IsNullOrEmpty(reqLP.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Any list the helper returns, including an empty one, is passed back without
                    // inspection.
                    objResponse = helper.LoltyPTSHistory(reqLP);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Returns terms and conditions. It requires CompanyCode and DeviceId along with the common
        /// signature, serviceName and dateStamp.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchTermCondResponse FetchTermCondition(MobHelper.FetchTermCondRequest objReq)
        {
            MobHelper.FetchTermCondResponse objResponse = new MobHelper.FetchTermCondResponse();
            try
            {
                
                if (string.IsNullOrEmpty(objReq.signature) ||
                   string.IsNullOrEmpty(objReq.serviceName) ||
                   string.IsNullOrEmpty(objReq.dateStamp) ||
                   string.IsNullOrEmpty(objReq.CompanyCode) ||
                   string.IsNullOrEmpty(objReq.DeviceId))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // No customer identifier is required, so this call can be made by a device
                    // that has no customer yet.
                    objResponse = helper.FetchTermCondition(objReq);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }





        /// <summary>
        /// Works like AuthenticateUser but requires mPIN instead of UserName and calls
        /// authenticateUserWithMPIN. There is no try block, so failures inside the helper reach the
        /// web service runtime instead of becoming a FAILURE ApiResponse.
        /// </summary>
        [WebMethod]
        public MobHelper.AuthenticateUserResponse AuthenticateUserWithPIN(MobHelper.SignatureDataMPIN signatureData)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.AuthenticateUserResponse objResponse = new MobHelper.AuthenticateUserResponse();
            // Four fields are checked. The mPIN value is only tested for presence, not for its
            // length or characters.
            if (string.IsNullOrEmpty(signatureData.signature) ||
                string.IsNullOrEmpty(signatureData.serviceName) ||
                string.IsNullOrEmpty(signatureData.dateStamp) ||
                string.IsNullOrEmpty(signatureData.mPIN))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                objResponse = objHelper.authenticateUserWithMPIN(signatureData);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Activates an account. It requires seven fields, including cprno and Phone. Any exception
        /// is both returned as a FAILURE response and written to the trace log.
        /// </summary>
        [WebMethod]
        public MobHelper.ActivateAccountResponse ActivateUserAccount(MobHelper.FetchActivateAccountRequest ActivateAccount)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.ActivateAccountResponse objResponse = new MobHelper.ActivateAccountResponse();
            try
            {
                if (string.IsNullOrEmpty(ActivateAccount.signature) ||
                    string.IsNullOrEmpty(ActivateAccount.serviceName) ||
                    string.IsNullOrEmpty(ActivateAccount.dateStamp) ||
                    string.IsNullOrEmpty(ActivateAccount.cprno) ||
                    string.IsNullOrEmpty(ActivateAccount.DeviceId) ||
                    string.IsNullOrEmpty(ActivateAccount.Phone) ||
                    string.IsNullOrEmpty(ActivateAccount.CompanyCode))
                {
                    // A rejected request gets a failure status on ApiResponse and, on the next
                    // line, a marker in customerId too.
                    objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                    // customerId is set to the literal text FAILURE, so a client that reads only
                    // customerId also sees the rejection.
                    objResponse.customerId = "FAILURE";
                }
                else
                {
                    // On success the helper's response, with whatever customerId it sets, replaces
                    // the failure-ready object.
                    objResponse = objHelper.authenticateAndActivateAccount(ActivateAccount);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", ex.Message);
                // The log write here comes after the response is set, which is the reverse of the
                // order used in FetchRegistrationRequest.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " ActivateUserAccount-Internals 2 nd service" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Uses the same request and response types and the same seven required fields as
        /// ActivateUserAccount. Only the helper call, authenticateAndFetchDeviceId, and the log
        /// label differ.
        /// </summary>
        [WebMethod]
        public MobHelper.ActivateAccountResponse FetchDeviceId(MobHelper.FetchActivateAccountRequest ActivateAccount)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.ActivateAccountResponse objResponse = new MobHelper.ActivateAccountResponse();
            try
            {
                if (string.IsNullOrEmpty(ActivateAccount.signature) ||
                    string.IsNullOrEmpty(ActivateAccount.serviceName) ||
                    string.IsNullOrEmpty(ActivateAccount.dateStamp) ||
                    string.IsNullOrEmpty(ActivateAccount.cprno) ||
                    string.IsNullOrEmpty(ActivateAccount.DeviceId) ||
                    string.IsNullOrEmpty(ActivateAccount.Phone) ||
                    string.IsNullOrEmpty(ActivateAccount.CompanyCode))
                {
                    objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                    // Mirrors the rejection in ActivateUserAccount, so both methods report a
                    // missing field the same way in customerId.
                    objResponse.customerId = "FAILURE";
                }
                else
                {
                    objResponse = objHelper.authenticateAndFetchDeviceId(ActivateAccount);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", ex.Message);
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " FetchDeviceId-Internals 2 nd service" + Convert.ToString(ex.ToString()));

            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Lists notifications for custId on a device. It requires six fields, CompanyCode
        /// included, and has no try block around the check or the helper call.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchNotificResponse Notification(MobHelper.FetchNotificRequest notice)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchNotificResponse objResponse = new MobHelper.FetchNotificResponse();
            if (string.IsNullOrEmpty(notice.signature) ||
                string.IsNullOrEmpty(notice.serviceName) ||
                string.IsNullOrEmpty(notice.dateStamp) ||
                string.IsNullOrEmpty(notice.DeviceId) ||
                string.IsNullOrEmpty(notice.custId) ||
                string.IsNullOrEmpty(notice.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }

            else
            {
                // Whatever the helper returns is passed on. This method does not filter or mark
                // any notification.
                objResponse = objHelper.Notification(notice);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Checks the client build version through authenticateAndCheckBuildVers. It requires
        /// deviceId and companyCode in lower-case form, and has no try block.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBuildVerResponse CheckBuildVersion(MobHelper.FetchBuildVerRequest vers)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchBuildVerResponse objResponse = new MobHelper.FetchBuildVerResponse();
            if (string.IsNullOrEmpty(vers.signature) ||
                string.IsNullOrEmpty(vers.serviceName) ||
                string.IsNullOrEmpty(vers.dateStamp) ||
                string.IsNullOrEmpty(vers.deviceId) ||
                string.IsNullOrEmpty(vers.companyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }

            else
            {
                // The version value to compare is not among the checked fields, so its presence is
                // up to the request.
                objResponse = objHelper.authenticateAndCheckBuildVers(vers);

            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Performs no field check: the request goes straight to objHelper.SpnosorList. Any
        /// exception is replaced by the fixed text Error Occured, so unlike most other methods the
        /// client does not see the exception's message.
        /// </summary>
        [WebMethod]
        public MobHelper.SpnosorResponse SpnosorList(MobHelper.SpnosorRequest sponsorListReq)
        {
           
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.SpnosorResponse objResponse = new MobHelper.SpnosorResponse();
            try
            {
               
                // A null sponsorListReq is passed on as is, since no field is read before this
                // call.
                objResponse = objHelper.SpnosorList(sponsorListReq);
                // The collection is forced only when the helper returns normally. On the catch
                // path no collection runs before the response is returned.
                GC.Collect();
            }
            catch (Exception)
            {
                // The exception is discarded, neither logged nor passed back, so the caller learns
                // only that the call failed.
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "Error Occured");

            }
            return objResponse;
        }

        /// <summary>
        /// Uses the same request type and required fields as Notification. It differs only in
        /// calling NotificationIsRead, so both share one client-side request shape.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchNotificResponse NotificationIsRead(MobHelper.FetchNotificRequest noticeIsRead)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchNotificResponse objResponse = new MobHelper.FetchNotificResponse();
            if (string.IsNullOrEmpty(noticeIsRead.signature) ||
                string.IsNullOrEmpty(noticeIsRead.serviceName) ||
                string.IsNullOrEmpty(noticeIsRead.dateStamp) ||
                string.IsNullOrEmpty(noticeIsRead.DeviceId) ||
                string.IsNullOrEmpty(noticeIsRead.custId) ||
                string.IsNullOrEmpty(noticeIsRead.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }

            else
            {
                // The same FetchNotificResponse type comes back for both calls.
                objResponse = objHelper.NotificationIsRead(noticeIsRead);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Starts a forgotten-PIN flow. It requires IDNo, DeviceId, Phone and CompanyCode with the
        /// common three fields, and sets customerId to FAILURE on rejection, as the activation
        /// methods do.
        /// </summary>
        [WebMethod]
        public MobHelper.ForgetPINResponse ForgetPINWithOTP(MobHelper.FetchForgetPINRequest forgetPIN)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.ForgetPINResponse objResponse = new MobHelper.ForgetPINResponse();
            if (string.IsNullOrEmpty(forgetPIN.signature) ||
                   string.IsNullOrEmpty(forgetPIN.serviceName) ||
                   string.IsNullOrEmpty(forgetPIN.dateStamp) ||
                   string.IsNullOrEmpty(forgetPIN.IDNo) ||
                   string.IsNullOrEmpty(forgetPIN.DeviceId) ||
                   string.IsNullOrEmpty(forgetPIN.Phone) ||
                   string.IsNullOrEmpty(forgetPIN.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                objResponse.customerId = "FAILURE";
            }
            else
            {
                // There is no try block, so an exception from ForgetPINWithOTP reaches the runtime
                // rather than this response.
                objResponse = objHelper.ForgetPINWithOTP(forgetPIN);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Updates a PIN. It requires DeviceID, with a capital ID, and CompanyCode, but no PIN
        /// field is among the checks, so the content of the new PIN is not examined here.
        /// </summary>
        [WebMethod]
        public MobHelper.UpdatePINResponse UpdatePIN(MobHelper.FetchUpdatePINRequest updatePIN)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.UpdatePINResponse objResponse = new MobHelper.UpdatePINResponse();

            if (string.IsNullOrEmpty(updatePIN.signature) ||
               string.IsNullOrEmpty(updatePIN.serviceName) ||
               string.IsNullOrEmpty(updatePIN.dateStamp) ||
               string.IsNullOrEmpty(updatePIN.DeviceID) ||
               string.IsNullOrEmpty(updatePIN.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The helper's name, authenticateAndUpdateMPIN, suggests authentication and update
                // in one call. No separate authentication step takes place in this method.
                objResponse = objHelper.authenticateAndUpdateMPIN(updatePIN);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Activates an MPIN. Unlike every other method here, it changes the request before
        /// checking it.
        /// </summary>
        [WebMethod]
        public MobHelper.ActivateMPINResponse ActivateMPINAccount(MobHelper.FetchActivateMPINRequest ActivateMPIN)
        {

            // Runs before the field check, so CryptorEngine.GetDataValue is applied to MPIN on
            // every call, including calls rejected below. With no try block, a null ActivateMPIN
            // throws here.
            string PINVALUE = CryptorEngine.GetDataValue(ActivateMPIN.MPIN);
            // The value returned by GetDataValue is written into Password, and MPIN is left as
            // sent. The helper therefore sees both values.
            ActivateMPIN.Password = PINVALUE;
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.ActivateMPINResponse objResponse = new MobHelper.ActivateMPINResponse();
            // Neither MPIN nor Password is among the checked fields. Only signature, serviceName,
            // dateStamp, DeviceId, Phone and CompanyCode decide the INVALID REQUEST branch.
            if (string.IsNullOrEmpty(ActivateMPIN.signature) ||
                string.IsNullOrEmpty(ActivateMPIN.serviceName) ||
                string.IsNullOrEmpty(ActivateMPIN.dateStamp) ||
                string.IsNullOrEmpty(ActivateMPIN.DeviceId) ||
                string.IsNullOrEmpty(ActivateMPIN.Phone) ||
                string.IsNullOrEmpty(ActivateMPIN.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                objResponse = objHelper.authenticateAndActivateMPIN(ActivateMPIN);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Resends an OTP in the MPIN flow. It requires Phone and CompanyCode along with DeviceId.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchResendOTPResponse ResendOTPWithMPIN(MobHelper.FetchResendOTPPINRequest resendOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchResendOTPResponse objResponse = new MobHelper.FetchResendOTPResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) ||
                string.IsNullOrEmpty(resendOTP.serviceName) ||
                string.IsNullOrEmpty(resendOTP.dateStamp) ||
                string.IsNullOrEmpty(resendOTP.DeviceId) ||
                string.IsNullOrEmpty(resendOTP.Phone) ||
                string.IsNullOrEmpty(resendOTP.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The resend result, including any new OTP state, is whatever
                // authenticateAndResendOTPMPIN returns.
                objResponse = objHelper.authenticateAndResendOTPMPIN(resendOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Verifies an OTP in the MPIN flow. It requires Phone and OTP but not CompanyCode.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchOTPResponse VerifyOTPWithMPIN(MobHelper.FetchVerfiyOTPPINRequest verifyOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchOTPResponse objResponse = new MobHelper.FetchOTPResponse();
            if (string.IsNullOrEmpty(verifyOTP.signature) ||
                string.IsNullOrEmpty(verifyOTP.serviceName) ||
                string.IsNullOrEmpty(verifyOTP.dateStamp) ||
                string.IsNullOrEmpty(verifyOTP.DeviceId) ||
                string.IsNullOrEmpty(verifyOTP.Phone) ||
                string.IsNullOrEmpty(verifyOTP.OTP))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // Only requests carrying a non-empty OTP reach the verification call.
                objResponse = objHelper.authenticateAndVerifyMPINOTP(verifyOTP);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Verifies a beneficiary-related OTP. It requires DeviceId and OTP but neither Phone nor
        /// CompanyCode.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchOTPResponse VerifyOTPWithBene(MobHelper.FetchVerfiyOTPBeneRequest verifyOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchOTPResponse objResponse = new MobHelper.FetchOTPResponse();
            if (string.IsNullOrEmpty(verifyOTP.signature) ||
                string.IsNullOrEmpty(verifyOTP.serviceName) ||
                string.IsNullOrEmpty(verifyOTP.dateStamp) ||
                string.IsNullOrEmpty(verifyOTP.DeviceId) ||
                string.IsNullOrEmpty(verifyOTP.OTP))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The response type, FetchOTPResponse, is shared with the MPIN and transaction
                // verification methods.
                objResponse = objHelper.authenticateAndVerifyBENEOTP(verifyOTP);
            }
            GC.Collect();
            return objResponse;
        }
        
        /// <summary>
        /// Verifies a transaction-related OTP with the same five required fields as
        /// VerifyOTPWithBene. Only the request type and the helper method differ.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchOTPResponse VerifyOTPWithTXN(MobHelper.FetchVerfiyOTPTXNRequest verifyOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchOTPResponse objResponse = new MobHelper.FetchOTPResponse();
            if (string.IsNullOrEmpty(verifyOTP.signature) ||
                string.IsNullOrEmpty(verifyOTP.serviceName) ||
                string.IsNullOrEmpty(verifyOTP.dateStamp) ||
                string.IsNullOrEmpty(verifyOTP.DeviceId) ||
                string.IsNullOrEmpty(verifyOTP.OTP))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // Returns the same FetchOTPResponse shape as the other verification calls.
                objResponse = objHelper.authenticateAndVerifyOTPTXN(verifyOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Resends the beneficiary OTP. It requires CompanyCode but not Phone, which is the reverse
        /// of VerifyOTPWithBene.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchResendOTPResponse ResendOTPWithBene(MobHelper.FetchResendOTPBeneRequest resendOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchResendOTPResponse objResponse = new MobHelper.FetchResendOTPResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) ||
                string.IsNullOrEmpty(resendOTP.serviceName) ||
                string.IsNullOrEmpty(resendOTP.dateStamp) ||
                string.IsNullOrEmpty(resendOTP.DeviceId) ||
                string.IsNullOrEmpty(resendOTP.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The helper receives the full request, whatever else it contains.
                objResponse = objHelper.authenticateAndResendOTPwithBENE(resendOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Resends the transaction OTP. It is the only resend call here that returns
        /// FetchResendOTPTXNResponse rather than FetchResendOTPResponse.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchResendOTPTXNResponse ResendOTPWithTXN(MobHelper.FetchResendOTPTxnRequest resendOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchResendOTPTXNResponse objResponse = new MobHelper.FetchResendOTPTXNResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) ||
                string.IsNullOrEmpty(resendOTP.serviceName) ||
                string.IsNullOrEmpty(resendOTP.dateStamp) ||
                string.IsNullOrEmpty(resendOTP.DeviceId) ||
                string.IsNullOrEmpty(resendOTP.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // Has no try block, like the other OTP methods, so exceptions reach the runtime.
                objResponse = objHelper.authenticateAndResendOTPwithTXN(resendOTP);
            }
            GC.Collect();
            return objResponse;
        }
        
        /// <summary>
        /// Plain OTP resend. It requires DeviceId, Phone and CompanyCode with the common three
        /// fields.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchResendOTPResponse ResendOTP(MobHelper.FetchResendOTPRequest resendOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchResendOTPResponse objResponse = new MobHelper.FetchResendOTPResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) ||
                string.IsNullOrEmpty(resendOTP.serviceName) ||
                string.IsNullOrEmpty(resendOTP.dateStamp) ||
                string.IsNullOrEmpty(resendOTP.DeviceId) ||
                string.IsNullOrEmpty(resendOTP.Phone) ||
                string.IsNullOrEmpty(resendOTP.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // Calls authenticateAndResendOTP and returns its response unchanged.
                objResponse = objHelper.authenticateAndResendOTP(resendOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Resends a registration OTP. It requires CustomerID rather than DeviceId, so it can be
        /// called for a customer record without a device identifier.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchRegResendOTPResponse ResendCustRegOTP(MobHelper.FetchRegResendOTPRequest custResendOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchRegResendOTPResponse objResponse = new MobHelper.FetchRegResendOTPResponse();
            if (string.IsNullOrEmpty(custResendOTP.signature) ||
                string.IsNullOrEmpty(custResendOTP.serviceName) ||
                string.IsNullOrEmpty(custResendOTP.dateStamp) ||
                string.IsNullOrEmpty(custResendOTP.CustomerID) ||
                string.IsNullOrEmpty(custResendOTP.CompanyCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The response type, FetchRegResendOTPResponse, is specific to this registration
                // flow.
                objResponse = objHelper.authenticateAndCustRegResendOTP(custResendOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Plain OTP verification. It requires DeviceId, Phone and OTP but not CompanyCode.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchOTPResponse VerifyOTP(MobHelper.FetchOTPRequest verifyOTP)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchOTPResponse objResponse = new MobHelper.FetchOTPResponse();
            if (string.IsNullOrEmpty(verifyOTP.signature) ||
                string.IsNullOrEmpty(verifyOTP.serviceName) ||
                string.IsNullOrEmpty(verifyOTP.dateStamp) ||
                string.IsNullOrEmpty(verifyOTP.DeviceId) ||
                string.IsNullOrEmpty(verifyOTP.Phone) ||
                string.IsNullOrEmpty(verifyOTP.OTP))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // Calls authenticateAndVerifyOTP, which returns the FetchOTPResponse that the
                // other verification calls also return.
                objResponse = objHelper.authenticateAndVerifyOTP(verifyOTP);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Authenticates by user name and returns customer data in one call. It has the same four
        /// required fields as AuthenticateUser and no try block.
        /// </summary>
        [WebMethod]
        public MobHelper.AuthenticateAndFetchDataResponse AuthenticateAndFetchCustomerDetails(MobHelper.SignatureData signatureData)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.AuthenticateAndFetchDataResponse objResponse = new MobHelper.AuthenticateAndFetchDataResponse();
            if (string.IsNullOrEmpty(signatureData.signature) ||
                string.IsNullOrEmpty(signatureData.serviceName) ||
                string.IsNullOrEmpty(signatureData.dateStamp) ||
                string.IsNullOrEmpty(signatureData.UserName))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                // On rejection, latestDataFetchTime is today's UTC date with the time part set to
                // midnight, formatted in the server's current culture. For example, a call at
                // 17:45 UTC reports that same day at 00:00:00, or at 12:00:00 AM under an en-US
                // culture.
                objResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // On success, latestDataFetchTime is whatever the helper sets, because the whole
                // object is replaced.
                objResponse = objHelper.AuthenticateUserAndFetchCustomer(signatureData);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// PIN-based version of AuthenticateAndFetchCustomerDetails. It requires mPIN instead of
        /// UserName and sets the same midnight-UTC latestDataFetchTime on rejection.
        /// </summary>
        [WebMethod]
        public MobHelper.AuthenticateAndFetchDataResponse AuthenticateAndFetchCustomerDetailsWithPIN(MobHelper.SignatureDataMPIN signatureDataWithPIN)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.AuthenticateAndFetchDataResponse objResponse = new MobHelper.AuthenticateAndFetchDataResponse();
            if (string.IsNullOrEmpty(signatureDataWithPIN.signature) ||
                string.IsNullOrEmpty(signatureDataWithPIN.serviceName) ||
                string.IsNullOrEmpty(signatureDataWithPIN.dateStamp) ||
                string.IsNullOrEmpty(signatureDataWithPIN.mPIN))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                objResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Calls AuthenticateUserAndFetchCustomerWithMPIN. There is no try block, so
                // exceptions from it reach the runtime.
                objResponse = objHelper.AuthenticateUserAndFetchCustomerWithMPIN(signatureDataWithPIN);
            }
            GC.Collect();
            return objResponse;
        }




        /// <summary>
        /// Lists beneficiaries. Exceptions are both logged and returned, and the check includes
        /// CustomerID read through ToString().
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBeneficiaryResponse FetchBeneficiaryList(MobHelper.FetchBeneficiaryRequest fetchBeneficiaryRequest)
        {
            MobHelper.FetchBeneficiaryResponse objResponse = new MobHelper.FetchBeneficiaryResponse();
            try
            {
                
                // CustomerID is tested through ToString(). For a numeric type that text is never
                // empty (0 gives "0"), so the test cannot reject it. If CustomerID is null,
                // ToString throws into the catch below.
                if (string.IsNullOrEmpty(fetchBeneficiaryRequest.signature) ||
                   string.IsNullOrEmpty(fetchBeneficiaryRequest.serviceName) ||
                   string.IsNullOrEmpty(fetchBeneficiaryRequest.dateStamp) ||
                   string.IsNullOrEmpty(fetchBeneficiaryRequest.CustomerID.ToString()) ||
                   string.IsNullOrEmpty(fetchBeneficiaryRequest.CompanyCode))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.AuthenticateUserAndFetchBene(fetchBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the error log before the response is set, so the
                // stack trace is kept even though the client receives only the message.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchBeneficiaryList error" + Convert.ToString(ex.ToString()));
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists products. It requires currency, DeliveryType and DestCountry in addition to
        /// signatureReceived, serviceName, dateStamp and cmpyCode, which makes seven fields in all.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchProductResponse FetchProductList(MobHelper.FetchProductRequest fetchProductRequest)
        {
            MobHelper.FetchProductResponse objResponse = new MobHelper.FetchProductResponse();
            try
            {

                if (string.IsNullOrEmpty(fetchProductRequest.signatureReceived) ||
                   string.IsNullOrEmpty(fetchProductRequest.serviceName) ||
                   string.IsNullOrEmpty(fetchProductRequest.dateStamp) ||
                   string.IsNullOrEmpty(fetchProductRequest.cmpyCode) ||
                   string.IsNullOrEmpty(fetchProductRequest.currency) ||
                   string.IsNullOrEmpty(fetchProductRequest.DeliveryType) ||
                   string.IsNullOrEmpty(fetchProductRequest.DestCountry))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The helper method is AuthenticateUserAndFetchProductDLL, so the product list
                    // and any authentication happen in a single helper call.
                    objResponse = helper.AuthenticateUserAndFetchProductDLL(fetchProductRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Lists branches through AuthenticateUserAndFetchBranchDLL. No bank field is among the
        /// checked ones, only signatureReceived, serviceName, dateStamp, cmpyCode and customerID.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBranchResponse FetchBranchListByBank(MobHelper.FetchBranchRequest reqBranch)
        {
            MobHelper.FetchBranchResponse objResponse = new MobHelper.FetchBranchResponse();
            try
            {

                if (string.IsNullOrEmpty(reqBranch.signatureReceived) ||
                   string.IsNullOrEmpty(reqBranch.serviceName) ||
                   string.IsNullOrEmpty(reqBranch.dateStamp) ||
                   string.IsNullOrEmpty(reqBranch.cmpyCode) ||
                   string.IsNullOrEmpty(reqBranch.customerID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Any bank identifier the request carries reaches the helper unchecked.
                    objResponse = helper.AuthenticateUserAndFetchBranchDLL(reqBranch);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Lists banks through AuthenticateUserAndFetchBankDLL. It has the same five required
        /// fields as the branch list, and the country is not among them.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBeneficiaryBankResponse FetchBankListByCou(MobHelper.FetchBankRequest reqBank)
        {
            MobHelper.FetchBeneficiaryBankResponse objResponse = new MobHelper.FetchBeneficiaryBankResponse();
            try
            {

                if (string.IsNullOrEmpty(reqBank.signatureReceived) ||
                   string.IsNullOrEmpty(reqBank.serviceName) ||
                   string.IsNullOrEmpty(reqBank.dateStamp) ||
                   string.IsNullOrEmpty(reqBank.cmpyCode) ||
                   string.IsNullOrEmpty(reqBank.customerID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Returns a FetchBeneficiaryBankResponse, a different type from the branch
                    // list's FetchBranchResponse.
                    objResponse = helper.AuthenticateUserAndFetchBankDLL(reqBank);
                    
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Lists states through AuthenticateUserAndFetchStateDLL. The check is the same as for
        /// banks and branches.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBeneStateResponse FetchStateListByBank(MobHelper.FetchStateRequest reqState)
        {
            MobHelper.FetchBeneStateResponse objResponse = new MobHelper.FetchBeneStateResponse();
            try
            {

                if (string.IsNullOrEmpty(reqState.signatureReceived) ||
                   string.IsNullOrEmpty(reqState.serviceName) ||
                   string.IsNullOrEmpty(reqState.dateStamp) ||
                   string.IsNullOrEmpty(reqState.cmpyCode) ||
                   string.IsNullOrEmpty(reqState.customerID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {

                    // The helper's FetchBeneStateResponse replaces the empty one only when all
                    // five fields are present.
                    objResponse = helper.AuthenticateUserAndFetchStateDLL(reqState);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists districts through AuthenticateUserAndFetchDistDLL. The state to search in is not
        /// among the checked fields.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBeneDistrictResponse FetchDistListByState(MobHelper.FetchDistrictRequest reqDist)
        {
            MobHelper.FetchBeneDistrictResponse objResponse = new MobHelper.FetchBeneDistrictResponse();
            try
            {

                if (string.IsNullOrEmpty(reqDist.signatureReceived) ||
                   string.IsNullOrEmpty(reqDist.serviceName) ||
                   string.IsNullOrEmpty(reqDist.dateStamp) ||
                   string.IsNullOrEmpty(reqDist.cmpyCode) ||
                   string.IsNullOrEmpty(reqDist.customerID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // This is the last of the four list lookups that share the
                    // signatureReceived/cmpyCode/customerID check.
                    objResponse = helper.AuthenticateUserAndFetchDistDLL(reqDist);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }





        /// <summary>
        /// Adds a beneficiary. It requires CustomerID through ToString(), CompanyCode and DeviceId,
        /// in addition to the common three fields.
        /// </summary>
        [WebMethod]
        public MobHelper.AddBeneficiaryResponse AddBeneficiary(MobHelper.AddBeneficiaryRequest addBeneficiaryRequest)
        {
            MobHelper.AddBeneficiaryResponse objResponse = new MobHelper.AddBeneficiaryResponse();
            try
            {
               
                if (string.IsNullOrEmpty(addBeneficiaryRequest.signature) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.serviceName) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.dateStamp) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.CustomerID.ToString()) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.CompanyCode) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.DeviceId)
                   )
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The beneficiary details themselves are not checked here. Only the
                    // identifying fields above decide whether the helper is called.
                    objResponse = helper.AuthenticateUserAndAddBeneficiary(addBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Deletes a beneficiary. The parameter keeps the name addBeneficiaryRequest although its
        /// type is DeleteBeneficiaryRequest, and it is passed to AuthenticateUserDeleteBeneficiary.
        /// </summary>
        [WebMethod]
        public MobHelper.DeleteBeneficiaryResponse DeleteBeneficiary(MobHelper.DeleteBeneficiaryRequest addBeneficiaryRequest)
        {
            MobHelper.DeleteBeneficiaryResponse objResponse = new MobHelper.DeleteBeneficiaryResponse();
            try
            {

                // The required fields are the same as AddBeneficiary's. Which beneficiary to
                // delete is not among them.
                if (string.IsNullOrEmpty(addBeneficiaryRequest.signature) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.serviceName) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.dateStamp) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.CustomerID.ToString()) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.CompanyCode) ||
                   string.IsNullOrEmpty(addBeneficiaryRequest.DeviceId)
                   )
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.AuthenticateUserDeleteBeneficiary(addBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Updates a beneficiary by reusing the add request and response types. Unlike
        /// AddBeneficiary it does not require CompanyCode, so an update without a company code
        /// still reaches AuthenticateUserUpdateBeneficiary.
        /// </summary>
        [WebMethod]
        public MobHelper.AddBeneficiaryResponse UpdateBeneficiary(MobHelper.AddBeneficiaryRequest updateBeneRequest)
        {
            MobHelper.AddBeneficiaryResponse objResponse = new MobHelper.AddBeneficiaryResponse();
            try
            {
                
                if (string.IsNullOrEmpty(updateBeneRequest.signature) ||
                   string.IsNullOrEmpty(updateBeneRequest.serviceName) ||
                   string.IsNullOrEmpty(updateBeneRequest.dateStamp) ||
                   string.IsNullOrEmpty(updateBeneRequest.CustomerID.ToString()) ||
                   string.IsNullOrEmpty(updateBeneRequest.DeviceId)
                   )
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Returns an AddBeneficiaryResponse, so add and update results share one
                    // shape.
                    objResponse = helper.AuthenticateUserUpdateBeneficiary(updateBeneRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Displays rates. It requires customerID through ToString() and DeviceId, but not
        /// CompanyCode.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchRateResponse DisplayRate(MobHelper.FetchRateRequest objRate)
        {
            MobHelper.FetchRateResponse objResponse = new MobHelper.FetchRateResponse();
            try
            {
              
                if (string.IsNullOrEmpty(objRate.signature) ||
                   string.IsNullOrEmpty(objRate.serviceName) ||
                   string.IsNullOrEmpty(objRate.dateStamp) ||
                   string.IsNullOrEmpty(objRate.customerID.ToString()) ||
                   string.IsNullOrEmpty(objRate.DeviceId))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The rate data comes only from AuthenticateUserDisplayRate. This method does
                    // not calculate anything.
                    objResponse = helper.AuthenticateUserDisplayRate(objRate);
                   
                }
            }
            catch (Exception ex)
            {
              
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Returns a beneficiary rate. LCAmount is required as a string, and only its presence is
        /// checked: a value such as "abc" passes here just as "100.50" does.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchBeneRateResponse FetchBeneficiaryRate(MobHelper.FetchBeneRateRequest objbeneRate)
        {
            MobHelper.FetchBeneRateResponse objResponse = new MobHelper.FetchBeneRateResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objbeneRate.signature) ||
                   string.IsNullOrEmpty(objbeneRate.serviceName) ||
                   string.IsNullOrEmpty(objbeneRate.dateStamp) ||
                   string.IsNullOrEmpty(objbeneRate.customerID.ToString()) ||
                   string.IsNullOrEmpty(objbeneRate.DeviceId)||
                   string.IsNullOrEmpty(objbeneRate.LCAmount))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Any conversion of LCAmount into a number is not done in this method. The
                    // helper receives the text as sent.
                    objResponse = helper.AuthenticateBeneRate(objbeneRate);
                   
                }
            }
            catch (Exception ex)
            {
               
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Returns a transaction receipt. Like VerifyNewCustOTP, it takes ip and BrowserAgent as
        /// separate unchecked parameters and passes both through to the helper.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchTxnReceiptResponse FetchTXNReceipt(MobHelper.FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            MobHelper.FetchTxnReceiptResponse objResponse = new MobHelper.FetchTxnReceiptResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objReceipt.signature) ||
                   string.IsNullOrEmpty(objReceipt.serviceName) ||
                   string.IsNullOrEmpty(objReceipt.dateStamp) ||
                   string.IsNullOrEmpty(objReceipt.customerID.ToString()) ||
                   string.IsNullOrEmpty(objReceipt.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // These are the same ip and agent values the client sent, not ones read from
                    // the request context.
                    objResponse = helper.FetchTXNReceipt(objReceipt, ip, BrowserAgent);
                    
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Returns a school transaction receipt with the same five required fields as
        /// FetchTXNReceipt, but without the ip and agent parameters.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchTxnSchReceiptResponse FetchTXNSchoolReceipt(MobHelper.FetchTxnSchReceiptRequest objReceipt)
        {
            MobHelper.FetchTxnSchReceiptResponse objResponse = new MobHelper.FetchTxnSchReceiptResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objReceipt.signature) ||
                   string.IsNullOrEmpty(objReceipt.serviceName) ||
                   string.IsNullOrEmpty(objReceipt.dateStamp) ||
                   string.IsNullOrEmpty(objReceipt.customerID.ToString()) ||
                   string.IsNullOrEmpty(objReceipt.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The helper method is FetchTXNSchoolReceipt. The response type
                    // FetchTxnSchReceiptResponse is separate from the plain receipt type.
                    objResponse = helper.FetchTXNSchoolReceipt(objReceipt);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Lists schools through AuthenticateUserSchoolList. It requires customerID and DeviceId
        /// with the common three fields.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchSchoolListResponse SchoolList(MobHelper.FetchSchoolListRequest objSchool)
        {
            MobHelper.FetchSchoolListResponse objResponse = new MobHelper.FetchSchoolListResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objSchool.signature) ||
                   string.IsNullOrEmpty(objSchool.serviceName) ||
                   string.IsNullOrEmpty(objSchool.dateStamp) ||
                   string.IsNullOrEmpty(objSchool.customerID.ToString()) ||
                   string.IsNullOrEmpty(objSchool.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The school list is returned as the helper builds it, and this method does
                    // not filter it.
                    objResponse = helper.AuthenticateUserSchoolList(objSchool);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Returns school application fee data through AuthenticateUserSchoolApplFee. The response
        /// type is FetchSchoolFeeStudResponse even though the request is an application-fee
        /// request.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchSchoolFeeStudResponse SchoolApplFee(MobHelper.FetchSchoolApplFeeRequest objSclAppFee)
        {
            MobHelper.FetchSchoolFeeStudResponse objResponse = new MobHelper.FetchSchoolFeeStudResponse();
            try
            {
                
                if (string.IsNullOrEmpty(objSclAppFee.signature) ||
                   string.IsNullOrEmpty(objSclAppFee.serviceName) ||
                   string.IsNullOrEmpty(objSclAppFee.dateStamp) ||
                   string.IsNullOrEmpty(objSclAppFee.customerID.ToString()) ||
                   string.IsNullOrEmpty(objSclAppFee.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // No school or student identifier is among the checked fields.
                    objResponse = helper.AuthenticateUserSchoolApplFee(objSclAppFee);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Returns the school fee grid through AuthenticateUserSchoolFeeList, using the same
        /// five-field check as the other school calls.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchSchoolFeeGridResponse SchoolFeeList(MobHelper.FetchSchoolFeeGridRequest objSclFeeList)
        {
            MobHelper.FetchSchoolFeeGridResponse objResponse = new MobHelper.FetchSchoolFeeGridResponse();
            try
            {
              
                if (string.IsNullOrEmpty(objSclFeeList.signature) ||
                   string.IsNullOrEmpty(objSclFeeList.serviceName) ||
                   string.IsNullOrEmpty(objSclFeeList.dateStamp) ||
                   string.IsNullOrEmpty(objSclFeeList.customerID.ToString()) ||
                   string.IsNullOrEmpty(objSclFeeList.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The grid the helper returns is passed on unchanged.
                    objResponse = helper.AuthenticateUserSchoolFeeList(objSclFeeList);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Adds a student. It requires deviceId in lower case, unlike the DeviceId of the other
        /// school requests.
        /// </summary>
        [WebMethod]
        public MobHelper.AddStudentResponse InsertStudent(MobHelper.AddStudentRequest objAddStud)
        {
            MobHelper.AddStudentResponse objResponse = new MobHelper.AddStudentResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objAddStud.signature) ||
                   string.IsNullOrEmpty(objAddStud.serviceName) ||
                   string.IsNullOrEmpty(objAddStud.dateStamp) ||
                   string.IsNullOrEmpty(objAddStud.customerID.ToString()) ||
                   string.IsNullOrEmpty(objAddStud.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Student details are not checked here. Only the identifying fields decide
                    // whether AuthenticateUserInsertStud is called.
                    objResponse = helper.AuthenticateUserInsertStud(objAddStud);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Records a school fee transaction. It has a second check after the common one: the
        /// student list must not be empty.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchSchoolFeeTxnResponse InsertSchoolFeeTxn(MobHelper.AddSchoolFeeTxnRequest objSchoolTxn)
        {
            MobHelper.FetchSchoolFeeTxnResponse objResponse = new MobHelper.FetchSchoolFeeTxnResponse();
            try
            {
               
                // CustomerID is read with a capital C and ID here, unlike the customerID of the
                // other school requests.
                if (string.IsNullOrEmpty(objSchoolTxn.signature) ||
                   string.IsNullOrEmpty(objSchoolTxn.serviceName) ||
                   string.IsNullOrEmpty(objSchoolTxn.dateStamp) ||
                   string.IsNullOrEmpty(objSchoolTxn.CustomerID.ToString()) ||
                   string.IsNullOrEmpty(objSchoolTxn.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");

                }
                else if (objSchoolTxn.jsonString.Count == 0)
                {
                    // Uses code 3 instead of the 0 used by every other validation failure in this
                    // class, so clients can tell an empty student list apart from a missing field.
                    objResponse.ApiResponse = helper.GetApiResponse(3, "FAILURE", "INVALID INPUT FOR STUDENT DETAILS");
                }
                else
                {
                    // Only requests with at least one student entry reach
                    // AuthenticateSchoolFeeTXN.
                    objResponse = helper.AuthenticateSchoolFeeTXN(objSchoolTxn);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Changes a password. It requires both Passwrd and OldPwd, but does not compare them here:
        /// the same value in both fields passes this check.
        /// </summary>
        [WebMethod]
        public MobHelper.UserChangePwdResponse ChangePassword(MobHelper.UserChangePwdRequest objUser)
        {
            MobHelper.UserChangePwdResponse objResponse = new MobHelper.UserChangePwdResponse();
            try
            {
              
                if (string.IsNullOrEmpty(objUser.signature) ||
                   string.IsNullOrEmpty(objUser.serviceName) ||
                   string.IsNullOrEmpty(objUser.dateStamp) ||
                   string.IsNullOrEmpty(objUser.customerID.ToString()) ||
                   string.IsNullOrEmpty(objUser.DeviceId) ||
                   string.IsNullOrEmpty(objUser.Passwrd) ||
                   string.IsNullOrEmpty(objUser.OldPwd))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Checking the old password against the stored one, and storing the new one,
                    // both happen inside AuthenticateUserChangePwd.
                    objResponse = helper.AuthenticateUserChangePwd(objUser);
                 
                }
            }
            catch (Exception ex)
            {
                
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }






        /// <summary>
        /// Creates a remittance. REMITTERID, RMFCAmount, RMLCAmt and RMRate are required as
        /// strings, with presence checked only. CompanyCode is not required, and there is no try
        /// block.
        /// </summary>
        [WebMethod]
        public MobHelper.AddTransactionResponse Remittance(MobHelper.AddTransactionRequest RemittanceRequest)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.AddTransactionResponse objResponse = new MobHelper.AddTransactionResponse();
            // The amounts and the rate are not parsed or compared here, so an RMFCAmount that does
            // not match RMLCAmt times RMRate passes this check.
            if (string.IsNullOrEmpty(RemittanceRequest.signature) ||
                string.IsNullOrEmpty(RemittanceRequest.serviceName) ||
                string.IsNullOrEmpty(RemittanceRequest.dateStamp) ||
                string.IsNullOrEmpty(RemittanceRequest.DeviceId) ||
                string.IsNullOrEmpty(RemittanceRequest.REMITTERID) ||
                string.IsNullOrEmpty(RemittanceRequest.RMFCAmount) ||
                string.IsNullOrEmpty(RemittanceRequest.RMLCAmt) ||
                string.IsNullOrEmpty(RemittanceRequest.RMRate))

            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // AddRemittance gets the request as sent, and its result is returned without any
                // check.
                objResponse = objHelper.AddRemittance(RemittanceRequest);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Updates a remittance's status. It requires REMITTERID, Status and txnRefNo, so a status
        /// change always names the transaction reference.
        /// </summary>
        [WebMethod]
        public MobHelper.TransactionStatusUpdateResponse RemittanceUpdateStatus(MobHelper.TransactionStatusUpdateRequest reqconfirmRemittance)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.TransactionStatusUpdateResponse objResponse = new MobHelper.TransactionStatusUpdateResponse();
            if (string.IsNullOrEmpty(reqconfirmRemittance.signature) ||
                string.IsNullOrEmpty(reqconfirmRemittance.serviceName) ||
                string.IsNullOrEmpty(reqconfirmRemittance.dateStamp) ||
                string.IsNullOrEmpty(reqconfirmRemittance.DeviceId) ||
                string.IsNullOrEmpty(reqconfirmRemittance.REMITTERID) ||
                string.IsNullOrEmpty(reqconfirmRemittance.Status) ||
                string.IsNullOrEmpty(reqconfirmRemittance.txnRefNo))

            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The Status text is passed through as sent. Which values are accepted is not
                // decided in this method.
                objResponse = objHelper.RemittanceStatusUpdate(reqconfirmRemittance);
            }
            GC.Collect();
            return objResponse;
        }






        /// <summary>
        /// Returns transaction status. The web method's name differs from the helper it calls,
        /// FetchTransactions.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchTxnStatusResponse DisplayTransactionStatus(MobHelper.FetchTransactionStatusRequest objTransactionStatus)
        {
            MobHelper.FetchTxnStatusResponse objResponse = new MobHelper.FetchTxnStatusResponse();
            try
            {
               
                if (string.IsNullOrEmpty(objTransactionStatus.signature) ||
                   string.IsNullOrEmpty(objTransactionStatus.serviceName) ||
                   string.IsNullOrEmpty(objTransactionStatus.dateStamp) ||
                   string.IsNullOrEmpty(objTransactionStatus.customerID.ToString()) ||
                   string.IsNullOrEmpty(objTransactionStatus.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // This method does not filter or page the transactions, so the helper's result
                    // is the client's result.
                    objResponse = helper.FetchTransactions(objTransactionStatus);
                  
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists partner companies through helper.FetchLPCmpy. It requires customerID through
        /// ToString() and DeviceId.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchLPCmpyResponse DisplayLPartnerList(MobHelper.FetchLPCmpyRequest objLpcmpy)
        {
            MobHelper.FetchLPCmpyResponse objResponse = new MobHelper.FetchLPCmpyResponse();
            try
            {
                
                if (string.IsNullOrEmpty(objLpcmpy.signature) ||
                   string.IsNullOrEmpty(objLpcmpy.serviceName) ||
                   string.IsNullOrEmpty(objLpcmpy.dateStamp) ||
                   string.IsNullOrEmpty(objLpcmpy.customerID.ToString()) ||
                   string.IsNullOrEmpty(objLpcmpy.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Returns a FetchLPCmpyResponse built entirely by the helper.
                    objResponse = helper.FetchLPCmpy(objLpcmpy);
                    
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Verifies a promotion code. It requires customerUniqueID as well as customerID, which
        /// makes it one of the few calls that need both identifiers.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchPromoCodeResponse VerifyPromotionCode(MobHelper.FetchPromoCodeRequest objPromo)
        {
            MobHelper.FetchPromoCodeResponse objResponse = new MobHelper.FetchPromoCodeResponse();
            try
            {
               
                // The promotion code itself is not among the checked fields, so an empty code
                // still reaches VerifyPromotionCode.
                if (string.IsNullOrEmpty(objPromo.signature) ||
                    string.IsNullOrEmpty(objPromo.customerUniqueID) ||
                   string.IsNullOrEmpty(objPromo.serviceName) ||
                   string.IsNullOrEmpty(objPromo.dateStamp) ||
                   string.IsNullOrEmpty(objPromo.customerID.ToString()) ||
                   string.IsNullOrEmpty(objPromo.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.VerifyPromotionCode(objPromo);
                    
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists mobile branches. It requires CompanyCode and DeviceID but no customer identifier,
        /// so it works before a customer is known.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchMobBranchResponse FetchMobileBranch(MobHelper.FetchMobBranchRequest fetchMobBr)
        {
            MobHelper.FetchMobBranchResponse objResponse = new MobHelper.FetchMobBranchResponse();
            try
            {
                
                if (string.IsNullOrEmpty(fetchMobBr.signature) ||
                   string.IsNullOrEmpty(fetchMobBr.serviceName) ||
                   string.IsNullOrEmpty(fetchMobBr.dateStamp) ||
                   string.IsNullOrEmpty(fetchMobBr.CompanyCode) ||
                   string.IsNullOrEmpty(fetchMobBr.DeviceID))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Whatever the helper returns is passed back without inspection.
                    objResponse = helper.FetchMobileBranch(fetchMobBr);
                  
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Records a loyalty redemption. The check covers only the common three fields, companyCode
        /// and deviceId, and neither the customer nor the points amount.
        /// </summary>
        [WebMethod]
        public MobHelper.AddCustomerLoyaltyRedeemResponse AddCustomerLoyaltyRedeem(MobHelper.AddCustomerLoyaltyRedeemRequest loyalityPointRedeemRequest)
        {
            MobHelper.AddCustomerLoyaltyRedeemResponse objResponse = new MobHelper.AddCustomerLoyaltyRedeemResponse();
            try
            {
                
                if (string.IsNullOrEmpty(loyalityPointRedeemRequest.signature) ||
                   string.IsNullOrEmpty(loyalityPointRedeemRequest.serviceName) ||
                   string.IsNullOrEmpty(loyalityPointRedeemRequest.dateStamp) ||
                   string.IsNullOrEmpty(loyalityPointRedeemRequest.companyCode) ||
                   string.IsNullOrEmpty(loyalityPointRedeemRequest.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Any point balance check happens inside AddCustomerLoyaltyRedeem, not in this
                    // method.
                    objResponse = helper.AddCustomerLoyaltyRedeem(loyalityPointRedeemRequest);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Approves a merchant redemption with the same five-field check as
        /// AddCustomerLoyaltyRedeem.
        /// </summary>
        [WebMethod]
        public MobHelper.AddMerchantRedeemResponse AddMerchantRedeemApprove(MobHelper.AddMerchantRedeemRequest MerchantRedeemApprove)
        {
            MobHelper.AddMerchantRedeemResponse objResponse = new MobHelper.AddMerchantRedeemResponse();
            try
            {

                if (string.IsNullOrEmpty(MerchantRedeemApprove.signature) ||
                   string.IsNullOrEmpty(MerchantRedeemApprove.serviceName) ||
                   string.IsNullOrEmpty(MerchantRedeemApprove.dateStamp) ||
                   string.IsNullOrEmpty(MerchantRedeemApprove.companyCode) ||
                   string.IsNullOrEmpty(MerchantRedeemApprove.deviceId))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The approval is done entirely by helper.AddMerchantRedeemApprove.
                    objResponse = helper.AddMerchantRedeemApprove(MerchantRedeemApprove);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Changes a customer's loyalty status. The new status value is not among the checked
        /// fields.
        /// </summary>
        [WebMethod]
        public MobHelper.UpdateCustomerLoyalityStatusResponse UpdateCustomerLoyaltyStatus(MobHelper.UpdateCustomerLoyalityStatusRequest ChangeCustomerLoyaltyStatus)
        {
            MobHelper.UpdateCustomerLoyalityStatusResponse objResponse = new MobHelper.UpdateCustomerLoyalityStatusResponse();
            try
            {
                
                if (string.IsNullOrEmpty(ChangeCustomerLoyaltyStatus.signature) ||
                   string.IsNullOrEmpty(ChangeCustomerLoyaltyStatus.serviceName) ||
                   string.IsNullOrEmpty(ChangeCustomerLoyaltyStatus.dateStamp) ||
                   string.IsNullOrEmpty(ChangeCustomerLoyaltyStatus.companyCode) ||
                   string.IsNullOrEmpty(ChangeCustomerLoyaltyStatus.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The helper's response, UpdateCustomerLoyalityStatusResponse, is returned
                    // unchanged.
                    objResponse = helper.UpdateCustomerLoyaltyStatus(ChangeCustomerLoyaltyStatus);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Lists merchants. companyCode is tested through ToString(): for a string that returns the
        /// same text, so an empty string still fails the test, while null throws into the catch.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchMerchantResponse DisplayMerchantList(MobHelper.FetchMerchantRequest MerchantList)
        {
            MobHelper.FetchMerchantResponse objResponse = new MobHelper.FetchMerchantResponse();
            try
            {
                
                if (string.IsNullOrEmpty(MerchantList.signature) ||
                   string.IsNullOrEmpty(MerchantList.serviceName) ||
                   string.IsNullOrEmpty(MerchantList.dateStamp) ||
                   string.IsNullOrEmpty(MerchantList.companyCode.ToString()) ||
                   string.IsNullOrEmpty(MerchantList.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Calls DisplayMerchantList on the helper, which has the same name as this web
                    // method.
                    objResponse = helper.DisplayMerchantList(MerchantList);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Adds a transaction receipt. On an exception it returns the message and then writes the
        /// full exception to a receipt-download trace log.
        /// </summary>
        [WebMethod]
        public MobHelper.AddTransReceiptResponse AddTransReceipt(MobHelper.AddTransReceiptRequest TransReceipt)
        {
            MobHelper.AddTransReceiptResponse objResponse = new MobHelper.AddTransReceiptResponse();
            try
            {
                
                if (string.IsNullOrEmpty(TransReceipt.signature) ||
                   string.IsNullOrEmpty(TransReceipt.serviceName) ||
                   string.IsNullOrEmpty(TransReceipt.dateStamp) ||

                   string.IsNullOrEmpty(TransReceipt.companyCode) ||
               
                   string.IsNullOrEmpty(TransReceipt.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.AddTransReceipt(TransReceipt);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
                // Logged under a different log name from the second-service error log used by
                // registration and beneficiary calls.
                AppLog.TraceService("MobileAPIReceiptDownloadErrorLog", "AddTransReceipt" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return objResponse;
        }




        /// <summary>
        /// Starts pre-registration. It requires the same seven kinds of field as
        /// ActivateUserAccount, with IDNo in place of cprno, and sets customerId to FAILURE on
        /// rejection.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchPreRegistrationResponse PreRegistration(MobHelper.FetchPreRegistrationRequest PreRegistrationData)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchPreRegistrationResponse objResponse = new MobHelper.FetchPreRegistrationResponse();
            try
            {
                if (string.IsNullOrEmpty(PreRegistrationData.signature) ||
                    string.IsNullOrEmpty(PreRegistrationData.serviceName) ||
                    string.IsNullOrEmpty(PreRegistrationData.dateStamp) ||
                    string.IsNullOrEmpty(PreRegistrationData.IDNo) ||
                    string.IsNullOrEmpty(PreRegistrationData.DeviceId) ||
                    string.IsNullOrEmpty(PreRegistrationData.Phone) ||
                    string.IsNullOrEmpty(PreRegistrationData.CompanyCode))
                {
                    objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                    objResponse.customerId = "FAILURE";
                }
                else
                {
                    // Uses the local objHelper, as the other authentication-style calls do. Its
                    // catch does not log, unlike ActivateUserAccount's.
                    objResponse = objHelper.PreRegistration(PreRegistrationData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Verifies the pre-registration OTP. It requires DeviceId, Phone and OTP, has no
        /// CompanyCode check and has no try block.
        /// </summary>
        [WebMethod]
        public MobHelper.PreRegistrationOTPResponse PreRegVerifyOTP(MobHelper.PreRegistrationOTPRequest PreRegVerify)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.PreRegistrationOTPResponse objResponse = new MobHelper.PreRegistrationOTPResponse();
            if (string.IsNullOrEmpty(PreRegVerify.signature) ||
                string.IsNullOrEmpty(PreRegVerify.serviceName) ||
                string.IsNullOrEmpty(PreRegVerify.dateStamp) ||
                string.IsNullOrEmpty(PreRegVerify.DeviceId) ||
                string.IsNullOrEmpty(PreRegVerify.Phone) ||
                string.IsNullOrEmpty(PreRegVerify.OTP))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
            }
            else
            {
                // The response type PreRegistrationOTPResponse is separate from the other OTP
                // responses.
                objResponse = objHelper.PreRegVerifyOTP(PreRegVerify);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Registers a new customer. Only the common three fields, CompanyCode and DeviceId are
        /// checked, so the registration details pass through unchecked.
        /// </summary>
        [WebMethod]
        public MobHelper.NewCustomerRegResponse NewCustomerRegistration(MobHelper.NewCustomerRegRequest CustomerRegistration)
        {
            MobHelper.NewCustomerRegResponse objResponse = new MobHelper.NewCustomerRegResponse();
            try
            {
              
                if (string.IsNullOrEmpty(CustomerRegistration.signature) ||
                   string.IsNullOrEmpty(CustomerRegistration.serviceName) ||
                   string.IsNullOrEmpty(CustomerRegistration.dateStamp) ||
                   string.IsNullOrEmpty(CustomerRegistration.CompanyCode) ||
                   string.IsNullOrEmpty(CustomerRegistration.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // NewCustomerRegistration on the helper receives the whole request, including
                    // fields not checked here.
                    objResponse = helper.NewCustomerRegistration(CustomerRegistration);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Uploads a video. The check does not look at the video content, so an empty payload
        /// passes as long as the five identifying fields are present.
        /// </summary>
        [WebMethod]
        public MobHelper.VideoUploadResponse VideoUpload(MobHelper.VideoUploadRequest VideoUploadData)
        {
            MobHelper.VideoUploadResponse objResponse = new MobHelper.VideoUploadResponse();
            try
            {
                
                if (string.IsNullOrEmpty(VideoUploadData.signature) ||
                   string.IsNullOrEmpty(VideoUploadData.serviceName) ||
                   string.IsNullOrEmpty(VideoUploadData.dateStamp) ||
                   string.IsNullOrEmpty(VideoUploadData.CompanyCode) ||
                   string.IsNullOrEmpty(VideoUploadData.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Whatever the helper does with the payload, this method returns its response
                    // as is.
                    objResponse = helper.VideoUpload(VideoUploadData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Uploads an image with the same five-field check as VideoUpload and DocUpload.
        /// </summary>
        [WebMethod]
        public MobHelper.ImageUploadResponse ImageUpload(MobHelper.ImageUploadRequest ImageUploadData)
        {
            MobHelper.ImageUploadResponse objResponse = new MobHelper.ImageUploadResponse();
            try
            {
              
                if (string.IsNullOrEmpty(ImageUploadData.signature) ||
                   string.IsNullOrEmpty(ImageUploadData.serviceName) ||
                   string.IsNullOrEmpty(ImageUploadData.dateStamp) ||
                   string.IsNullOrEmpty(ImageUploadData.CompanyCode) ||
                   string.IsNullOrEmpty(ImageUploadData.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The helper's ImageUploadResponse replaces the empty one.
                    objResponse = helper.ImageUpload(ImageUploadData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Uploads a document. It is distinct from Docuploads further down, which takes a different
        /// request type with lower-case field names.
        /// </summary>
        [WebMethod]
        public MobHelper.DocUploadResponse DocUpload(MobHelper.DocUploadRequest DocUploadData)
        {
            MobHelper.DocUploadResponse objResponse = new MobHelper.DocUploadResponse();
            try
            {
               
                if (string.IsNullOrEmpty(DocUploadData.signature) ||
                   string.IsNullOrEmpty(DocUploadData.serviceName) ||
                   string.IsNullOrEmpty(DocUploadData.dateStamp) ||
                   string.IsNullOrEmpty(DocUploadData.CompanyCode) ||
                   string.IsNullOrEmpty(DocUploadData.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The upload result comes back as a DocUploadResponse.
                    objResponse = helper.DocUpload(DocUploadData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Approves KYC. It requires CompanyCode and DeviceId only, with the common three fields,
        /// so no identifier of the record being approved is checked here.
        /// </summary>
        [WebMethod]
        public MobHelper.KycApproveResponse KycApprove(MobHelper.KycApproveRequest KycApproveData)
        {
            MobHelper.KycApproveResponse objResponse = new MobHelper.KycApproveResponse();
            try
            {
              
                if (string.IsNullOrEmpty(KycApproveData.signature) ||
                   string.IsNullOrEmpty(KycApproveData.serviceName) ||
                   string.IsNullOrEmpty(KycApproveData.dateStamp) ||
                   string.IsNullOrEmpty(KycApproveData.CompanyCode) ||
                   string.IsNullOrEmpty(KycApproveData.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // The approval itself happens inside helper.KycApprove.
                    objResponse = helper.KycApprove(KycApproveData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }
    
        /// <summary>
        /// Returns rejected KYC data. It requires PreRegID, which places the pre-registration
        /// identifier among the checked fields.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchRejectKycResponse FetchRejectKycData(MobHelper.FetchRejectKycRequest objFetchRejectKycReq)
        {
            MobHelper.FetchRejectKycResponse objResponse = new MobHelper.FetchRejectKycResponse();
            try
            {
                // PreRegID is tested second, before serviceName. Since all tests are joined by ||,
                // the order affects only which null field throws first, not the outcome.
                if (string.IsNullOrEmpty(objFetchRejectKycReq.signature) ||
                     string.IsNullOrEmpty(objFetchRejectKycReq.PreRegID) ||
                   string.IsNullOrEmpty(objFetchRejectKycReq.serviceName) ||
                   string.IsNullOrEmpty(objFetchRejectKycReq.dateStamp) ||
                   string.IsNullOrEmpty(objFetchRejectKycReq.CompanyCode) ||
                   string.IsNullOrEmpty(objFetchRejectKycReq.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {

                    objResponse = helper.FetchRejectKycData(objFetchRejectKycReq);

                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Updates a rejected KYC record. Unlike FetchRejectKycData, it does not require PreRegID.
        /// </summary>
        [WebMethod]
        public MobHelper.UpdateRejectKycResponse UpdateRejectKycOperation(MobHelper.UpdateRejectKycRequest objUpdateRejectKyc)
        {
            MobHelper.UpdateRejectKycResponse objResponse = new MobHelper.UpdateRejectKycResponse();
            try
            {
                if (string.IsNullOrEmpty(objUpdateRejectKyc.signature) ||
                    string.IsNullOrEmpty(objUpdateRejectKyc.serviceName) ||
                    string.IsNullOrEmpty(objUpdateRejectKyc.dateStamp) ||
                    string.IsNullOrEmpty(objUpdateRejectKyc.CompanyCode) ||
                    string.IsNullOrEmpty(objUpdateRejectKyc.DeviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Which record is updated is decided from the request by the helper. This
                    // method does not check it.
                    objResponse = helper.UpdateRejectKycOperation(objUpdateRejectKyc);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Adds a profile picture. Exceptions are returned and also logged to the
        /// receipt-downloader trace log, the same log name EditProfile and Docuploads use.
        /// </summary>
        [WebMethod]
        public MobHelper.AddProfilePicResponse AddProfilePic(MobHelper.AddProfilePicRequest ProfilePic)
        {
            MobHelper.AddProfilePicResponse objResponse = new MobHelper.AddProfilePicResponse();
            try
            {
               
                if (string.IsNullOrEmpty(ProfilePic.signature) ||
                    string.IsNullOrEmpty(ProfilePic.serviceName) ||
                    string.IsNullOrEmpty(ProfilePic.dateStamp) ||
                     string.IsNullOrEmpty(ProfilePic.companyCode) ||
                     string.IsNullOrEmpty(ProfilePic.deviceId))
                    
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.AddProfilePic(ProfilePic);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
                // The response is set before logging, so the client's message does not depend on
                // the log write.
                AppLog.TraceService("MObileAPIReceiptdownloader", "AddProfilePic" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Handles live chat. It requires RemCode, has no try block, and on rejection sets
        /// latestDataFetchTime to midnight of today's UTC date, as the customer-fetch methods do.
        /// </summary>
        [WebMethod]
        public MobHelper.LiveChatResponse LiveChatOpr(MobHelper.LiveChatRequest LiveChat)
        {

            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.LiveChatResponse objResponse = new MobHelper.LiveChatResponse();
          
            if (string.IsNullOrEmpty(LiveChat.signature) ||
                string.IsNullOrEmpty(LiveChat.serviceName) ||
                string.IsNullOrEmpty(LiveChat.dateStamp) ||
                string.IsNullOrEmpty(LiveChat.RemCode))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                objResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Calls LiveChatOpr on the local objHelper and returns its LiveChatResponse.
                objResponse = objHelper.LiveChatOpr(LiveChat);
            }
            GC.Collect();
            return objResponse;
        }
        /// <summary>
        /// Edits a profile. The check covers only the identifying fields, and which profile fields
        /// change is decided by the helper.
        /// </summary>
        [WebMethod]
        public MobHelper.EditProfileResponse EditProfile(MobHelper.EditProfileRequest EditProfile)
        {
            MobHelper.EditProfileResponse objResponse = new MobHelper.EditProfileResponse();
            try
            {
               
                if (string.IsNullOrEmpty(EditProfile.signature) ||
                    string.IsNullOrEmpty(EditProfile.serviceName) ||
                    string.IsNullOrEmpty(EditProfile.dateStamp) ||
                     string.IsNullOrEmpty(EditProfile.companyCode) ||
                     string.IsNullOrEmpty(EditProfile.deviceId))
                    
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.EditProfile(EditProfile);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
                // Logged under the same MObileAPIReceiptdownloader name as AddProfilePic.
                AppLog.TraceService("MObileAPIReceiptdownloader", "EditProfile" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Runs the FetchFCMCheck lookup with the local objHelper. Unlike most local-helper
        /// methods, it wraps the call in a try block.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchFCMCheckResponse FetchFCMCheck(MobHelper.FetchFCMCheckRequest FetchFCMCheckData)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.FetchFCMCheckResponse objResponse = new MobHelper.FetchFCMCheckResponse();
            try
            {  
                if (string.IsNullOrEmpty(FetchFCMCheckData.signature) ||
                string.IsNullOrEmpty(FetchFCMCheckData.serviceName) ||
                string.IsNullOrEmpty(FetchFCMCheckData.dateStamp) ||
                string.IsNullOrEmpty(FetchFCMCheckData.DeviceId) ||
                string.IsNullOrEmpty(FetchFCMCheckData.CompanyCode))
                {
                    objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Returns the helper's FetchFCMCheckResponse as is.
                    objResponse = objHelper.FetchFCMCheck(FetchFCMCheckData);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Writes a KYC log entry and returns the helper's long result. The parameters go through
        /// unchecked, exceptions become -1, and this method forces no garbage collection.
        /// </summary>
        [WebMethod]
        public long KYCIDMISSIONLOG(string IDno,string MobileNo, string ErrorDescription, int Source, string Name)
        {
            try
            {
                return helper.KYCIDMISSIONLOG (IDno, MobileNo, ErrorDescription, Source, Name);
            }
            catch (Exception)
            {
                // A caller cannot tell an exception apart from a helper that itself returns -1,
                // because both produce the same value.
                return -1;
            }
        }

        /// <summary>
        /// Fetches parameters for a product. PdtCode is tested through ToString(), and the response
        /// object is handed to the helper along with the request.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchParameterResponse FetchParameter(MobHelper.FetchParameterRequest FetchParameterData)
        {
            MobHelper.FetchParameterResponse objResponse = new MobHelper.FetchParameterResponse();
            try
            {
                
                // For a numeric PdtCode the text is never empty (0 gives "0"), so this test cannot
                // reject it.
                if (string.IsNullOrEmpty(FetchParameterData.signature) ||
                   string.IsNullOrEmpty(FetchParameterData.serviceName) ||
                    string.IsNullOrEmpty(FetchParameterData.dateStamp) ||
                   string.IsNullOrEmpty(FetchParameterData.PdtCode.ToString()) ||
                   string.IsNullOrEmpty(FetchParameterData.CompanyCode))
                     
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {

                    // The helper receives the same empty response object and returns a response.
                    // Whatever it returns replaces objResponse, whether it is that same object or
                    // another one.
                    objResponse = helper.FetchParameter(FetchParameterData, objResponse);
                    
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;

        }

        /// <summary>
        /// Uploads documents through a request type with lower-case companyCode and deviceId. It is
        /// separate from DocUpload above.
        /// </summary>
        [WebMethod]
        public MobHelper.DocuploadsResponse Docuploads(MobHelper.DocuploadsRequest objDocuploadrequest)
        {
            MobHelper.DocuploadsResponse objResponse = new MobHelper.DocuploadsResponse();
            try
            {
                
                if (string.IsNullOrEmpty(objDocuploadrequest.signature) ||
                   string.IsNullOrEmpty(objDocuploadrequest.serviceName) ||
                   string.IsNullOrEmpty(objDocuploadrequest.dateStamp) ||
                   string.IsNullOrEmpty(objDocuploadrequest.companyCode) ||
                   string.IsNullOrEmpty(objDocuploadrequest.deviceId))
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    objResponse = helper.Docuploads(objDocuploadrequest);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
                // Logged to the receipt-downloader trace log after the failure response is set.
                AppLog.TraceService("MObileAPIReceiptdownloader", "Docuploads" + Convert.ToString(ex.ToString()));

            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Reads bank data through the data layer directly and returns it as a string built by
        /// objcommon.CovertToString. There is no field check, no local-machine check and no forced
        /// collection.
        /// </summary>
        [WebMethod]
        public string GetEzeRemitBankData()
        {
            try
            {
                // A new data-layer object is created for each call, so nothing is cached between
                // calls.
                IXBENEX.MobDAL.Mobile_TORNENO_DAL Mobile_TorneNo_DAL = new IXBENEX.MobDAL.Mobile_TORNENO_DAL();

                return objcommon.CovertToString(Mobile_TorneNo_DAL.GetEzeRemitShedulerBankData());
            }
            catch (Exception)
            {
                // Any exception, whether from the query or the conversion, yields null rather than
                // a fault, so null is the only failure signal.
                return null;
            }
        }
        /// <summary>
        /// Updates transfer modes from a DataTable through the data layer. It is allowed only for
        /// requests from the local machine, and exceptions propagate to the caller.
        /// </summary>
        [WebMethod]
        public void UpdateEzrTransferModes(string country, string currency, long BankCode, string BankAssignCode, System.Data.DataTable DtEzeRemit)
        {
            // Context.Request.IsLocal is true when the request comes from the local machine. A
            // remote caller gets UnauthorizedAccessException before any data-layer object is
            // created, because this check runs before the try.
            if (!Context.Request.IsLocal)
                throw new UnauthorizedAccessException("Authentication is failed");
            try
            {
                IXBENEX.MobDAL.Mobile_TORNENO_DAL Mobile_TorneNo_DAL = new IXBENEX.MobDAL.Mobile_TORNENO_DAL();
                Mobile_TorneNo_DAL.UpdateEzeRemitModes(country, currency, BankCode, BankAssignCode, DtEzeRemit);
            }
            catch (Exception)
            {
                // throw; rethrows the same exception with its original stack trace, so the caller
                // sees exactly what the data layer raised.
                throw;
            }
        }
        /// <summary>
        /// Reads transfer-mode data through the data layer. Like GetEzeRemitBankData, it returns
        /// the converted string or null on any exception.
        /// </summary>
        [WebMethod]
        public string GetEzeRemitBankTransferModeData()
        {
            try
            {
                IXBENEX.MobDAL.Mobile_TORNENO_DAL Mobile_TorneNo_DAL = new IXBENEX.MobDAL.Mobile_TORNENO_DAL();

                // GetBankTransferModeData's result goes through the same CovertToString conversion
                // as the bank data.
                return objcommon.CovertToString(Mobile_TorneNo_DAL.GetBankTransferModeData());
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Updates branches through the data layer for local requests only. Here the branches
        /// arrive as a string in DtBranches, not as the DataTable used by UpdateEzrTransferModes.
        /// </summary>
        [WebMethod]
        public void UpdateEzrBranches(string country, string currency, long BankCode, string BankAssignCode, string TransferMode, string DtBranches)
        {
            // Same local-machine gate as UpdateEzrTransferModes, which rejects remote callers
            // before the try.
            if (!Context.Request.IsLocal)
                throw new UnauthorizedAccessException("Authentication is failed");
            try
            {
                IXBENEX.MobDAL.Mobile_TORNENO_DAL Mobile_TorneNo_DAL = new IXBENEX.MobDAL.Mobile_TORNENO_DAL();
                // TransferMode and DtBranches are passed through as received, and this method does
                // not parse DtBranches.
                Mobile_TorneNo_DAL.UpdateEzremitBranches(country, currency, BankCode, BankAssignCode, TransferMode, DtBranches);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns transfer modes through helper.FetchTransferMode. It uses the
        /// signatureReceived/cmpyCode/customerID field names of the list lookups.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchTransferModeResponse FetchTransferMode(MobHelper.FetchTransferModeRequest objTransferModeRequest)
        {
            MobHelper.FetchTransferModeResponse objResponse = new MobHelper.FetchTransferModeResponse();
            try
            {
                if (string.IsNullOrEmpty(objTransferModeRequest.signatureReceived) ||
                   string.IsNullOrEmpty(objTransferModeRequest.serviceName) ||
                   string.IsNullOrEmpty(objTransferModeRequest.dateStamp)||
                   string.IsNullOrEmpty(objTransferModeRequest.cmpyCode) ||
                   string.IsNullOrEmpty(objTransferModeRequest.customerID))
                   
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Only requests with all five fields present reach the helper.
                    objResponse = helper.FetchTransferMode(objTransferModeRequest);
                   
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }


        /// <summary>
        /// Lists branches for a bank. It requires only four fields, with no customerID, unlike
        /// FetchBranchListByBank.
        /// </summary>
        [WebMethod]
        public MobHelper.FetchEZREZRBranchResponse FetchEZRBranchListByBank(MobHelper.FetchEZREZRBranchRequest objEZRBranch)
        {
            MobHelper.FetchEZREZRBranchResponse objResponse = new MobHelper.FetchEZREZRBranchResponse();
            try
            {

                if (string.IsNullOrEmpty(objEZRBranch.signatureReceived) ||
                   string.IsNullOrEmpty(objEZRBranch.serviceName) ||
                   string.IsNullOrEmpty(objEZRBranch.dateStamp) ||
                   string.IsNullOrEmpty(objEZRBranch.cmpyCode))
                   
                {
                    objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                }
                else
                {
                    // Calls FetchEZRBranchListByBank on the helper, which has the same name as
                    // this web method.
                    objResponse = helper.FetchEZRBranchListByBank(objEZRBranch);
                }
            }
            catch (Exception ex)
            {
                objResponse.ApiResponse = helper.GetApiResponse(0, "FAILURE", ex.Message);
            }
            GC.Collect();
            return objResponse;
        }

        /// <summary>
        /// Returns an API rate. It requires remCode, correspondent, product and beneSLNo, has no
        /// try block, and on rejection stamps latestDataFetchTime with midnight of today's UTC
        /// date.
        /// </summary>
        [WebMethod]
        public MobHelper.APIRateResponse APIRate(MobHelper.APIRaterequest objAPIRaterequest)
        {
            MobHelperClass objHelper = new MobHelperClass();
            MobHelper.APIRateResponse objResponse = new MobHelper.APIRateResponse();
            // Seven fields are checked. Any one of them being null or empty sends the request to
            // INVALID REQUEST before the helper is built into the call.
            if (string.IsNullOrEmpty(objAPIRaterequest.signature) ||
                string.IsNullOrEmpty(objAPIRaterequest.serviceName) ||
                string.IsNullOrEmpty(objAPIRaterequest.dateStamp) ||
                string.IsNullOrEmpty(objAPIRaterequest.remCode)||
                string.IsNullOrEmpty(objAPIRaterequest.correspondent)||
                string.IsNullOrEmpty(objAPIRaterequest.product) ||
               string.IsNullOrEmpty(objAPIRaterequest.beneSLNo))
            {
                objResponse.ApiResponse = objHelper.GetApiResponse(0, "FAILURE", "INVALID REQUEST");
                objResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // On success the helper's APIRateResponse, including its own latestDataFetchTime,
                // replaces the empty one.
                objResponse = objHelper.APIRate(objAPIRaterequest);
            }
            GC.Collect();
            return objResponse;
        }




    }
}
