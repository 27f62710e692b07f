/*
 * Handles four mobile-service calls (recording a school-fee transaction, listing transfer modes,
 * listing branches for a bank, and a chat operation) plus a rate lookup. Each call hands the
 * request to a fresh MobBLL.TORNENO_LOGIC instance, wraps the result in a response object with a
 * status from GetApiResponse, and stamps the current UTC date. The school-fee and chat paths first
 * verify the request signature and skip the data call if verification fails. Logging through
 * logic.writeLog happens only when the IsDeveloperLogRequired setting is "Y", except in APIRate,
 * which always logs.
 */
#region "Namespace"
using System;
using System.Linq;
using System.Web;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXBENEX;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Configuration;
#endregion
namespace IXBENEX.MobHelper
{
    public partial class MobHelperClass
    {
        /// <summary>
        /// Created once per MobHelperClass instance and reachable from every member of this partial
        /// class.
        /// </summary>
        private IXBENEX.Commonclasses.commonclass objComCls = new IXBENEX.Commonclasses.commonclass();

        /// <summary>
        /// Verifies the request signature from its signature, dateStamp, serviceName, CustomerID,
        /// CompanyCode and DeviceId, then inserts the transaction. The response carries status code
        /// 1 on insert, 3 when the data layer reports a duplicate, and 2 when verification fails.
        /// </summary>
        internal FetchSchoolFeeTxnResponse AuthenticateSchoolFeeTXN(AddSchoolFeeTxnRequest objSchool)
        {
            FetchSchoolFeeTxnResponse fetchSchoolFeeRes = new FetchSchoolFeeTxnResponse();
            // Replaces the class-level logic instance on each call, so the insert and the writeLog
            // call below share the same fresh instance.
            logic = new MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp), Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.CustomerID), Convert.ToString(objSchool.CompanyCode), Convert.ToString(objSchool.DeviceId)))
            {
                fetchSchoolFeeRes.schoolFeeTxnNo = logic.Insert_SclFee_Txn(objSchool);
                // Date part of the current UTC time, so the time is always midnight; ToString uses
                // the current culture's format.
                fetchSchoolFeeRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                // A duplicate is signalled inside the returned text rather than by an exception,
                // so the text decides between code 3 and code 1.
                if (fetchSchoolFeeRes.schoolFeeTxnNo.Contains("Duplicate"))
                {
                    // Keeps only the second '_'-separated piece as the transaction number, e.g.
                    // "Duplicate_12345" gives "12345" and "Duplicate_12_3" gives "12"; with no '_'
                    // the full text is returned unchanged.
                    string[] arrlst = fetchSchoolFeeRes.schoolFeeTxnNo.Split('_');
                    if (arrlst.Length > 1)
                        fetchSchoolFeeRes.schoolFeeTxnNo = arrlst[1];

                    fetchSchoolFeeRes.ApiResponse = GetApiResponse(3, "FAILURE", "Record already exist");
                }
                else
                {
                    fetchSchoolFeeRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                }
            }
            else
            {
                // On failed verification no insert runs, so schoolFeeTxnNo and latestDataFetchTime
                // stay unset.
                fetchSchoolFeeRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // The comparison is exact and case-sensitive, so a missing setting or "y" turns
            // logging off.
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC960PNT";
                objLog.serviceName = "AuthenticateSchoolFeeTXN";
                objLog.reqValue = JsonConvert.SerializeObject(objSchool);
                objLog.resValue = JsonConvert.SerializeObject(fetchSchoolFeeRes);
                objLog.deviceID = Convert.ToString(objSchool.DeviceId);
                // userID is left unset only when the converted CustomerID is the empty string.
                if (Convert.ToString(objSchool.CustomerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objSchool.CustomerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(fetchSchoolFeeRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return fetchSchoolFeeRes;
        }
        /// <summary>
        /// Runs without any signature check and always stamps latestDataFetchTime; a null list from
        /// the data layer becomes code 3, any non-null list (even empty) becomes code 1.
        /// </summary>
        internal FetchTransferModeResponse FetchTransferMode(FetchTransferModeRequest objTransferModeRequest)
        {
            FetchTransferModeResponse fetchtrnsmodeRes = new FetchTransferModeResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            fetchtrnsmodeRes.TransferModes = logic.FetchTransferMode(objTransferModeRequest);
            if (fetchtrnsmodeRes.TransferModes == null)
            {
                fetchtrnsmodeRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                fetchtrnsmodeRes.ApiResponse = GetApiResponse(3, "FAILURE", "At present no bank in country.Please select other country");
            }
            else
            {
                fetchtrnsmodeRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                fetchtrnsmodeRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch bank Details");

            }
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {

                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "FetchTransferMode";
                objLog.reqValue = JsonConvert.SerializeObject(objTransferModeRequest);
                if (fetchtrnsmodeRes != null)
                {

                    objLog.resValue = JsonConvert.SerializeObject(fetchtrnsmodeRes);
                }
                objLog.deviceID = Convert.ToString(objTransferModeRequest.DeviceId);
                if (Convert.ToString(objTransferModeRequest.customerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objTransferModeRequest.customerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(fetchtrnsmodeRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }

            return fetchtrnsmodeRes;
        }
        /// <summary>
        /// Same shape as FetchTransferMode: no signature check, null branch list gives code 3,
        /// otherwise code 1.
        /// </summary>
        internal FetchEZREZRBranchResponse FetchEZRBranchListByBank(FetchEZREZRBranchRequest objEZRBranch)
        {
            FetchEZREZRBranchResponse fetchEZRBranchRes = new FetchEZREZRBranchResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            fetchEZRBranchRes.branch = logic.FetchEZRBranchListByBank(objEZRBranch);
            if (fetchEZRBranchRes.branch == null)
            {
                fetchEZRBranchRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                fetchEZRBranchRes.ApiResponse = GetApiResponse(3, "FAILURE", "Please enter correct IFSC code or EZRBranch Name");
            }
            else
            {
                fetchEZRBranchRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                fetchEZRBranchRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");

            }
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {

                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                // The log entry is written under this service name, not the method's own name, and
                // no userID is recorded for it.
                objLog.serviceName = "AuthenticateUserAndFetchEZRBranchDLL";
                objLog.reqValue = JsonConvert.SerializeObject(objEZRBranch);
                if (fetchEZRBranchRes != null)
                {

                    objLog.resValue = JsonConvert.SerializeObject(fetchEZRBranchRes);
                }
                objLog.deviceID = Convert.ToString(objEZRBranch.DeviceId);
                objLog.serviceStatus = JsonConvert.SerializeObject(fetchEZRBranchRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }

            return fetchEZRBranchRes;
        }
        /// <summary>
        /// Verifies the signature with the KYC video-upload check, passing RemCode as its last
        /// argument; ChatDetails and latestDataFetchTime are filled only when that check passes.
        /// </summary>
        internal LiveChatResponse LiveChatOpr(LiveChatRequest LiveChat)
        {
            LiveChatResponse liveChatRes = new LiveChatResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            if (VerifySignatureForKYCVideoUpload(LiveChat.signature, LiveChat.dateStamp, LiveChat.serviceName, Convert.ToString(LiveChat.companyCode), Convert.ToString(LiveChat.deviceUID), LiveChat.RemCode))
            {
                liveChatRes.ChatDetails = logic.LiveChatOpr(LiveChat);
                liveChatRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                liveChatRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully Chat  Details");
            }
            else
            {
                liveChatRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143LIVECHAT";
                objLog.serviceName = "LiveChatOpr";
                objLog.reqValue = JsonConvert.SerializeObject(LiveChat);
                objLog.resValue = JsonConvert.SerializeObject(liveChatRes);
                objLog.deviceID = Convert.ToString(LiveChat.deviceUID);
                // RemCode is logged as the user even when verification failed.
                objLog.userID = Convert.ToString(LiveChat.RemCode);
                objLog.serviceStatus = JsonConvert.SerializeObject(liveChatRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return liveChatRes;
        }
        #region outreach
        /// <summary>
        /// Returns the data layer's rate response with one extra entry appended, logging every call
        /// whether it succeeds or throws.
        /// </summary>
        internal APIRateResponse APIRate(APIRaterequest objAPIRaterequest)
        {
            APIRateResponse fetchAPIRateRes = new APIRateResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            // The log record is built before the try so the catch can reuse its request fields.
            MLog objLog = new MLog();
            objLog.tableName = "catch-APIRate-Helper";
            objLog.serviceName = "APIRate";
            objLog.deviceID = Convert.ToString(objAPIRaterequest.deviceUID);
            objLog.userID = objAPIRaterequest.remCode;
            objLog.reqValue = JsonConvert.SerializeObject(objAPIRaterequest);
            try
            {
                // Placeholder entry whose numeric fields are "0" or 0 and whose REBMSG is empty.
                rateOutput objranrateop = new rateOutput
                {
                    costRate = "0",
                    tellerRate = "0",
                    netAmount = "0",
                    charge = "0",
                    fcAmount = "0",
                    Correspondent = "0",
                    lcAmount = "0",
                    serviceCharge = "0",
                    ISPKRAPPLICABLE = "0",
                    PKRLIMITLC = 0,
                    REBSTS = 0,
                    REBMSG = "",
                };
                fetchAPIRateRes = logic.APIRate(objAPIRaterequest);
                // Appended after the data-layer entries, so a caller reading rateOutput sees the
                // data-layer rows first and this zero entry last.
                fetchAPIRateRes.rateOutput.Add(objranrateop);
                fetchAPIRateRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                fetchAPIRateRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully Chat  Details");

                objLog.resValue = JsonConvert.SerializeObject(fetchAPIRateRes);
                objLog.serviceStatus = JsonConvert.SerializeObject(fetchAPIRateRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            catch (Exception ex)
            {
                // If logic.APIRate threw, fetchAPIRateRes is still the empty response created at
                // the top; the exception object itself is serialized into serviceStatus and code 2
                // is returned.
                objLog.resValue = JsonConvert.SerializeObject(fetchAPIRateRes);
                objLog.serviceStatus = JsonConvert.SerializeObject(ex);
                objLog.reqFrom = "1";
                fetchAPIRateRes.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");
                logic.writeLog(objLog);
                return fetchAPIRateRes;
            }
            return fetchAPIRateRes;
        }
        #endregion
        /// <summary>
        /// Delegate types matching void methods with these parameters, usable for invoking such
        /// methods asynchronously.
        /// </summary>
        private delegate void AsyncMethodCaller(string toEmail, string Name, string otp, string fromMethod, string mesg);
        private delegate void AsyncMethodCallerMobile(string mobileNumber, string otp, string name, string beneName, int src);
    }
}
