/*
 * Handles the mobile service's lookups (branches, contact details, sponsors, terms, inquiries, KYC
 * updates, app build version) and its login and PIN flows (user-name and MPIN login, MPIN
 * activation, forgot-PIN OTP, OTP resend and verification, MPIN update). Each handler builds an
 * empty response object and may first check a request signature through one of the Verify*
 * helpers. It then calls the TORNENO_LOGIC data layer held in the shared logic field and maps the
 * outcome to a numeric code, a status word and a message through GetApiResponse. Most handlers
 * write an MLog entry with the serialized request, response and status only when the
 * IsDeveloperLogRequired app setting is exactly "Y". authenticateAndCheckBuildVers and the two
 * catch blocks write their entry whatever the setting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Cryptography;
using System.Data;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Configuration;
using IXBENEX.MobBLL;
using System.Net;
using System.Net.Mail;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace IXBENEX.MobHelper
{
    public partial class MobHelperClass
    {
        /// <summary>
        /// Data-layer instance shared by every handler in this partial class. Each handler assigns
        /// a new TORNENO_LOGIC here before its first data call, so the writeLog call at the end of
        /// the same handler goes through that same instance.
        /// </summary>
        TORNENO_LOGIC logic;

        #region UBL logic

        /// <summary>
        /// Returns the branch list with no signature check. The table from logic.FetchUBLBranchList
        /// decides the outcome: at least one row gives code 1 with the rows converted to
        /// UBLBranchList items, and a null or empty table gives code 3 with a null list.
        /// </summary>
        internal FetchUBLBranchNameResponse FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            FetchUBLBranchNameResponse FetchUBLBranchListResponse = new FetchUBLBranchNameResponse();
            logic = new TORNENO_LOGIC();
            DataTable dataTableFetchUBLBranchList = logic.FetchUBLBranchList(FetchUBLBranchListData);

            // The null test comes before Rows.Count, so a null table reaches the "No Data" branch
            // and never dereferences Rows.
            if ((dataTableFetchUBLBranchList != null) && (dataTableFetchUBLBranchList.Rows.Count > 0))
            {
                List<UBLBranchList> FetchUBLBranchListRecord;
                FetchUBLBranchListRecord = new List<UBLBranchList>();
                FetchUBLBranchListRecord = ConvertDataTable<UBLBranchList>(dataTableFetchUBLBranchList);
                FetchUBLBranchListResponse.UBLBranchList = FetchUBLBranchListRecord;
                // UtcNow.Date drops the time of day, so this text always shows midnight UTC of the
                // current day, formatted by the server's current culture.
                FetchUBLBranchListResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                FetchUBLBranchListResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Fetch Branch Details ");
            }
            else
            {
                FetchUBLBranchListResponse.UBLBranchList = null;
                FetchUBLBranchListResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                FetchUBLBranchListResponse.ApiResponse = GetApiResponse(3, "No Data", "This Branch details is not available ");
            }
             
             // The comparison is exact and case-sensitive. A missing key gives null and a value
             // such as "y" or "Yes" also turns logging off.
             if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
             {
                 MLog objLog = new MLog();
                 objLog.tableName = "PBC127BM";
                 objLog.serviceName = "FetchUBLBranchList";
                 objLog.reqValue = JsonConvert.SerializeObject(FetchUBLBranchListData);
                 if (FetchUBLBranchListResponse != null)
                 {
                     objLog.resValue = JsonConvert.SerializeObject(FetchUBLBranchListResponse);
                 }
                 objLog.deviceID = Convert.ToString(FetchUBLBranchListData.DeviceId);
                 // userID is filled only when customerID converts to non-empty text; otherwise the
                 // log entry keeps MLog's default for that field.
                 if (Convert.ToString(FetchUBLBranchListData.customerID) != string.Empty)
                 {
                     objLog.userID = Convert.ToString(FetchUBLBranchListData.customerID);
                 }
                 objLog.serviceStatus = JsonConvert.SerializeObject(FetchUBLBranchListResponse.ApiResponse);
                 objLog.reqFrom = "1";
                 logic.writeLog(objLog);
             } 
            return FetchUBLBranchListResponse;
        }
        #endregion


        #region Contactus
        /// <summary>
        /// Returns contact details with no signature check. The empty response is passed into
        /// logic.FetchContact and replaced by whatever object that call returns. Code 1 is then set
        /// on that object whatever it holds.
        /// </summary>
        internal FetchContactusResponse FetchContactus(FetchContactusRequest FetchContact)
        {
            FetchContactusResponse objContactRes = new FetchContactusResponse();

            logic = new TORNENO_LOGIC();

            objContactRes = logic.FetchContact(objContactRes);


            objContactRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objContactRes.ApiResponse = GetApiResponse(1, "SUCCESS", "contact  fetched Succesfully");
            

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM ";
                objLog.serviceName = "FetchContactus";
                objLog.reqValue = JsonConvert.SerializeObject(FetchContact);
                objLog.resValue = JsonConvert.SerializeObject(objContactRes);
                objLog.deviceID = Convert.ToString(FetchContact.DeviceID);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(objContactRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return objContactRes;

        }

        #endregion Contactus



        /// <summary>
        /// Verifies the request signature, then asks the data layer for the app build's version
        /// record. The record's Status decides whether the client is allowed, partially allowed or
        /// flagged as critical.
        /// </summary>
        internal FetchBuildVerResponse authenticateAndCheckBuildVers(FetchBuildVerRequest ver)
        {
            FetchBuildVerResponse buildResponse = new FetchBuildVerResponse();

            logic = new TORNENO_LOGIC();

            // On a failed signature, code 6 is set and latestDataFetchTime stays unset. The log
            // entry below is still written.
            if (VerifySignatureBuildVerRequest(ver))
            {
                buildResponse.BuildVer = logic.fetchBuildVersion(ver);

                // A null record means the version is unknown, which gives code 5 "Invalid
                // version".
                if (buildResponse.BuildVer != null)
                {
                    // Status is compared as text. For example, "2" gives code 2 with "Allow with
                    // partial". A value other than "1", "2" or "3" matches none of these branches,
                    // so neither ApiResponse nor latestDataFetchTime is set here.
                    if (buildResponse.BuildVer.Status == "1")
                    {
                        buildResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        buildResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Allow");
                    }
                    else if (buildResponse.BuildVer.Status == "2")
                    {
                        buildResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        buildResponse.ApiResponse = GetApiResponse(2, "SUCCESS", "Allow with partial");
                    }
                    else if (buildResponse.BuildVer.Status == "3")
                    {
                        buildResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        buildResponse.ApiResponse = GetApiResponse(3, "SUCCESS", "Critical");
                    }
                }
                else
                {
                    buildResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    buildResponse.ApiResponse = GetApiResponse(5, "FAILURE", "Invalid version");
                }
            }
            else
            {
                buildResponse.ApiResponse = GetApiResponse(6, "FAILURE", "Authentication is failed");
            }
            // No IsDeveloperLogRequired check guards this entry, so every call to this method
            // writes a log record.
            MLog objLog = new MLog();
            objLog.tableName = "PBC143MUSR";
            objLog.serviceName = "authenticateAndBuildVers";
            objLog.reqValue = JsonConvert.SerializeObject(ver);
            objLog.deviceID = Convert.ToString(ver.deviceId);
            objLog.resValue = JsonConvert.SerializeObject(buildResponse);
            objLog.userID = String.Empty;
            objLog.serviceStatus = JsonConvert.SerializeObject(buildResponse.ApiResponse);
            objLog.reqFrom = "1";
            logic.writeLog(objLog);
            return buildResponse;
        }

        /// <summary>
        /// Returns the sponsor list with no signature check. Any exception thrown inside the try is
        /// traced through AppLog.TraceError and turned into code 5.
        /// </summary>
        internal SpnosorResponse SpnosorList(SpnosorRequest req)
        {
            SpnosorResponse spnservice = new SpnosorResponse();
            try
            {
                logic = new TORNENO_LOGIC();
                spnservice.Sponsor  = logic.GetsponsorList(req);
                spnservice.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                spnservice.ApiResponse = GetApiResponse(1, "SUCCESS", "Allow");
                // The log write sits inside the try. If writeLog throws after code 1 was set, the
                // catch replaces the response's code with 5.
                if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
                {
                    MLog objLog = new MLog();
                    objLog.tableName = "PBC143SPONSORLIST";
                    objLog.serviceName = "SpnosorList";
                    objLog.reqValue = JsonConvert.SerializeObject(req);
                    // The device ID is not taken from the request here.
                    objLog.deviceID = Convert.ToString(null);
                    objLog.resValue = JsonConvert.SerializeObject(spnservice);
                    objLog.userID = String.Empty;
                    objLog.serviceStatus = JsonConvert.SerializeObject(spnservice.ApiResponse);
                    objLog.reqFrom = "1";
                    logic.writeLog(objLog);
                }
                
                
            }          
            catch (Exception ex)
            {
                IXBENEX.AppClasses.AppLog.TraceError("SpnosorList", " Service Error :" + ex);
                spnservice.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                spnservice.ApiResponse = GetApiResponse(5, "FAILURE", "Some Error Occured !");
            }
            
            return spnservice;

        }


        /// <summary>
        /// Checks the signature with VerifySignatureResendOTPBENE over signature, dateStamp,
        /// DeviceId, serviceName and CompanyCode, then fetches the terms text.
        /// </summary>
        internal FetchTermCondResponse FetchTermCondition(FetchTermCondRequest objReq)
        {
            FetchTermCondResponse termResponse = new FetchTermCondResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureResendOTPBENE(objReq.signature, objReq.dateStamp, objReq.DeviceId, objReq.serviceName, objReq.CompanyCode))
            {
                FetchTermCondResponse termCondition = logic.FetchTermCondition(objReq);
                if (termCondition != null)
                {
                    // The object returned by the data layer replaces termResponse entirely, and
                    // ApiResponse is then set on that returned object.
                    termResponse = termCondition;
                    termResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Terms and conditions fetched Succesfully");
                }
                else
                {
                    termResponse.ApiResponse = GetApiResponse(3, "No Data", "Terms and conditions are not available");
                }
                termResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Authentication failure gives code 2 and leaves latestDataFetchTime unset. A
                // missing terms record gives code 3 instead.
                termResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143TERMCON";
                objLog.serviceName = "FetchTermCondition";
                objLog.reqValue = JsonConvert.SerializeObject(objReq);
                objLog.deviceID = Convert.ToString(objReq.DeviceId);
                objLog.resValue = JsonConvert.SerializeObject(termResponse);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(termResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return termResponse;
        }


        /// <summary>
        /// Looks the user up by UserName and deviceUID before any signature check. The stored
        /// Password from that record is one of the inputs to VerifySignatureForDataFetch, so the
        /// signature can only be checked once the user is found.
        /// </summary>
        internal AuthenticateUserResponse authenticateUser(SignatureData signatureData)
        {
            AuthenticateUserResponse loginResponse = new AuthenticateUserResponse();
                       logic = new TORNENO_LOGIC();
            Login objDetails = new Login();
            objDetails = logic.AuthenticateUser(signatureData.UserName, signatureData.deviceUID);
            // An unknown user and a failed signature both give code 0. Only the message tells the
            // two cases apart.
            if (objDetails == null)
            {
                loginResponse.ApiResponse = GetApiResponse(0, "FAILURE", "User doesnot exist");
            }
            else
            {
                if (VerifySignatureForDataFetch(signatureData.signature, signatureData.UserName, signatureData.dateStamp, signatureData.serviceName, objDetails.Password))
                {
                    loginResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Authentication verified successfully");
                }
                else
                {
                    loginResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
                }
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateUser";
                objLog.reqValue = JsonConvert.SerializeObject(signatureData);
                objLog.deviceID = Convert.ToString(null);
                objLog.resValue = JsonConvert.SerializeObject(loginResponse);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(loginResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return loginResponse;
        }


        /// <summary>
        /// Saves a re-KYC submission with no signature check. Success depends only on whether
        /// RekycOperation returns a table with at least one row.
        /// </summary>
        internal RekycResponse Rekyc(RekycRequest objRekycRequest)
        {
            RekycResponse reKycResponse = new RekycResponse();
            logic = new TORNENO_LOGIC();
            DataTable dt = logic.RekycOperation(objRekycRequest);
            string Result = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                reKycResponse.SucessFlag = Result;
                reKycResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Dear Customer,Your details have been saved. The details will be verified and you will get a Call, Email or SMS from Customer Executive.");
            }
            else
            {

                reKycResponse.ApiResponse = GetApiResponse(2, "Failure", "Record failed please try again.");
            }
            // Set after both branches, so failures also carry the fetch time.
            reKycResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143KYCDOCU";
                objLog.serviceName = "Rekyc";
                objLog.reqValue = JsonConvert.SerializeObject(objRekycRequest);
                objLog.resValue = JsonConvert.SerializeObject(reKycResponse);
                objLog.deviceID = Convert.ToString(objRekycRequest.DeviceId);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(reKycResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }

            return reKycResponse;
        }

        //----------------------------Fetch Inquiry List------------------------
        internal FetchInquiryResponse FetchInquiryList(FetchInquiryRequest reqInquiryList)
        {
            // Fetches the inquiry list with no signature check. Any non-null value from
            // logic.FetchInquiry counts as success with code 1; null gives code 2 and no fetch
            // time.
            FetchInquiryResponse InquiryListResObj = new FetchInquiryResponse();
            logic = new TORNENO_LOGIC();
            InquiryListResObj.Inquiry = logic.FetchInquiry(reqInquiryList);
            if (InquiryListResObj.Inquiry != null)
            {
                InquiryListResObj.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                InquiryListResObj.ApiResponse = GetApiResponse(1, "SUCCESS", "Data Fetched Successfully");
            }
            else
            {
                InquiryListResObj.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC480PROMCUST";
                objLog.serviceName = "FetchInquiryList";
                objLog.reqValue = JsonConvert.SerializeObject(reqInquiryList);
                objLog.resValue = JsonConvert.SerializeObject(InquiryListResObj);
                objLog.deviceID = Convert.ToString(reqInquiryList.deviceId);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(InquiryListResObj.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return InquiryListResObj;
        }
        //----------------------------Fetch Inquiry list ---  End --------------


        //-------------------------------Inquiry----------------------------------
        internal AddInquiryResponse AddInquiry(AddInquiryRequest customerData)
        {
            // Stores a new inquiry with no signature check. The data layer's return value is the
            // only success signal: non-null gives code 1, null gives code 2.
            AddInquiryResponse InquiryResponse = new AddInquiryResponse();
            logic = new TORNENO_LOGIC();
            InquiryResponse.Inquiry = logic.AddInquiry(customerData);

            if (InquiryResponse.Inquiry != null)
            {
                InquiryResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                InquiryResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert contact us Succesfully");
            }
            else
            {
                InquiryResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM";
                objLog.serviceName = "AddInquiry";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(InquiryResponse);
                objLog.deviceID = Convert.ToString(customerData.deviceId);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(InquiryResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return InquiryResponse;
        }//--------------------------Inquiry -End----------------------------------

        /// <summary>
        /// MPIN variant of authenticateUser. It looks up a login record and verifies the signature,
        /// returning only the status with no customer data.
        /// </summary>
        internal AuthenticateUserResponse authenticateUserWithMPIN(SignatureDataMPIN signatureData)
        {
            AuthenticateUserResponse loginResponse = new AuthenticateUserResponse();
            logic = new TORNENO_LOGIC();
            Login objDetails = new Login();
            // The mPIN is passed in the argument position where authenticateUser passes the user
            // name, together with deviceUID.
            objDetails = logic.AuthenticateUser(signatureData.mPIN, signatureData.deviceUID);
            if (objDetails == null)
            {
                loginResponse.ApiResponse = GetApiResponse(0, "FAILURE", "User doesnot exist");
            }
            else
            {
                // This four-argument VerifySignatureForDataFetch call takes the mPIN in place of
                // the user name and passes no stored password. The found record is used here only
                // to decide whether the user exists.
                if (VerifySignatureForDataFetch(signatureData.signature, signatureData.mPIN, signatureData.dateStamp, signatureData.serviceName))
                {
                    loginResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Authentication verified successfully");
                }
                else
                {
                    loginResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
                }
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateUserWithMPIN";
                // This overwrites mPIN on the caller's request object. When logging is on, the
                // caller sees a null mPIN after this method returns.
                signatureData.mPIN = null;
                objLog.reqValue = JsonConvert.SerializeObject(signatureData);
                if (objDetails != null)
                {
                    // The Password is cleared on the looked-up record before it is serialized.
                    // That record, not loginResponse, is logged as the response value.
                    objDetails.Password = null;
                }
                objLog.resValue = JsonConvert.SerializeObject(objDetails);
                objLog.deviceID = Convert.ToString(signatureData.deviceUID);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(loginResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return loginResponse;
        }


        /// <summary>
        /// User-name login that also returns customer details. It takes the same user lookup and
        /// stored-password signature check as authenticateUser, then calls fetchCustomerDetails
        /// with the same signature data.
        /// </summary>
        internal AuthenticateAndFetchDataResponse AuthenticateUserAndFetchCustomer(SignatureData signatureData)
        {
            AuthenticateAndFetchDataResponse customerResponse = new AuthenticateAndFetchDataResponse();
            logic = new TORNENO_LOGIC();
            Login objDetails = new Login();
            objDetails = logic.AuthenticateUser(signatureData.UserName, signatureData.deviceUID);
            if (objDetails == null)
            {
                customerResponse.ApiResponse = GetApiResponse(0, "FAILURE", "User doesnot exist");
            }
            else if (VerifySignatureForDataFetch(signatureData.signature, signatureData.UserName, signatureData.dateStamp, signatureData.serviceName, objDetails.Password))
            {
                customerResponse.fetchCustomer = logic.fetchCustomerDetails(signatureData);
                // Only STATUS "0" is treated as not activated, giving code 3. Every other STATUS
                // value gives code 1, and the fetch time is set in both cases.
                if (customerResponse.fetchCustomer.STATUS == "0")
                    customerResponse.ApiResponse = GetApiResponse(3, "FAILURE", "User is not Activated");
                else
                    customerResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                customerResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                customerResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "AuthenticateUserAndFetchCustomer";
                objLog.reqValue = JsonConvert.SerializeObject(signatureData);
                objLog.deviceID = Convert.ToString(signatureData.deviceUID);
                // When authentication fails, fetchCustomer stays unset, so the entry is written
                // without resValue or userID.
                if (customerResponse.fetchCustomer != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(customerResponse.fetchCustomer);
                    objLog.userID = Convert.ToString(customerResponse.fetchCustomer.REM_CODE);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(customerResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return customerResponse;
        }


        /// <summary>
        /// MPIN login that returns customer details. Checks run in order: a non-empty IPAddress,
        /// the country check on the login IP, the signature, and then the customer record's STATUS.
        /// The first failing check decides the response.
        /// </summary>
        internal AuthenticateAndFetchDataResponse AuthenticateUserAndFetchCustomerWithMPIN(SignatureDataMPIN signatureData)
        {
            AuthenticateAndFetchDataResponse customerResponse = new AuthenticateAndFetchDataResponse();
            logic = new TORNENO_LOGIC();
            Login objDetails = new Login();
            // A null or empty IPAddress gives code 0 "Authentication is failed" without reaching
            // the data layer or the signature check.
            if (signatureData.IPAddress == null || signatureData.IPAddress == string.Empty)
            {

                customerResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
            }
            else
            {
                Boolean blResult;
                //------------------------  To Check Login IP address in Country table------------------
                blResult = logic.CheckLoginIPAddressCountry(signatureData);
                // When CheckLoginIPAddressCountry returns false, the response gets code 4 with
                // status "IPADDRESSINCORRECT", and no signature check or customer fetch is done.
                if (blResult == true)
                {

                    if (VerifySignatureForDataFetch(signatureData.signature, signatureData.mPIN, signatureData.dateStamp, signatureData.serviceName))
                    {
                         customerResponse.fetchCustomer = logic.fetchCustomerDetailsWithMPIN(signatureData);
                        // STATUS is mapped as text. "0" and "4" give code 3; "2", "3", "5", "6",
                        // "7" and "8" give code 2, each with its own message. A null record gives
                        // code 0, and any other value, for example "1", gives code 1. Several
                        // failures share a code, so clients must read the message to tell them
                        // apart.
                        if (customerResponse.fetchCustomer == null)
                            customerResponse.ApiResponse = GetApiResponse(0, "FAILURE", "User doesnot exist");
                        else if (customerResponse.fetchCustomer.STATUS == "0")
                        {
                            customerResponse.ApiResponse = GetApiResponse(3, "FAILURE", "User is not Activated");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "2")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Your ID Expired.  Please contact nearest branch with ID proof");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "3")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid Pin");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "4")
                        {
                            customerResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Your account is locked due to too much failed Attempts. Please retry after 24 hrs.");
                        }

                        else if (customerResponse.fetchCustomer.STATUS == "5")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "User does not Exist.");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "6")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Your account has been Inactive state.");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "7")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Your account has been blocked due to inactivity. Please contact our nearest branch");
                        }
                        else if (customerResponse.fetchCustomer.STATUS == "8")
                        {
                            customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "We can't find you. Please activate your account.");
                        }
                        else
                            customerResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");

                        // Set for every outcome of the signature-passed branch, including the
                        // failure statuses above.
                        customerResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    }
                    else
                    {
                        customerResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");

                    }
                }
                else
                {
                    customerResponse.ApiResponse = GetApiResponse(4, "IPADDRESSINCORRECT", "You are not authorized to use app from this location. Please contact Northwind Remittance Co. for more information.");
                }
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "AuthenticateUserAndFetchCustomerWithMPIN";
                // As in authenticateUserWithMPIN, the caller's request object loses its mPIN here
                // whenever logging is on.
                signatureData.mPIN = null;
                objLog.reqValue = JsonConvert.SerializeObject(signatureData);
                objLog.deviceID = Convert.ToString(signatureData.deviceUID);
                if (customerResponse.fetchCustomer != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(customerResponse.fetchCustomer);
                    objLog.userID = Convert.ToString(customerResponse.fetchCustomer.REM_CODE);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(customerResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return customerResponse;
        }


        /// <summary>
        /// Verifies the signature over signature, dateStamp, serviceName, CustomerID and
        /// CompanyCode, then loads the customer's beneficiaries. Any exception gives code 5 and an
        /// unconditional error log entry.
        /// </summary>
        internal FetchBeneficiaryResponse AuthenticateUserAndFetchBene(FetchBeneficiaryRequest beneData)
        {
            FetchBeneficiaryResponse beneficiaryResponse = new FetchBeneficiaryResponse();
            try
            {
                logic = new TORNENO_LOGIC();
                if (VerifySignatureForBeneData(beneData.signature, beneData.dateStamp, beneData.serviceName, beneData.CustomerID, beneData.CompanyCode))
                {
                    // CustomerID goes through Convert.ToInt32, so text that is not a whole number
                    // throws here and lands in the catch with code 5. The returned object replaces
                    // beneficiaryResponse.
                    beneficiaryResponse = logic.fetchBeneficiaryDetails(Convert.ToInt32(beneData.CustomerID), beneficiaryResponse);
                    beneficiaryResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    beneficiaryResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    beneficiaryResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }

                if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
                {
                    MLog objLog = new MLog();
                    objLog.tableName = "PBC144BENE and DLL";
                    objLog.serviceName = "AuthenticateUserAndFetchBene";
                    objLog.reqValue = JsonConvert.SerializeObject(beneData);
                    if (beneficiaryResponse != null)
                    {
                        objLog.resValue = JsonConvert.SerializeObject(beneficiaryResponse);
                    }
                    objLog.deviceID = Convert.ToString(beneData.DeviceID);
                    if (beneData.CustomerID != null)
                    {
                        objLog.userID = Convert.ToString(beneData.CustomerID);
                    }
                    
                    objLog.serviceStatus = JsonConvert.SerializeObject(beneficiaryResponse.ApiResponse);
                    objLog.reqFrom = "1";
                    logic.writeLog(objLog);
                }
            }
            catch (Exception ex)
            {
                    // This entry is written whatever IsDeveloperLogRequired says. serviceStatus
                    // holds the full exception text instead of the serialized ApiResponse, and
                    // reqFrom is "2" here, where the other entries use "1".
                    beneficiaryResponse.ApiResponse = GetApiResponse(5, "FAILURE", "Some Error Occured !");
                    MLog objLog = new MLog();
                    objLog.tableName = "Catch Error-Helper";
                    objLog.serviceName = "AuthenticateUserAndFetchBene";
                    objLog.reqValue = JsonConvert.SerializeObject(beneData);
                    objLog.deviceID = Convert.ToString(beneData.DeviceID);
                    objLog.resValue = JsonConvert.SerializeObject(beneficiaryResponse);
                    objLog.userID = String.Empty;
                    objLog.serviceStatus = ex.ToString();
                    objLog.reqFrom = "2";
                    logic.writeLog(objLog);
            }
            return beneficiaryResponse;
        }


        #region FetchMobileBranch-C135
        /// <summary>
        /// Verifies the signature with VerifySignatureForRegistrationData over signature,
        /// dateStamp, serviceName, DeviceID and CompanyCode, then returns the mobile branch data.
        /// </summary>
        internal FetchMobBranchResponse FetchMobileBranch(FetchMobBranchRequest regData)
        {
            FetchMobBranchResponse mobBranchResponse = new FetchMobBranchResponse();

            logic = new TORNENO_LOGIC();
            if (VerifySignatureForRegistrationData(regData.signature, regData.dateStamp, regData.serviceName, regData.DeviceID, regData.CompanyCode))
            {
                // The data layer's returned object replaces the empty response, and the fetch time
                // and code 1 are set on that object.
                mobBranchResponse = logic.FetchMobileBranch(regData);
                mobBranchResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                mobBranchResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            }
            else
            {
                mobBranchResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MOBR";
                objLog.serviceName = "FetchMobileBranch";
                objLog.reqValue = JsonConvert.SerializeObject(regData);
                objLog.resValue = JsonConvert.SerializeObject(mobBranchResponse);
                objLog.deviceID = Convert.ToString(regData.DeviceID);
                objLog.userID = String.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(mobBranchResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return mobBranchResponse;
        }


        #endregion


        /// <summary>
        /// Returns the input details used for registration after the same registration-data
        /// signature check as FetchMobileBranch. Exceptions give code 5 and an error log entry.
        /// </summary>
        internal FetchRegistrationResponse FetchRegistrationRequest(FetchRegistrationRequest regData)
        {
            FetchRegistrationResponse registrationResponse = new FetchRegistrationResponse();
            
            try
            {
                logic = new TORNENO_LOGIC();
                if (VerifySignatureForRegistrationData(regData.signature, regData.dateStamp, regData.serviceName, regData.DeviceID, regData.CompanyCode))
                {
                    // The empty response is handed to fetchRegistrationInputDetails, and its
                    // return value becomes the response.
                    registrationResponse = logic.fetchRegistrationInputDetails(registrationResponse);
                    registrationResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    registrationResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    registrationResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }

                if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
                {
                    MLog objLog = new MLog();
                    objLog.tableName = "PBC143ONLINEUSR";
                    objLog.serviceName = "FetchRegistrationRequest";
                    objLog.reqValue = JsonConvert.SerializeObject(regData);
                    objLog.resValue = JsonConvert.SerializeObject(registrationResponse);
                    objLog.deviceID = Convert.ToString(regData.DeviceID);
                    objLog.userID = String.Empty;
                    objLog.serviceStatus = JsonConvert.SerializeObject(registrationResponse.ApiResponse);
                    objLog.reqFrom = "1";
                    logic.writeLog(objLog);
                }
            }
            catch (Exception ex)
            {
                // Logged whatever IsDeveloperLogRequired says, with the exception text as
                // serviceStatus. Unlike the matching catch in AuthenticateUserAndFetchBene,
                // reqFrom stays "1".
                registrationResponse.ApiResponse = GetApiResponse(5, "FAILURE", "Some Error Occured !");
                MLog objLog = new MLog();
                objLog.tableName = "Catch Error-Helper";
                objLog.serviceName = "FetchRegistrationRequest";
                objLog.reqValue = JsonConvert.SerializeObject(regData);
                objLog.deviceID = Convert.ToString(regData.DeviceID);
                objLog.resValue = JsonConvert.SerializeObject(registrationResponse);
                objLog.userID = String.Empty;
                objLog.serviceStatus = ex.ToString();
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return registrationResponse;
        }

        /// <summary>
        /// Starts the forgot-PIN flow. After VerifySignatureFetchForgetPINRequest passes, the data
        /// layer returns customer rows. The CustomerID text in those rows picks the outcome, and
        /// the rows are returned as CustomerMail items.
        /// </summary>
        internal ForgetPINResponse ForgetPINWithOTP(FetchForgetPINRequest userData)
        {
            ForgetPINResponse forgetPinOtpResponse = new ForgetPINResponse();
            logic = new TORNENO_LOGIC();
            String customerId = string.Empty;
            if (VerifySignatureFetchForgetPINRequest(userData))
            {
                DataTable dtCustomer = logic.ForgetPINWithOTP(userData);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    // Each pass overwrites customerId, so with several rows the value from the
                    // last row is the one tested below.
                    foreach (DataRow dr in dtCustomer.Rows)
                    {
                        customerId = Convert.ToString(dr["CustomerID"].ToString());
                    }
                }
                List<CustomerMail> CustomerMailObj = new List<CustomerMail>();
                if ((dtCustomer != null) && (dtCustomer.Rows.Count > 0))
                {
                    // All rows are converted, not only the last one, so CustomerMail can list more
                    // than one entry.
                    CustomerMailObj = ConvertDataTable<CustomerMail>(dtCustomer);
                    forgetPinOtpResponse.CustomerMail = CustomerMailObj;
                }
                // Checked in order. For example, "NotActive" gives code 2 and "WrongInput" or an
                // empty value gives code 3. Any other non-empty value except "0" gives code 1. For
                // exactly "0" none of the three branches matches, so this method sets no
                // ApiResponse and no fetch time.
                if (customerId != "0" && customerId != string.Empty && !customerId.Contains("WrongInput") && !customerId.Contains("NotActive"))
                {
                    forgetPinOtpResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    forgetPinOtpResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Forget PIN OTP Sent");
                    forgetPinOtpResponse.customerId = Convert.ToString(customerId);
                }
                else if (customerId.Contains("NotActive"))
                {
                    forgetPinOtpResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    forgetPinOtpResponse.ApiResponse = GetApiResponse(2, "FAILURE", "User not Activated");
                    forgetPinOtpResponse.customerId = Convert.ToString(customerId);
                }
                else if (customerId.Contains("WrongInput") || customerId == string.Empty)
                {
                    forgetPinOtpResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    forgetPinOtpResponse.customerId = Convert.ToString(customerId);
                    forgetPinOtpResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Incorrect Input. Please verified it");
                }
            }
            else
            {
                forgetPinOtpResponse.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
                // On signature failure customerId in the response is the literal text "FAILURE",
                // which lets a client tell it apart from the data-layer values above.
                forgetPinOtpResponse.customerId = "FAILURE";
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSER";
                objLog.serviceName = "ForgetPINWithOTP";
                objLog.reqValue = JsonConvert.SerializeObject(userData);
                objLog.deviceID = Convert.ToString(userData.DeviceId);
                // When no customer ID came back, the entry is written without resValue or userID.
                if (customerId != string.Empty)
                {
                    objLog.resValue = JsonConvert.SerializeObject(forgetPinOtpResponse);
                    objLog.userID = Convert.ToString(customerId);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(forgetPinOtpResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return forgetPinOtpResponse;
        }//--------- Forget PIN End ------------------

        /// <summary>
        /// Activates the MPIN after VerifySignatureResendOTPMPIN passes over signature, dateStamp,
        /// DeviceId, serviceName, Phone and CompanyCode. The customer ID text returned by
        /// logic.ActivateMPIN is the only success signal.
        /// </summary>
        internal ActivateMPINResponse authenticateAndActivateMPIN(FetchActivateMPINRequest ActivateMPIN)
        {
            ActivateMPINResponse activateMPINResponse = new ActivateMPINResponse();
            logic = new TORNENO_LOGIC();
            String customerId = string.Empty;
            if (VerifySignatureResendOTPMPIN(ActivateMPIN.signature, ActivateMPIN.dateStamp, ActivateMPIN.DeviceId, ActivateMPIN.serviceName, ActivateMPIN.Phone, ActivateMPIN.CompanyCode))
            {
                customerId = logic.ActivateMPIN(ActivateMPIN);
                // Both an empty result and "0" count as failure (code 2), and customerId is then
                // left unset in the response.
                if (customerId != string.Empty && customerId != "0")
                {
                    activateMPINResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "MPIN activated successfully");
                    activateMPINResponse.customerId = customerId;
                }
                else
                {
                    activateMPINResponse.ApiResponse = GetApiResponse(2, "FAILURE", "MPIN activation failed");
                }
                activateMPINResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                activateMPINResponse.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndActivateMPIN";
                objLog.reqValue = JsonConvert.SerializeObject(ActivateMPIN);
                objLog.deviceID = Convert.ToString(ActivateMPIN.DeviceId);
                objLog.resValue = JsonConvert.SerializeObject(activateMPINResponse);
                // On failure this logs the empty or "0" value that ActivateMPIN returned, and on
                // signature failure an empty string.
                objLog.userID = Convert.ToString(customerId);
                objLog.serviceStatus = JsonConvert.SerializeObject(activateMPINResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return activateMPINResponse;
        }

        /// <summary>
        /// Resends the forgot-PIN OTP using the same signature check as MPIN activation. CustomerID
        /// starts as "0", so an empty or null table leaves it at "0" and gives code 2.
        /// </summary>
        internal FetchResendOTPResponse authenticateAndResendOTPMPIN(FetchResendOTPPINRequest resendOTP)
        {
            FetchResendOTPResponse resendOTPResponse = new FetchResendOTPResponse();
            logic = new TORNENO_LOGIC();
            String CustomerID = "0";
            if (VerifySignatureResendOTPMPIN(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.Phone, resendOTP.CompanyCode))
            {
                DataTable dtCustomer = logic.fetchResendOTPMPIN(resendOTP);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    // Only the first row's CustomerID is used, while every row is still converted
                    // into CustomerMail.
                    CustomerID = Convert.ToString(dtCustomer.Rows[0]["CustomerID"]);
                    resendOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(dtCustomer);
                }
                if (CustomerID != "0")
                {
                    resendOTPResponse.customerId = CustomerID;
                    resendOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Forget PIN OTP Resent");
                }
                else
                {
                    resendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
                resendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                resendOTPResponse.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndResendOTPMPIN";
                objLog.reqValue = JsonConvert.SerializeObject(resendOTP);
                objLog.deviceID = Convert.ToString(resendOTP.DeviceId);
                objLog.resValue = JsonConvert.SerializeObject(resendOTPResponse);
                objLog.userID = Convert.ToString(CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(resendOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return resendOTPResponse;
        }

        /// <summary>
        /// Verifies the MPIN OTP. The signature check includes the OTP itself alongside signature,
        /// dateStamp, DeviceId, serviceName, Phone and CompanyCode.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyMPINOTP(FetchVerfiyOTPPINRequest verifyOTP)
        {
            FetchOTPResponse verifyOTPResponse = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            String CustomerID = "0";
            if (VerifySignatureForKYCOTPVerification(verifyOTP.signature, verifyOTP.dateStamp, verifyOTP.DeviceId, verifyOTP.serviceName, verifyOTP.Phone, verifyOTP.CompanyCode, verifyOTP.OTP))
            {
                DataTable dtCustomer = logic.fetchVerifyMPINOTP(verifyOTP);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    // A non-empty table supplies the customer ID from its first row. An empty
                    // table keeps the "0" default, which gives code 3 "OTP is Failed".
                    CustomerID = Convert.ToString(dtCustomer.Rows[0]["CustomerID"]);
                    verifyOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(dtCustomer);
                }
                if (CustomerID != "0")
                {
                    verifyOTPResponse.customerId = CustomerID;
                    verifyOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                }
                else
                {
                    verifyOTPResponse.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");
                }
                verifyOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                verifyOTPResponse.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndVerifyMPINOTP";
                objLog.reqValue = JsonConvert.SerializeObject(verifyOTP);
                objLog.deviceID = Convert.ToString(verifyOTP.DeviceId);
                objLog.resValue = JsonConvert.SerializeObject(verifyOTPResponse);
                objLog.userID = Convert.ToString(CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(verifyOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return verifyOTPResponse;
        }


        /// <summary>
        /// Updates the MPIN after VerifySignatureUpdatePINRequest passes. The data layer's result
        /// text decides success and is echoed back in flag in both branches.
        /// </summary>
        internal UpdatePINResponse authenticateAndUpdateMPIN(FetchUpdatePINRequest updatePIN)
        {
            UpdatePINResponse updatePinOtpResponse = new UpdatePINResponse();

            logic = new TORNENO_LOGIC();
            String updatePinOtp = string.Empty;
            if (VerifySignatureUpdatePINRequest(updatePIN))
            {
                updatePinOtp = logic.UpdateMPIN(updatePIN);
                // The test is a case-sensitive substring match on the text "Sucess" as spelled
                // here. Any other text, such as a differently spelled or lower-case result, gives
                // code 3.
                if (updatePinOtp.Contains("Sucess"))
                {
                    updatePinOtpResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    updatePinOtpResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "MPIN updated successfully");
                    updatePinOtpResponse.flag = Convert.ToString(updatePinOtp);
                }
                else
                {
                    updatePinOtpResponse.ApiResponse = GetApiResponse(3, "FAILURE", "MPIN update failed");
                    updatePinOtpResponse.flag = Convert.ToString(updatePinOtp);
                }

            }
            else
            {
                updatePinOtpResponse.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndUpdateMPIN";
                objLog.reqValue = JsonConvert.SerializeObject(updatePIN);
                objLog.deviceID = Convert.ToString(updatePIN.DeviceID);
                objLog.resValue = JsonConvert.SerializeObject(updatePinOtpResponse);
                // The log's userID comes from the request's custID, not from anything the data
                // layer returned.
                objLog.userID = Convert.ToString(updatePIN.custID);
                objLog.serviceStatus = JsonConvert.SerializeObject(updatePinOtpResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return updatePinOtpResponse;

        }
    }
}
