/*
 * Maps mobile-app requests for feedback, promotions, loyalty points, beneficiaries, receipts,
 * rates, transactions, PIN changes, profiles and merchant redemptions onto calls into
 * IXBENEX.MobBLL.TORNENO_LOGIC, and wraps each result in a response object carrying a
 * GetApiResponse status and a latestDataFetchTime stamp. Most methods first pass the request's
 * signature, date stamp, service name, an id, company code and device id to one of the
 * VerifySignatureFor... helpers. Only when that returns true is the business layer called;
 * otherwise the response carries code 2 (code 5 for the PIN change) and "Authentication is
 * failed". FetchfeedbackList and AuthenticateBeneRate call the business layer with no such check.
 * Each method replaces the shared logic field with a new instance, and that same instance later
 * writes an MLog record of the serialized request, response and status, gated by the
 * IsDeveloperLogRequired app setting in every method except AuthenticateBeneRate.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IXBENEX.MobHelper
{
    public partial class MobHelperClass
    {


        /// <summary>
        /// Returns the feedback list for the request with no signature check at all. Success or
        /// failure is decided solely by whether the business layer hands back a list object. The
        /// request is also used afterwards for the device id of the log record.
        /// </summary>
        internal FetchfeedbackListResponse FetchfeedbackList(FetchFeedbackListRequest reqfeedbackList)
        {
            FetchfeedbackListResponse objResp = new FetchfeedbackListResponse();
            // The class-level logic field is overwritten here, as in every method of this class,
            // so the instance created now is the one that both serves this request and writes the
            // log record below.
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            objResp.FeedBackList = logic.FetchfeedbackList(reqfeedbackList);
            
            // Only a null result counts as failure. An empty list is still reported with code 1
            // and "Data Fetched Successfully", so callers must check the list length themselves.
            if (objResp.FeedBackList != null)
            {
                // Date truncates to midnight UTC, so a call at 15:30 UTC yields that day's date
                // with a 00:00:00 time part, formatted by the server's current culture rather than
                // a fixed pattern.
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Data Fetched Successfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");

            }
            // The comparison is exact and case-sensitive. A value of "y" or "Yes", or a missing
            // key (which reads as null), skips logging entirely.
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC480PROMCUST";
                objjLog.serviceName = "feedbacktResponse";
                objjLog.reqValue = JsonConvert.SerializeObject(reqfeedbackList);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(reqfeedbackList.deviceId);
                // The feedback request carries no user id that is used here, so the log record
                // stores an empty user id.
                objjLog.userID = string.Empty;
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }


        /// <summary>
        /// Returns the referral promotion customer list once the signature over the customer id
        /// checks out. The list is stored as the business layer returns it, null or empty included,
        /// and the status is success whenever the signature passed.
        /// </summary>
        internal FetchReferalPromoResponse PromotionReferalFriendList(CheckPromotionRequest customerData)
        {
            FetchReferalPromoResponse objResp = new FetchReferalPromoResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            // customerID is passed to the verifier as is, without the Convert.ToString wrapping
            // used for the other five values, so its declared type has to fit the verifier's
            // parameter directly.
            if (VerifySignatureForPromotionCheck(Convert.ToString(customerData.signature),
                 Convert.ToString(customerData.dateStamp), Convert.ToString(customerData.serviceName), customerData.customerID, Convert.ToString(customerData.companyCode), Convert.ToString(customerData.deviceId)))
            {

                objResp.ReferalPromoCustList = logic.PromotionReferalFriendList(customerData);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Check promotion Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC480PROMCUST";
                objjLog.serviceName = "PromotionReferalFriendList";
                objjLog.reqValue = JsonConvert.SerializeObject(customerData);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(customerData.deviceId);
                objjLog.userID = string.Empty;
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        /// <summary>
        /// Confirms a promotion for the caller. The signature check reuses
        /// VerifySignatureForAddContactUs and feeds it the mobile number in the slot where other
        /// methods pass a customer id, so the client must sign over the mobile number.
        /// </summary>
        internal FetchConfirmPromotionResponse PromotionConfirmed(ConfirmPromotionRequest customerData)
        {
            FetchConfirmPromotionResponse objResp = new FetchConfirmPromotionResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForAddContactUs(Convert.ToString(customerData.signature),
                 Convert.ToString(customerData.dateStamp), Convert.ToString(customerData.serviceName), customerData.mobile, Convert.ToString(customerData.companyCode), Convert.ToString(customerData.deviceId)))
            {

                // Whatever flag the business layer returns is copied through unchanged. The status
                // is code 1 regardless of that flag's value, so the flag is what tells the client
                // the actual outcome.
                objResp.flag = logic.PromotionConfirmed(customerData);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Promotion confirmed Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC480PROMCUST";
                objjLog.serviceName = "PromotionConfirmed";
                objjLog.reqValue = JsonConvert.SerializeObject(customerData);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(customerData.deviceId);
                objjLog.userID = string.Empty;
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        /// <summary>
        /// Returns the loyalty point history once the signature over the customer id passes, using
        /// the same verifier and argument layout as PromotionReferalFriendList. The history list is
        /// stored as returned, and success is reported even when it is null or empty.
        /// </summary>
        internal FetchLPHistoryResponse LoltyPTSHistory(LPRequest customerData)
        {
            FetchLPHistoryResponse objResp = new FetchLPHistoryResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForPromotionCheck(Convert.ToString(customerData.signature),
                 Convert.ToString(customerData.dateStamp), Convert.ToString(customerData.serviceName), customerData.customerID, Convert.ToString(customerData.companyCode), Convert.ToString(customerData.deviceId)))
            {

                objResp.LpHistoryList = logic.LoltyPTSHistory(customerData);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Loyality point list Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC480PROMCUST";
                objjLog.serviceName = "LoltyPTSHistory";
                objjLog.reqValue = JsonConvert.SerializeObject(customerData);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(customerData.deviceId);
                objjLog.userID = string.Empty;
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        // Used when Beneficiary needs to be modified or added
        internal AddBeneficiaryResponse AuthenticateUserUpdateBeneficiary(AddBeneficiaryRequest beneData)
        {
            // Starts as an empty response. It is replaced wholesale by the business layer's result
            // on every path that reaches UpdateBeneficiaryDetails, so fields set there (including
            // SucessFlag) are what the client sees.
            AddBeneficiaryResponse objResp = new AddBeneficiaryResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            // The verifier takes a seventh value here, the beneficiary id, so the client's
            // signature must cover BeneID in addition to the usual customer, company and device
            // values.
            if (VerifySignatureForBeneUpdateData(Convert.ToString(beneData.signature),
               Convert.ToString(beneData.dateStamp), Convert.ToString(beneData.serviceName), Convert.ToString(beneData.CustomerID), Convert.ToString(beneData.CompanyCode), Convert.ToString(beneData.DeviceId), Convert.ToString(beneData.BeneID)))
            {
                // Either condition alone triggers the mobile-length rule, so a KES beneficiary in
                // another country, or any currency for destination KE, is checked. Both
                // comparisons are case-sensitive.
                if (((beneData.BeneCurrency == "KES") || (beneData.destinationCountry == "KE")))
                {
                    // BeneMobileNo is dereferenced for its Length, so it must be non-null on this
                    // path. Exactly 12 characters passes; a 10- or 13-character number gets code 4
                    // without any database call.
                    if (beneData.BeneMobileNo.Length == 12)
                    {
                        objResp = logic.UpdateBeneficiaryDetails(beneData);
                        // SucessFlag is compared as text. "0" means the update failed, "3" means a
                        // duplicate beneficiary (both code 3), and any other value, such as "1",
                        // is treated as success.
                        if (Convert.ToString(objResp.SucessFlag).Equals("0"))
                        { objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Failed to Update beneficiary. Please contact nearest branch."); }
                        else if (Convert.ToString(objResp.SucessFlag).Equals("3"))
                        { objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Beneficiary already exist."); }
                        else
                        { objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Beneficiary Updated Succesfully"); }
                        objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    }
                    else
                    {
                        // On this path objResp is still the fresh empty response, so only
                        // ApiResponse and, a few lines later, latestDataFetchTime are populated.
                        objResp.ApiResponse = GetApiResponse(4, "MobileValidation", "Mobile Number must contain 12 characters");
                    }
                }
                else
                {
                    // Beneficiaries outside the KES/KE rule skip the mobile-length check and go
                    // straight to the update, with the same three-way flag mapping as above.
                    objResp = logic.UpdateBeneficiaryDetails(beneData);
                    if (Convert.ToString(objResp.SucessFlag).Equals("0"))
                    { objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Failed to Update beneficiary. Please contact nearest branch."); }
                    else if (Convert.ToString(objResp.SucessFlag).Equals("3"))
                    { objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Beneficiary already exist."); }
                    else
                    { objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Beneficiary Updated Succesfully"); }

                }
                // Runs for every authenticated path, including the mobile-length rejection, so the
                // timestamp is always set once the signature passes. On the KES/KE success path it
                // simply overwrites the identical value set earlier.
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143BENE";
                objjLog.serviceName = "AuthenticateUserUpdateBeneficiary";
                objjLog.reqValue = JsonConvert.SerializeObject(beneData);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(beneData.DeviceId);
                // The user id is filled in only when the customer id converts to a non-empty
                // string; otherwise the log record keeps whatever default MLog gives userID.
                if (Convert.ToString(beneData.CustomerID) != string.Empty)
                { objjLog.userID = Convert.ToString(beneData.CustomerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        // Used when Beneficiary is deleted

        internal DeleteBeneficiaryResponse AuthenticateUserDeleteBeneficiary(DeleteBeneficiaryRequest beneData)
        {
            // Deletes a beneficiary through the same seven-value verifier as the update, with
            // BeneSlNo as the extra signed value. The result of the check is held in isValid
            // rather than tested inline.
            DeleteBeneficiaryResponse objResp = new DeleteBeneficiaryResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            bool isValid = VerifySignatureForBeneUpdateData(Convert.ToString(beneData.signature),
               Convert.ToString(beneData.dateStamp), Convert.ToString(beneData.serviceName), Convert.ToString(beneData.CustomerID), Convert.ToString(beneData.CompanyCode), Convert.ToString(beneData.DeviceId), Convert.ToString(beneData.BeneSlNo));
            if (isValid)
            {
                // The business layer's return value is stored directly in SucessFlag. Only the
                // text "0" is treated as failure (code 3); every other value produces code 1 and
                // "Deleted Successfully".
                objResp.SucessFlag = logic.DeleteBeneficiaryDetails(beneData);
                if (Convert.ToString(objResp.SucessFlag).Equals("0"))
                {
                    objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Beneficiary deleting dailed");
                }
                else
                {
                    objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Deleted Successfully");
                }
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143BENE";
                objjLog.serviceName = "AuthenticateUserDeleteBeneficiary";
                objjLog.reqValue = JsonConvert.SerializeObject(beneData);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(beneData.DeviceId);
                if (Convert.ToString(beneData.CustomerID) != string.Empty)
                { objjLog.userID = Convert.ToString(beneData.CustomerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        // Used when Transaction receipt is invoked
        internal FetchTxnReceiptResponse FetchTXNReceipt(FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            // Returns one transaction receipt after the six-value receipt signature check. The
            // caller's IP address and browser agent are passed through to the business layer
            // untouched.
            FetchTxnReceiptResponse objResp = new FetchTxnReceiptResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForReceipt(Convert.ToString(objReceipt.signature),
               Convert.ToString(objReceipt.dateStamp), Convert.ToString(objReceipt.serviceName), Convert.ToString(objReceipt.customerID), Convert.ToString(objReceipt.cmpyCode), Convert.ToString(objReceipt.DeviceId)))
            {
                // The receipt is stored as returned. Success is reported whenever the signature
                // passed, even if no receipt was found.
                objResp.TxnReceipt = logic.FetchTXNReceipt(objReceipt, ip, BrowserAgent);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Transaction details Successfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143BENE";
                objjLog.serviceName = "FetchTXNReceipt";
                objjLog.reqValue = JsonConvert.SerializeObject(objReceipt);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objReceipt.DeviceId);
                if (Convert.ToString(objReceipt.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objReceipt.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }


        // Used when Transaction receipt details are added for download
        internal AddTransReceiptResponse AddTransReceipt(AddTransReceiptRequest TransReceipt)
        {
            // Records or fetches receipt details for download through the seven-value verifier,
            // with transrefno as the extra signed value.
            AddTransReceiptResponse objResp = new AddTransReceiptResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForBeneUpdateData(Convert.ToString(TransReceipt.signature),
               Convert.ToString(TransReceipt.dateStamp), Convert.ToString(TransReceipt.serviceName), Convert.ToString(TransReceipt.custid), Convert.ToString(TransReceipt.companyCode), Convert.ToString(TransReceipt.deviceId), Convert.ToString(TransReceipt.transrefno)))
            {
                AddTransReceiptResponse receipt = logic.AddTransReceipt(TransReceipt);
                // A null result leaves objResp as the empty response created above and marks it
                // code 3. A non-null result replaces objResp entirely, so every field the business
                // layer set is returned to the client.
                if (receipt != null)
                {
                    objResp = receipt;
                    objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Transaction details Successfully");
                }
                else
                {
                    objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Fetching Details Failed");
                }
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC147RM";
                objjLog.serviceName = "AddTransReceipt";
                objjLog.reqValue = JsonConvert.SerializeObject(TransReceipt);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(TransReceipt.deviceId);
                // Unlike most methods here, the user id is always copied from custid, even when it
                // is empty.
                objjLog.userID = Convert.ToString(TransReceipt.custid);
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        // Used when Bene Rate is fetched
        internal FetchBeneRateResponse AuthenticateBeneRate(FetchBeneRateRequest objRate)
        {
            // Loads rate data for a beneficiary with no signature check. The business layer
            // returns a DataSet whose tables are mapped by position: table 0 to BeneRate, 1 to
            // SlabCharge, 2 to Purpose and 3 to BeneBackendSlabCharge. Any table that is missing
            // or has no rows leaves its property unset.
            FetchBeneRateResponse objResp = new FetchBeneRateResponse();

            
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            // Invoken SP to retrieve Rate Details.            
            DataSet ds = logic.DisplayBeneRate(objRate);
            // Table 0 is indexed without first checking Tables.Count, so a non-null DataSet must
            // contain at least one table. Tables 1 to 3 are guarded by count checks below.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                List<BeneRateCharge> list = new List<BeneRateCharge>();
                // ConvertDataTable maps the rows into typed objects. The new List created on the
                // line above is discarded once this assignment runs.
                list = ConvertDataTable<BeneRateCharge>(ds.Tables[0]);
                objResp.BeneRate = list;
            }

            // Each later table is optional: a DataSet with, for example, two tables fills BeneRate
            // and SlabCharge and leaves Purpose and BeneBackendSlabCharge unset.
            if (ds != null && ds.Tables.Count > 1)
            {
                if (ds.Tables[1].Rows.Count > 0)
                {
                    List<BeneSlabCharge> list = new List<BeneSlabCharge>();
                    list = ConvertDataTable<BeneSlabCharge>(ds.Tables[1]);
                    objResp.SlabCharge = list;
                }
            }
            if (ds != null && ds.Tables.Count > 2)
            {
                if (ds.Tables[2].Rows.Count > 0)
                {
                    List<POTOT> list = new List<POTOT>();
                    // Table 2 rows are mapped to POTOT objects and exposed under the Purpose
                    // property.
                    list = ConvertDataTable<POTOT>(ds.Tables[2]);
                    objResp.Purpose = list;
                }
            }
            if (ds != null && ds.Tables.Count > 3)
            {
                if (ds.Tables[3].Rows.Count > 0)
                {
                    List<BeneBackendSlabCharge> list = new List<BeneBackendSlabCharge>();
                    list = ConvertDataTable<BeneBackendSlabCharge>(ds.Tables[3]);

                    objResp.BeneBackendSlabCharge = list;
                }
            }

            // Success is reported unconditionally, including when the DataSet was null and no
            // property was filled.
            objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Rate details Succesfully");
            // No IsDeveloperLogRequired check surrounds this block, so every call to this method
            // writes a log record.
            MLog objjLog = new MLog();
            objjLog.tableName = "PBC143BENE";
            objjLog.serviceName = "AuthenticateBeneRate";
            objjLog.reqValue = JsonConvert.SerializeObject(objRate);
            objjLog.resValue = JsonConvert.SerializeObject(objResp);
            objjLog.deviceID = Convert.ToString(objRate.DeviceId);
            if (Convert.ToString(objRate.customerID) != string.Empty)
            { objjLog.userID = Convert.ToString(objRate.customerID); }
            objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
            objjLog.reqFrom = "1";
            logic.writeLog(objjLog);
            return objResp;
        }

        // Used when Rate is displayed
        internal FetchRateResponse AuthenticateUserDisplayRate(FetchRateRequest objRate)
        {
            // Returns rate data after the six-value receipt verifier passes. The rate object from
            // DisplayRate is stored as returned, with code 1 whenever the signature passed.
            FetchRateResponse objResp = new FetchRateResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForReceipt(Convert.ToString(objRate.signature),
               Convert.ToString(objRate.dateStamp), Convert.ToString(objRate.serviceName), Convert.ToString(objRate.customerID), Convert.ToString(objRate.companyCode), Convert.ToString(objRate.DeviceId)))
            {
                objResp.Rate = logic.DisplayRate(objRate);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143BENE";
                objjLog.serviceName = "AuthenticateUserDisplayRate";
                objjLog.reqValue = JsonConvert.SerializeObject(objRate);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objRate.DeviceId);
                if (Convert.ToString(objRate.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objRate.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        /// <summary>
        /// Fetch All transactions based on customer id
        /// </summary>
        /// <param name="objTxnStatus"></param>
        /// <returns></returns>
        internal FetchTxnStatusResponse FetchTransactions(FetchTransactionStatusRequest objTxnStatus)
        {
            // Returns all transactions for the customer after the receipt verifier passes. The
            // list from GetAllTransactions is stored as is, so an empty history still comes back
            // with code 1.
            FetchTxnStatusResponse objResp = new FetchTxnStatusResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();// Verfiy whether Customer is logged in
            if (VerifySignatureForReceipt(Convert.ToString(objTxnStatus.signature),
               Convert.ToString(objTxnStatus.dateStamp), Convert.ToString(objTxnStatus.serviceName), Convert.ToString(objTxnStatus.customerID), Convert.ToString(objTxnStatus.companyCode), Convert.ToString(objTxnStatus.DeviceId)))
            {                
                objResp.Transactions = logic.GetAllTransactions(objTxnStatus);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC147RM";
                objjLog.serviceName = "FetchTransactions";
                objjLog.reqValue = JsonConvert.SerializeObject(objTxnStatus);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objTxnStatus.DeviceId);
                if (Convert.ToString(objTxnStatus.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objTxnStatus.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        /// <summary>
        /// Returns the loyalty company list after the same six-value receipt verifier used for
        /// transactions. The list from GetAllLPCmpy is returned unchanged with code 1 whenever the
        /// signature passed.
        /// </summary>
        internal FetchLPCmpyResponse FetchLPCmpy(FetchLPCmpyRequest objLpReq)
        {
            FetchLPCmpyResponse objResp = new FetchLPCmpyResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();// Verfiy whether Customer is logged in
            if (VerifySignatureForReceipt(Convert.ToString(objLpReq.signature),
               Convert.ToString(objLpReq.dateStamp), Convert.ToString(objLpReq.serviceName), Convert.ToString(objLpReq.customerID), Convert.ToString(objLpReq.companyCode), Convert.ToString(objLpReq.DeviceId)))
            {
                objResp.LpCmpyList = logic.GetAllLPCmpy(objLpReq);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                // The table label is stored with square brackets, unlike the other log records in
                // this class, so any lookup on tableName must match the bracketed form.
                objjLog.tableName = "[PBC485LPCMPY]";
                objjLog.serviceName = "FetchLPCmpy";
                objjLog.reqValue = JsonConvert.SerializeObject(objLpReq);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objLpReq.DeviceId);
                if (Convert.ToString(objLpReq.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objLpReq.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        /// <summary>
        /// Checks a promotion code after VerifySignatureForPromoCode passes on the six usual
        /// values.
        /// </summary>
        internal FetchPromoCodeResponse VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            FetchPromoCodeResponse objResp = new FetchPromoCodeResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();// Verfiy whether Customer is logged in
            if (VerifySignatureForPromoCode(Convert.ToString(objPromo.signature),
               Convert.ToString(objPromo.dateStamp), Convert.ToString(objPromo.serviceName), Convert.ToString(objPromo.customerID), Convert.ToString(objPromo.companyCode), Convert.ToString(objPromo.DeviceId)))
            {
                // The flag from the business layer carries the verdict on the code itself. The API
                // status is code 1 whenever the signature passed, so a rejected promotion code
                // still arrives as SUCCESS and clients must read flag.
                objResp.flag = logic.VerifyPromotionCode(objPromo);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "[PBC485LPCMPY]";
                objjLog.serviceName = "VerifyPromotionCode";
                objjLog.reqValue = JsonConvert.SerializeObject(objPromo);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objPromo.DeviceId);
                if (Convert.ToString(objPromo.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objPromo.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        // Used when pin changed
        internal UserChangePwdResponse AuthenticateUserChangePwd(UserChangePwdRequest objUser)
        {
            // Changes the customer's PIN and reports one of several outcomes, chosen from the text
            // flag the business layer returns. Authentication failure here uses code 5 instead of
            // the code 2 used elsewhere, because code 2 is taken by the same-PIN case.
            UserChangePwdResponse objResp = new UserChangePwdResponse();
            // Starts as "Failed", so an empty or null result table falls through every Contains
            // test to the final branch, giving code 4 "Pin updated failed".
            string flag = "Failed";
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForChangePasswrd(Convert.ToString(objUser.signature),
               Convert.ToString(objUser.dateStamp), Convert.ToString(objUser.serviceName), Convert.ToString(objUser.customerID), Convert.ToString(objUser.companyCode), Convert.ToString(objUser.DeviceId)))
            {
                DataTable ret = logic.ChangePasswrd(objUser);
                if (ret != null && ret.Rows.Count > 0)
                {
                    // Every row overwrites flag, so with several rows only the last row's Flag
                    // value decides the outcome.
                    foreach (DataRow row in ret.Rows)
                    {
                        flag = Convert.ToString(row["Flag"].ToString());
                    }
                    // The same table is also mapped to CustomerPwdMail objects, so its columns
                    // serve both the flag and the mail details returned to the client.
                    List<CustomerPwdMail> CustomerMail = new List<CustomerPwdMail>();
                    CustomerMail = ConvertDataTable<CustomerPwdMail>(ret);
                    objResp.CustomerMail = CustomerMail;
                }
                // Tests use Contains and are case-sensitive, so the stored text must include
                // "Sucess" spelled exactly so. A flag such as "Sucess:1" passes; "Success" does
                // not.
                if (flag.Contains("Sucess"))
                {
                    objResp.flag = "Sucess";
                    objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Pin updated succesfully");
                }
                else if (flag.Contains("SamepasswordExist"))
                {
                    objResp.flag = "Failed";
                    objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Same new Pin already exist. So please give new Pin.");
                }
                else if (flag.Contains("PasswordNotExist") && !flag.Contains("OldPasswordNotExist"))
                {
                    objResp.flag = "Failed";
                    objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Old pin is wrong. So please enter correct Pin.");
                }
                else if (flag.Contains("OldPasswordNotExist"))
                {
                    objResp.flag = "Failed";
                    objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objResp.ApiResponse = GetApiResponse(6, "FAILURE", "Same old Pin already exist. So please enter correct Pin.");
                }
                else
                {
                    // Any flag matching none of the tested texts, including the default "Failed",
                    // lands here with code 4.
                    objResp.flag = "Failed";
                    objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objResp.ApiResponse = GetApiResponse(4, "FAILURE", "Pin updated failed");
                }
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(5, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143MUSR";
                objjLog.serviceName = "AuthenticateUserChangePwd";
                objjLog.reqValue = JsonConvert.SerializeObject(objUser);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(objUser.DeviceId);
                if (Convert.ToString(objUser.customerID) != string.Empty)
                { objjLog.userID = Convert.ToString(objUser.customerID); }
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }

            return objResp;
        }

        /// <summary>
        /// Updates the profile picture after VerifySignatureForPromoCode passes, signed over
        /// custid.
        /// </summary>
        internal AddProfilePicResponse AddProfilePic(AddProfilePicRequest ProfilePic)
        {
            AddProfilePicResponse objResp = new AddProfilePicResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForPromoCode(Convert.ToString(ProfilePic.signature),
               Convert.ToString(ProfilePic.dateStamp), Convert.ToString(ProfilePic.serviceName), Convert.ToString(ProfilePic.custid), Convert.ToString(ProfilePic.companyCode), Convert.ToString(ProfilePic.deviceId)))
            {
                // The business layer's response replaces objResp entirely. A non-null flag means
                // success with code 1; a null flag means code 3. The flag's actual value is not
                // inspected.
                objResp = logic.AddProfilePic(ProfilePic);
                if (objResp.flag != null)
                {
                    objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Profile picture updated Succesfully");
                }
                else
                {
                    objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Profile picture updation failed");
                }
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143REM";
                objjLog.serviceName = "AddProfilePic";
                objjLog.reqValue = JsonConvert.SerializeObject(ProfilePic);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(ProfilePic.deviceId);
                objjLog.userID = Convert.ToString(ProfilePic.custid);
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        /// <summary>
        /// Updates profile details using the same verifier and flag rule as AddProfilePic: a
        /// non-null flag from the business layer is success, null is code 3.
        /// </summary>
        internal EditProfileResponse EditProfile(EditProfileRequest EditProfile)
        {
            EditProfileResponse objResp = new EditProfileResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForPromoCode(Convert.ToString(EditProfile.signature),
               Convert.ToString(EditProfile.dateStamp), Convert.ToString(EditProfile.serviceName), Convert.ToString(EditProfile.custid), Convert.ToString(EditProfile.companyCode), Convert.ToString(EditProfile.deviceId)))
            {
                objResp = logic.EditProfile(EditProfile);
                if (objResp.flag != null)
                {
                    objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Profile updated Succesfully");
                }
                else
                {
                    objResp.ApiResponse = GetApiResponse(3, "FAILURE", "Profile updation failed");
                }
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC143REM";
                objjLog.serviceName = "EditProfile";
                objjLog.reqValue = JsonConvert.SerializeObject(EditProfile);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(EditProfile.deviceId);
                objjLog.userID = Convert.ToString(EditProfile.custid);
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }

        /// <summary>
        /// Submits a loyalty point redemption. The verifier gets only five values, with no customer
        /// id, so the signature covers just the signature, date stamp, service name, company code
        /// and device id.
        /// </summary>
        internal AddCustomerLoyaltyRedeemResponse AddCustomerLoyaltyRedeem(AddCustomerLoyaltyRedeemRequest loyalityPointRedeemRequest)
        {
            AddCustomerLoyaltyRedeemResponse response = new AddCustomerLoyaltyRedeemResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForAddCustomerLoyalityRedeem(Convert.ToString(loyalityPointRedeemRequest.signature),
               Convert.ToString(loyalityPointRedeemRequest.dateStamp), Convert.ToString(loyalityPointRedeemRequest.serviceName),
               Convert.ToString(loyalityPointRedeemRequest.companyCode), Convert.ToString(loyalityPointRedeemRequest.deviceId)))
            {

                DataTable ret = logic.AddCustomerLoyalityRedeem(loyalityPointRedeemRequest);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                // Failure with code 0 is set first as the default. It survives when no rows come
                // back, and also when refno is 2, 3, zero or negative, since none of the checks
                // below match those values.
                response.ApiResponse = GetApiResponse(0, "FAILURE", "Redeem failed");

                if (ret != null && ret.Rows.Count > 0)
                {
                    // Only the first row's refno is read. Convert.ToInt64 throws a FormatException
                    // for non-numeric text, including the empty string produced by a DBNull value.
                    long refNo = Convert.ToInt64(ret.Rows[0]["refno"].ToString());
                    // refno values 1, 4 and 5 are reserved status codes and anything above 5 is
                    // treated as a real reference number. For example, refno 1020 gives code 1
                    // plus the mail list, while refno 5 gives code 5 "Minimum".
                    if(refNo > 5)
                    {
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Submitted  Succesfully");
                        // The mail list is built only on success, from the same result table that
                        // supplied refno.
                        List<CustLtMail> CustLtMail = new List<CustLtMail>();
                        CustLtMail = ConvertDataTable<CustLtMail>(ret);
                        response.CustLtMail = CustLtMail;
                    }
                    // These checks are separate ifs rather than else-ifs. They cannot overlap
                    // because each tests a distinct value, so at most one status replaces the
                    // default.
                    if (refNo == 5)
                    {
                        response.ApiResponse = GetApiResponse(5, "Minimum", "Minimum 3000 points required");
                    }
                    if (refNo == 4)
                    {
                        response.ApiResponse = GetApiResponse(4, "Multiples", "Points should be multiples of 3");
                    }
                    if (refNo == 1)
                    {
                        response.ApiResponse = GetApiResponse(3, "InSufficient", "InSufficient Point");
                    }

                }               

                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC485LPCUST";
                objjLog.serviceName = "AddCustomerLoyaltyRedeem";
                objjLog.reqValue = JsonConvert.SerializeObject(loyalityPointRedeemRequest);
                objjLog.resValue = JsonConvert.SerializeObject(response);
                objjLog.deviceID = Convert.ToString(loyalityPointRedeemRequest.deviceId);
                // Like FetchfeedbackList, this log record stores an empty user id, since the
                // redeem request is logged without one.
                objjLog.userID = string.Empty;
                objjLog.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return response;

        }

        /// <summary>
        /// Approves a merchant redemption through the seven-value verifier, with refno as the extra
        /// signed value.
        /// </summary>
        internal AddMerchantRedeemResponse AddMerchantRedeemApprove(AddMerchantRedeemRequest MerchantRedeemApprove)
        {
            AddMerchantRedeemResponse response = new AddMerchantRedeemResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForBeneUpdateData(Convert.ToString(MerchantRedeemApprove.signature),
               Convert.ToString(MerchantRedeemApprove.dateStamp), Convert.ToString(MerchantRedeemApprove.serviceName), Convert.ToString(MerchantRedeemApprove.custid),
               Convert.ToString(MerchantRedeemApprove.companyCode), Convert.ToString(MerchantRedeemApprove.deviceId), Convert.ToString(MerchantRedeemApprove.refno)))
            {
                // The business layer's response replaces the local one. Approval counts as
                // successful only when MerAppLtMail is non-null, not according to any other field.
                response = logic.AddMerchantRedeemApprove(MerchantRedeemApprove);
                if (response.MerAppLtMail != null)
                {
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Approved Succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Approval failed");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC485LPCUST";
                objjLog.serviceName = "AddMerchantRedeemApprove";
                objjLog.reqValue = JsonConvert.SerializeObject(MerchantRedeemApprove);
                objjLog.resValue = JsonConvert.SerializeObject(response);
                objjLog.deviceID = Convert.ToString(MerchantRedeemApprove.deviceId);
                objjLog.userID = Convert.ToString(MerchantRedeemApprove.custid);
                objjLog.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return response;
        }

        /// <summary>
        /// Changes a customer's loyalty redemption status through the seven-value verifier, signed
        /// over custid and refno.
        /// </summary>
        internal UpdateCustomerLoyalityStatusResponse UpdateCustomerLoyaltyStatus(UpdateCustomerLoyalityStatusRequest ChangeCustomerLoyaltyStatus)
        {
            UpdateCustomerLoyalityStatusResponse response = new UpdateCustomerLoyalityStatusResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForBeneUpdateData(Convert.ToString(ChangeCustomerLoyaltyStatus.signature),
               Convert.ToString(ChangeCustomerLoyaltyStatus.dateStamp), Convert.ToString(ChangeCustomerLoyaltyStatus.serviceName), Convert.ToString(ChangeCustomerLoyaltyStatus.custid),
               Convert.ToString(ChangeCustomerLoyaltyStatus.companyCode), Convert.ToString(ChangeCustomerLoyaltyStatus.deviceId), Convert.ToString(ChangeCustomerLoyaltyStatus.refno)))
            {
                response = logic.UpdateCustomerLoyaltyStatus(ChangeCustomerLoyaltyStatus);
                // Success hinges on CustCancelLtMail being non-null in the business layer's
                // response; a null list yields code 3.
                if (response.CustCancelLtMail != null)
                {
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Status updated Succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Status updation failed");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC485LPCUST";
                objjLog.serviceName = "UpdateCustomerLoyaltyStatus";
                objjLog.reqValue = JsonConvert.SerializeObject(ChangeCustomerLoyaltyStatus);
                objjLog.resValue = JsonConvert.SerializeObject(response);
                objjLog.deviceID = Convert.ToString(ChangeCustomerLoyaltyStatus.deviceId);
                objjLog.userID = Convert.ToString(ChangeCustomerLoyaltyStatus.custid);
                objjLog.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return response;
        }

        /// <summary>
        /// Lists merchant approvals through the seven-value verifier, with merchantID as the extra
        /// signed value.
        /// </summary>
        internal FetchMerchantResponse DisplayMerchantList(FetchMerchantRequest MerchantList)
        {
            FetchMerchantResponse objResp = new FetchMerchantResponse();
            logic = new IXBENEX.MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForBeneUpdateData(Convert.ToString(MerchantList.signature),
               Convert.ToString(MerchantList.dateStamp), Convert.ToString(MerchantList.serviceName), Convert.ToString(MerchantList.customerID),
               Convert.ToString(MerchantList.companyCode), Convert.ToString(MerchantList.deviceId), Convert.ToString(MerchantList.merchantID)))
            {
                // The list is stored as returned, with code 1 whenever the signature passed, even
                // if the list is empty or null.
                objResp.LpMerchantApproveList = logic.DisplayMerchantList(MerchantList);
                objResp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objResp.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objResp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objjLog = new MLog();
                objjLog.tableName = "PBC485LPCUST";
                objjLog.serviceName = "DisplayMerchantList";
                objjLog.reqValue = JsonConvert.SerializeObject(MerchantList);
                objjLog.resValue = JsonConvert.SerializeObject(objResp);
                objjLog.deviceID = Convert.ToString(MerchantList.deviceId);
                // The log's user id is always copied from customerID, including when it is empty.
                objjLog.userID = Convert.ToString(MerchantList.customerID);
                objjLog.serviceStatus = JsonConvert.SerializeObject(objResp.ApiResponse);
                objjLog.reqFrom = "1";
                logic.writeLog(objjLog);
            }
            return objResp;
        }
    }
}
