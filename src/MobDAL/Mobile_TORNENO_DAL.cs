/*
 * Data-access layer for a mobile remittance service. Most methods copy fields from a request
 * object into a new SqlCommand's parameters, converting some of them to numbers or dates, and hand
 * the command and a stored-procedure name to objComCls.SpDtTbl, or to SpDsTbl when a DataSet with
 * several tables is wanted. Most failures, whether from bad input conversion or from the database,
 * are caught inside the method and turned into null, -1 or "-1"; many catch blocks also trace
 * through AppLog and write an MLog record through writeLog. A smaller group opens a connection
 * with objComCls.NewConnection and releases it in a finally block through CloseSqlCommand, and
 * some of these run ExecuteNonQuery themselves and read back an @Newno output parameter. The
 * remaining members manage raw connections from the con_string configuration entry, and two update
 * methods open and dispose their own connection and rethrow failures.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using IXBENEX.Commonclasses;
using IXBENEX.MobHelper;
using System.Web.Configuration;
using System.Configuration;
using IXBENEX.AppClasses;

namespace IXBENEX.MobDAL
{
    /// <summary>
    /// Instances keep no per-request state: each method that calls a stored procedure builds its
    /// own SqlCommand, so one instance can serve calls in any order. Only objComCls and sqlConn
    /// carry anything between calls.
    /// </summary>
    public class Mobile_TORNENO_DAL
    {
        /// <summary>
        /// Shared helper behind nearly every method. It receives each prepared command through
        /// SpDtTbl, SpDsTbl or ExecuteQueryLong, supplies connections through NewConnection,
        /// releases them through CloseSqlCommand, turns tables or JSON into XML, and writes the
        /// trace lines used by writeLog. It is created with the instance and never replaced.
        /// </summary>
        commonclass objComCls = new commonclass();
        /// <summary>
        /// Read only by the parameterless openConnection. Nothing in this class assigns it, so a
        /// caller must set it before that call; otherwise the state check throws a
        /// NullReferenceException.
        /// </summary>
        public SqlConnection sqlConn;



        /// <summary>
        /// Use to fetch Language in DLL Registration
        /// </summary>
        /// <returns></returns>
        /// 
        public DataTable LanguageDLL()
        {
            // Builds the language list in memory instead of querying the database: two string
            // columns, CODE and LANG, and one row per supported language. The try only turns a
            // failure while building the table into a null return.
            try
            {
                DataTable Langsdt = new DataTable();
                // Declare DataColumn and DataRow variables.
                DataColumn column;
                DataRow row;

                // Create new DataColumn, set DataType, ColumnName and add to DataTable.
                column = new DataColumn("CODE", typeof(string));
                Langsdt.Columns.Add(column);

                column = new DataColumn("LANG", typeof(string));
                Langsdt.Columns.Add(column);

                row = Langsdt.NewRow();
                // The integer 1 goes into a string column, and DataTable converts it on
                // assignment, so CODE reads back as the string "1" and not as an int. Code
                // comparing CODE must therefore compare strings.
                row[0] = 1; row[1] = "English";
                Langsdt.Rows.Add(row);

                row = Langsdt.NewRow();
                row[0] = 2; row[1] = "Arabic";
                Langsdt.Rows.Add(row);
                // AcceptChanges marks both added rows as Unchanged, so a consumer that looks at
                // RowState or calls GetChanges sees no pending edits.
                Langsdt.AcceptChanges();

                return Langsdt;
            }
            catch (Exception ex)
            {
                // Returns null instead of rethrowing, so callers must check for null before they
                // bind or read the table.
                return null;
            }
        }

        /// <summary>
        /// Use to call the write log
        /// </summary>
        /// <param name="logs">MLog</param>
        /// <returns></returns>
        public void writeLog(IXBENEX.MobHelper.MLog logs)
        {
            // Sends one MLog record to one of two trace channels, chosen by reqFrom. Exactly "1"
            // goes to TraceService without serviceStatus; any other value goes to TraceError with
            // serviceStatus included. Every catch block in this class that builds an MLog sets
            // reqFrom to "1", so those records take the first branch, and the exception text
            // reaches the logs only through the AppLog.TraceError calls made beside them.
            try
            {
                // Equals is called on reqFrom itself. A null reqFrom therefore throws a
                // NullReferenceException, and the outer catch reduces the whole record to one
                // "Exception Occured-writelog" trace.
                if (logs.reqFrom.Equals("1"))
                {
                    // Convert.ToInt32(reqFrom) writes the value again as a number, and in this
                    // branch it always prints 1. userID passes through Convert.ToString, and a
                    // null user name adds nothing to the concatenated text, so its segment comes
                    // out empty.
                    objComCls.TraceService("Mobile", "Service Name:" + logs.serviceName + " & Request Value:" + logs.reqValue + " & Device ID:"
                                              + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID)
                                              + " & Request From:" + Convert.ToInt32(logs.reqFrom).ToString());
                    // A second, shorter line pairs the service name with the response value only,
                    // so the response can be found by service name without reading the longer
                    // request line.
                    objComCls.TraceService("Mobile", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue);
                }
                else {
                    // In this branch Convert.ToInt32 on reqFrom throws for non-numeric text such
                    // as "web". That happens while the message is being built, so nothing from
                    // this branch is written, and the outer catch logs the conversion error
                    // instead.
                    objComCls.TraceError("Mobile", "Exception Occured:" + logs.serviceStatus + " & Service Name:"
                             + logs.serviceName + " & Request Value:" + logs.reqValue + " & Response:" + logs.resValue + " & Device ID:"
                             + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID) + " & Request From:"
                             + Convert.ToInt32(logs.reqFrom).ToString());
                    objComCls.TraceError("Mobile", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue);
                }


            }
            catch (Exception ex)
            {
                // Exceptions raised while building or writing the record are traced here and not
                // rethrown. The catch blocks that call writeLog can therefore go on to their own
                // return statements.
                objComCls.TraceError("Mobile", "Exception Occured-writelog:" + ex.ToString());
            }
        }

        public DataTable Notification(string cmpycode, string custID )
        {
            try
            {
                // A fresh command is created on each call with no connection attached, so this
                // method leaves connection handling entirely to SpDtTbl.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE ", cmpycode);
                sqlComm.Parameters.AddWithValue("@CUSTID", custID);
                sqlComm.Parameters.AddWithValue("@SRC", 1);
                return objComCls.SpDtTbl("SPMOB_GETNOTIFICATION_NEW", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("Notification", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "Notification";
                // Only custID is serialized as the request value. A customer ID of 1042 is
                // therefore logged as the JSON string "1042", quotes included, and not as a whole
                // request object.
                logs.reqValue = JsonConvert.SerializeObject(custID);
                logs.deviceID = "";
                logs.resValue = "Notification --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                // With reqFrom "1", writeLog takes its TraceService branch, so the serviceStatus
                // set above is not part of that output. The AppLog.TraceError call at the top of
                // this catch is the line that records the exception text.
                writeLog(logs);
                return null;
            }
        }


        public DataTable NotificationIsRead(string cmpycode, string custID ,string  NotifiID)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE ", cmpycode);
                sqlComm.Parameters.AddWithValue("@CUSTID", custID);
                sqlComm.Parameters.AddWithValue("@NOTID", NotifiID);
                sqlComm.Parameters.AddWithValue("@SRC", 1);
                return objComCls.SpDtTbl("SPMOB_GETNOTIFICATION_READ_NEW", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to Fetch User Data
        /// </summary>
        /// <param name="userName">String</param>
        /// <returns></returns>
        public DataTable AuthenticateUser(string userName, string deviceID)
        {
            // Looks up a customer by email address and device ID. The company code comes from
            // ConstantSrv.CompCode and not from the caller, so every lookup is scoped to that
            // single configured company. Any exception is discarded and null returned, and no
            // trace is written.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                sqlComm.Parameters.AddWithValue("@REM_EMAIL", userName);
                sqlComm.Parameters.AddWithValue("@DEVICEID", deviceID);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMER", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetch the Latest OS Build Version
        /// </summary>
        /// <param name="companyCode">string</param>
        /// <param name="buildVer">string</param>
        /// <param name="platformVer">string</param>
        /// <returns></returns>
        public DataTable fetchBuildVersion(string companyCode, string buildVer, string platformVer, string DeviceID, string MobModel, string MobVersion)
        {
            // Sends the client's build, platform, device, handset model and OS version to
            // SPMOB_GETBUILDVER in one call. All six values are strings and are not converted
            // here, so any conversion to the procedure's declared types is left to SQL Server.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", companyCode);
                sqlComm.Parameters.AddWithValue("@BVER", buildVer);
                sqlComm.Parameters.AddWithValue("@PVER", platformVer);
                sqlComm.Parameters.AddWithValue("@DEVICEID", DeviceID);
                sqlComm.Parameters.AddWithValue("@MOBMODEL", MobModel);
                sqlComm.Parameters.AddWithValue("@MOBVERSION", MobVersion);
                return objComCls.SpDtTbl("SPMOB_GETBUILDVER", sqlComm);
            }
            catch (Exception ex)
            {
                // Failures are traced under the name CheckBuildVersion, and no MLog record is
                // written for this method.
                AppLog.TraceError("CheckBuildVersion", " Service Error :" + ex);
                return null;
            }
        }
        /// <summary>
        /// The company code and type arrive as ints, so callers convert them before calling; the
        /// sponsor name filter is passed as given. The catch traces under CheckBuildVersion, the
        /// same tag fetchBuildVersion uses, so log entries from both methods share that label.
        /// </summary>
        public DataTable SpnosorListData(int CompanyCode, int Type, string SponsorName)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", CompanyCode);
                sqlComm.Parameters.AddWithValue("@TYPE", Type);
                sqlComm.Parameters.AddWithValue("@SPONSORNAME", SponsorName);
                return objComCls.SpDtTbl("SPOB_BINDSPONSOR", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("CheckBuildVersion", " Service Error :" + ex);
                return null;
            }
        }

        /// <summary>
        /// Fetch the term and condition
        /// </summary>
        /// <param name="companyCode">string</param>
        /// <param name="type">string</param>
        /// <returns></returns>
        public DataTable FetchTermCondition(string companyCode, string type)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // Convert.ToInt16 limits the company code to -32768..32767. "12" becomes 12,
                // "40000" throws OverflowException, and empty or non-numeric text throws
                // FormatException; both exceptions end in the catch and a null return. A null
                // string converts to 0 and reaches the procedure as 0.
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt16(companyCode));
                sqlComm.Parameters.AddWithValue("@TYPE", type);
                return objComCls.SpDtTbl("SPMOB_GETTERMCON", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchTermCondition", " Service Error :" + ex);
                return null;
            }
        }

        /// <summary>
        /// Submits a re-KYC request in one call: ID number, mobile number, ID expiry, remarks, FCM
        /// token, three base64 images, and the stored file names of the video, the selfie and both
        /// document sides.
        /// </summary>
        public DataTable RekycOperation(RekycRequest reqReKyc)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                // CompanyCode must parse as an Int32. A failure here happens before any database
                // call and goes straight to the logging catch.
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqReKyc.CompanyCode));
                sqlComm.Parameters.AddWithValue("@IDNO", reqReKyc.IDNo);
                sqlComm.Parameters.AddWithValue("@MOBNO", reqReKyc.MobNo);
                // IDExpiry is parsed with Convert.ToDateTime in the server's current culture, so a
                // string such as "03/04/2030" is read as 3 April or 4 March depending on that
                // culture. A null string converts to DateTime.MinValue.
                sqlComm.Parameters.AddWithValue("@IDEXPIRY", Convert.ToDateTime(reqReKyc.IDExpiry));
                sqlComm.Parameters.AddWithValue("@REMARK", reqReKyc.Remarks);
                sqlComm.Parameters.AddWithValue("@FCM", reqReKyc.FCM);
                // The base64 image strings travel as whole parameter values, so these three fields
                // make up most of the request's size.
                sqlComm.Parameters.AddWithValue("@base64FrontImage", reqReKyc.base64FrontImage);
                sqlComm.Parameters.AddWithValue("@base64BackImage", reqReKyc.base64BackImage);
                sqlComm.Parameters.AddWithValue("@base64Selfee", reqReKyc.base64Selfee);
                sqlComm.Parameters.AddWithValue("@VideoFileName", reqReKyc.VideoFileName);
                sqlComm.Parameters.AddWithValue("@selfieImageName", reqReKyc.selfieImageName);
                sqlComm.Parameters.AddWithValue("@DocFrontImageName", reqReKyc.DocFrontImageName);
                sqlComm.Parameters.AddWithValue("@DocBackImageName", reqReKyc.DocBackImageName);
                return objComCls.SpDtTbl("SPMOBREKYC_DOCUPOPR_V3", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("RekycOperation", " Service Error :" + ex);
                AppLog.TraceError("RekycOperation", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "RekycOperation";
                // The whole request, including the three base64 images, is serialized into
                // reqValue, so a failed call produces a log entry about as large as the uploaded
                // images.
                logs.reqValue = JsonConvert.SerializeObject(reqReKyc);
                logs.deviceID = "";
                // The response label reads DocUploadOperation, while serviceName identifies
                // RekycOperation; search the logs by serviceName to find these records.
                logs.resValue = "DocUploadOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable AddInquiry(AddInquiryRequest objinquiry)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objinquiry.companyCode));
                // Mrefno is converted to Int64, so reference numbers beyond the Int32 range, such
                // as 3000000000, are accepted. A null string converts to 0, and non-numeric text
                // throws into the catch, which logs the whole inquiry.
                sqlComm.Parameters.AddWithValue("@MREFNO", Convert.ToInt64(objinquiry.Mrefno));
                sqlComm.Parameters.AddWithValue("@FILENAME", objinquiry.FileName);
                sqlComm.Parameters.AddWithValue("@MESSAGE", objinquiry.Message);
                sqlComm.Parameters.AddWithValue("@DeviceId", objinquiry.deviceId);
                // FILENAME and MESSAGE are passed as received, so their lengths and characters are
                // checked only by the procedure's parameter types.
                return objComCls.SpDtTbl("SPMOB_ADDINQUIRYLIST", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("AddInquiry", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "AddInquiry";
                logs.reqValue = JsonConvert.SerializeObject(objinquiry);
                logs.deviceID = "";
                logs.resValue = "AddInquiry --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        public DataTable GetExistInquiry(FetchInquiryRequest reqInquiry)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // customerID and companyCode are both converted to Int32 before the call. A
                // non-numeric ID therefore fails here, without reaching the database, and is
                // logged with the full request.
                sqlComm.Parameters.AddWithValue("@CUSTID", Convert.ToInt32(reqInquiry.customerID));
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqInquiry.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETINQUIRYLIST", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("GetExistInquiry", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "GetExistInquiry";
                logs.reqValue = JsonConvert.SerializeObject(reqInquiry);
                logs.deviceID = "";
                logs.resValue = "GetExistInquiry --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable GetExistFeedBackList(FetchFeedbackListRequest reqfeedbackList)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // Unlike GetExistInquiry, customerID is passed through unconverted while
                // companyCode is converted to Int32. The SQL type of @CUSTID is therefore inferred
                // from whatever type customerID has in the request class.
                sqlComm.Parameters.AddWithValue("@CUSTID", reqfeedbackList.customerID);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqfeedbackList.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETFEEDBACKLIST", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("GetExistFeedBackList", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "GetExistFeedBackList";
                logs.reqValue = JsonConvert.SerializeObject(reqfeedbackList);
                logs.deviceID = "";
                logs.resValue = "GetExistFeedBackList --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// use to authenticate user with password
        /// </summary>
        /// <param name="phoneNumb">string</param>
        /// <param name="deviceID">string</param>
        /// <returns></returns>
        public DataTable AuthenticateUserWithMob(string phoneNumb, string deviceID)
        {
            // Mobile-number counterpart of AuthenticateUser. It uses the same fixed company code
            // from ConstantSrv.CompCode and the same device ID parameter, and sends the phone
            // number in @REM_Mob. Exceptions return null without a trace.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                sqlComm.Parameters.AddWithValue("@REM_Mob", phoneNumb);
                sqlComm.Parameters.AddWithValue("@DEVICEID", deviceID);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMERWITHMOB", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// use to authenticate and fetch customer details with PIN
        /// </summary>
        /// <param name="mPIN">string</param>
        /// <param name="deviceID">string</param>
        /// <returns></returns>
        public DataTable AuthenticateUserWithMPIN(string mPIN, string deviceID, string fcmcode, string custIDNo, string platform, string mobileModel, string mobileVer, string appVersion, string IP, string CouCode)
        {
            // Validates an MPIN login. Alongside the MPIN and device ID it passes the FCM token,
            // customer ID, platform, handset model, OS version, app version, client IP and a
            // country code for @COULOGIN. All are strings passed as received, and the company code
            // again comes from ConstantSrv.CompCode.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                sqlComm.Parameters.AddWithValue("@MPIN", mPIN);
                sqlComm.Parameters.AddWithValue("@DEVICEID", deviceID);
                sqlComm.Parameters.AddWithValue("@MUSRFCMCODE", fcmcode);
                sqlComm.Parameters.AddWithValue("@CUSTID", custIDNo);
                sqlComm.Parameters.AddWithValue("@MOBILEPLATFORM", platform);
                sqlComm.Parameters.AddWithValue("@MOBILEMODEL", mobileModel);
                sqlComm.Parameters.AddWithValue("@MOBILEVER", mobileVer);
                sqlComm.Parameters.AddWithValue("@APPVER", appVersion);
                sqlComm.Parameters.AddWithValue("@IP", IP);
                sqlComm.Parameters.AddWithValue("@COULOGIN", CouCode);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V3", sqlComm);
            }
            catch (Exception ex)
            {
                // The trace holds only the exception text under
                // AuthenticateAndFetchCustomerDetailsWithPIN. No MLog record is built, so the MPIN
                // and the other inputs do not reach the logs from here.
                AppLog.TraceError("AuthenticateAndFetchCustomerDetailsWithPIN", " Service Error :" + ex);
                return null;
            }
        }


        /// <summary>
        /// use to fetch device id for user account to activate
        /// </summary>
        /// <param name="userData">FetchActivateAccountRequest</param>
        /// <returns></returns>
        public DataTable fetchDeviceId(FetchActivateAccountRequest userData)
        {
            // Looks up the device registered for a mobile number within a company. It shares the
            // FetchActivateAccountRequest type with fetchActivateUserAccount, and its catch logs
            // under the same service name, authenticateAndActivateAccount, and the same response
            // label, so failures from the two methods appear together.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                return objComCls.SpDtTbl("SPMOB_FETCHDEVICEID", sqlComm);
            }
            catch (Exception ex)
            {
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "authenticateAndActivateAccount";
                logs.reqValue = JsonConvert.SerializeObject(userData);
                logs.deviceID = Convert.ToString(userData.DeviceId.ToString());
                logs.resValue = "fetchActivateUserAccount --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// use to activate user account
        /// </summary>
        /// <param name="userData">FetchActivateAccountRequest</param>
        /// <returns></returns>
        public DataTable fetchActivateUserAccount(FetchActivateAccountRequest userData)
        {
            // Activates an account from the ID number, device UID and mobile number, together with
            // the configured OTP time limit. Failures are traced under ActivateUserAccount and
            // logged with the full request.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@REM_IDNO", userData.cprno);
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                // The OTP validity limit is read from the OTPTimeLimited app setting on every
                // call. A missing key makes ToString throw on null, and a value that is not an
                // integer makes Convert.ToInt32 throw; either way the method logs and returns null
                // before SpDtTbl runs.
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_ACTIVATEACCOUNT", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ActivateUserAccount", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "authenticateAndActivateAccount";
                logs.reqValue = JsonConvert.SerializeObject(userData);
                logs.deviceID = Convert.ToString(userData.DeviceId.ToString());
                logs.resValue = "fetchActivateUserAccount --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }

        /// <summary>
        /// Checks the activation request's IP address with SPMOB_CHECKIPADDRESS.
        /// CheckLoginIpAddress and CheckKYCIpAddress call the same procedure, each taking the
        /// address from its own request type, so a change to this procedure's parameters affects
        /// all three.
        /// </summary>
        public DataTable CheckActivateIpAddress(FetchActivateAccountRequest ActivateAccount)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // IPAddress.ToString() is called directly, so a null IPAddress throws a
                // NullReferenceException; the catch turns it into a null return with no log.
                sqlComm.Parameters.AddWithValue("@IPADDRESS", ActivateAccount.IPAddress.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Login-time variant: the address comes from SignatureDataMPIN, and the call is otherwise
        /// the same as CheckActivateIpAddress, including the silent null on failure.
        /// </summary>
        public DataTable CheckLoginIpAddress(SignatureDataMPIN signatureData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPADDRESS", signatureData.IPAddress.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable CheckLocalActivateIpAddress(FetchActivateAccountRequest ActivateAccount)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPDATA", ActivateAccount.Phone.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKLOCALIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Differs from CheckLocalActivateIpAddress only in taking a SignatureDataMPIN and sending
        /// its mobileNo. A null mobileNo throws at ToString and ends as a null return.
        /// </summary>
        public DataTable CheckLocalActivateIpAddres(SignatureDataMPIN signatureData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPDATA", signatureData.mobileNo.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKLOCALIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the MPIN and device UID to SPMOB_CHECKLOCALIPCUSTOMER. Both values pass through
        /// ToString(), so a null in either field throws before the call and the method returns
        /// null.
        /// </summary>
        public DataTable CheckLocalLoginCustomer(SignatureDataMPIN signatureData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@MUSRMPIN", signatureData.mPIN.ToString());
                sqlComm.Parameters.AddWithValue("@MUSRDEVICEUID", signatureData.deviceUID.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKLOCALIPCUSTOMER", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable CheckLocalLoginIpAddress(SignatureDataMPIN signatureData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPDATA", signatureData.mPIN.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKLOCALIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable CheckLocalAddCustomerIpAddress(FetchPreRegistrationRequest PreRegistrationData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPDATA", PreRegistrationData.Phone.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKLOCALIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// use to re-generate the PIN with OTP
        /// </summary>
        /// <param name="userData">FetchForgetPINRequest</param>
        /// <returns></returns>
        public DataTable ForgetPINWithOTP(FetchForgetPINRequest userData)
        {
            // Starts PIN recovery. It sends the ID type, ID number, device UID and mobile number
            // with the configured OTP limit. CompanyCode and IDType must both parse as Int32, and
            // any conversion or setting failure returns null without a log.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@IDType", Convert.ToInt32(userData.IDType));
                sqlComm.Parameters.AddWithValue("@IDNO", userData.IDNo);
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_FORGETPIN", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// use to activate user m-pin
        /// </summary>
        /// <param name="userData">FetchActivateMPINRequest</param>
        /// <returns></returns>
        public DataTable fetchActivateMPIN(FetchActivateMPINRequest userData)
        {
            // Stores the MPIN and password for a device and mobile number in one call to
            // SPMOB_INSERTMPIN. Both secrets are passed exactly as the request holds them.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                sqlComm.Parameters.AddWithValue("@MPIN", userData.MPIN);
                sqlComm.Parameters.AddWithValue("@Password", userData.Password);
                return objComCls.SpDtTbl("SPMOB_INSERTMPIN", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("fetchActivateMPIN", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "fetchActivateMPIN";
                // The anonymous object keeps only CompanyCode, DeviceId and Phone, so the MPIN and
                // password stay out of the logged request.
                logs.reqValue = JsonConvert.SerializeObject(new { userData.CompanyCode, userData.DeviceId, userData.Phone });
                logs.deviceID = Convert.ToString(userData.DeviceId.ToString());
                logs.resValue = "fetchActivateMPIN --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }

        /// <summary>
        /// Use to fetch Bank List to fill in combo box
        /// </summary>
        /// <param name="objBank">FetchBankRequest</param>
        /// <returns></returns>
        public DataTable FillBankByCou(FetchBankRequest objBank)
        {
            // Lists banks for a company, country and product. Only ProductCode is converted to
            // Int32; cmpyCode and cou are passed with their own types.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", objBank.cmpyCode);
                sqlComm.Parameters.AddWithValue("@COU", objBank.cou);
                sqlComm.Parameters.AddWithValue("@PRODUCT", Convert.ToInt32(objBank.ProductCode));
                return objComCls.SpDtTbl("SPMOB_FILLBANKBYCOU", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchBankListByCou", " Service Error :" + ex);
                AppLog.TraceError("FillBankByCou", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FillBankByCou";
                logs.reqValue = JsonConvert.SerializeObject(objBank);
                // DeviceId goes through ToString() before Convert.ToString, so the logged device
                // ID is the request's value as text.
                logs.deviceID = Convert.ToString(objBank.DeviceId.ToString());
                logs.resValue = "FillBankByCou --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to fetch State List to fill in combo box
        /// </summary>
        /// <param name="objState">FetchStateRequest</param>
        /// <returns></returns>
        public DataTable FillState(FetchStateRequest objState)
        {
            // FillState and FillDistrict are the only lookups here that let failures reach the
            // caller instead of returning null, so their callers must handle exceptions.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@BBM_CODE", objState.bankCode);
                sqlComm.Parameters.AddWithValue("@ST_CCODE", objState.cmpyCode);
                return objComCls.SpDtTbl("SPMOB_FILLSTATE", sqlComm);
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object but resets its stack trace to this
                // line, so logged traces show the failure as starting in FillState and not inside
                // the helper call.
                throw ex;
            }
        }

        /// <summary>
        /// Use to fetch District list by state to fill in combo box
        /// </summary>
        /// <param name="objDist">FetchDistrictRequest</param>
        /// <returns></returns>
        public DataTable FillDistrict(FetchDistrictRequest objDist)
        {
            // Filters districts by state, company and bank. Like FillState, it rethrows every
            // exception with the stack trace reset to its own throw line.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@DST_ST", objDist.beneStateCode);
                sqlComm.Parameters.AddWithValue("@DST_CCODE", objDist.cmpyCode);
                sqlComm.Parameters.AddWithValue("@BankID", objDist.beneBankCode);
                return objComCls.SpDtTbl("SPMOB_FILLDISTRICT", sqlComm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// use to resend OTP with BeneficiaryID
        /// </summary>
        /// <param name="resendData">FetchResendOTPBeneRequest</param>
        /// <returns></returns>
        public DataTable fetchResendOTPBENE(FetchResendOTPBeneRequest resendData)
        {
            // Asks for a new OTP tied to a beneficiary and customer, with the same configured time
            // limit as the other resend methods. On failure it logs the full request, including
            // the beneficiary and customer IDs.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                sqlComm.Parameters.AddWithValue("@BEN_ID", resendData.BeneficiaryID);
                sqlComm.Parameters.AddWithValue("@CUST_ID", resendData.CustomerID);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP_BENE", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("fetchResendOTPBENE", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "fetchResendOTPBENE";
                logs.reqValue = JsonConvert.SerializeObject(resendData);
                logs.deviceID = Convert.ToString(resendData.DeviceId.ToString());
                logs.resValue = "fetchResendOTPBENE --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Transaction-level resend, keyed on txnRefNo instead of a beneficiary or phone. Failures
        /// are traced under ResendOTPWithTXN, but no MLog record is written.
        /// </summary>
        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                sqlComm.Parameters.AddWithValue("@TXNID", resendData.txnRefNo);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP_TXN", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ResendOTPWithTXN", " Service Error :" + ex);
                return null;
            }
        }
        /// <summary>
        /// re send the OTP for the re-generate MPIN
        /// </summary>
        /// <param name="resendData">FetchResendOTPPINRequest</param>
        /// <returns></returns>
        public DataTable fetchResendOTPMPIN(FetchResendOTPPINRequest resendData)
        {
            // Resend for PIN regeneration, keyed on device UID and phone. Failures return null
            // with no trace, even when the cause is a missing OTPTimeLimited setting.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", resendData.Phone);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP_MPIN", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// use to resend OTP 
        /// </summary>
        /// <param name="resendData">FetchResendOTPRequest</param>
        /// <returns></returns>
        public DataTable fetchResendOTP(FetchResendOTPRequest resendData)
        {
            // General resend keyed on device UID and phone and sent to SPMOB_RESENDOTP. It differs
            // from fetchResendOTPMPIN only in the procedure name and in logging its failures.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", resendData.Phone);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchResendOTPRequest", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchResendOTPRequest";
                logs.reqValue = JsonConvert.SerializeObject(resendData);
                logs.deviceID = Convert.ToString(resendData.DeviceId.ToString());
                logs.resValue = "FetchResendOTPRequest --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Registration resend keyed on CustomerID alone; no device or phone is sent, so the
        /// procedure must find the destination from the customer record.
        /// </summary>
        public DataTable fetchRegisterResendOTP(FetchRegResendOTPRequest resendData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@CUSTID", resendData.CustomerID);
                sqlComm.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP_REG", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes already-typed values, so all parsing is the caller's job. txnRefNo is a long to
        /// hold transaction references wider than an int. OTP is an int, so leading zeros are gone
        /// before it reaches the procedure: an OTP parsed from "0451" arrives as 451.
        /// </summary>
        public DataTable VerifyOTPTXN(int remID, long txnRefNo, int CCode, int OTP)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@REM_ID", remID);
                sqlComm.Parameters.AddWithValue("@TXNID", txnRefNo);
                sqlComm.Parameters.AddWithValue("@CCODE", CCode);
                sqlComm.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYOTP_TXN", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable VerifyBeneOTP(int remID, int beneID, int CCode, int OTP)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@REMID", remID);
                sqlComm.Parameters.AddWithValue("@BENEID", beneID);
                sqlComm.Parameters.AddWithValue("@CCODE", CCode);
                sqlComm.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYOTP_BENE", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// use to verify the OTP for MPIN
        /// </summary>
        /// <param name="verifyData">FetchVerfiyOTPPINRequest</param>
        /// <returns></returns>
        public DataTable fetchVerifyMPINOTP(FetchVerfiyOTPPINRequest verifyData)
        {
            // Verifies the PIN-reset OTP for a device and phone. OTP is passed as received,
            // without numeric conversion, and failures return null with no trace.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", verifyData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", verifyData.Phone);
                sqlComm.Parameters.AddWithValue("@OTP", verifyData.OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYMPINOTP", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Use to Verify OTP
        /// </summary>
        /// <param name="verifyData">FetchOTPRequest</param>
        /// <returns></returns>
        public DataTable fetchVerifyOTP(FetchOTPRequest verifyData)
        {
            // Sends the same inputs as fetchVerifyMPINOTP to SPMOB_VERIFYOTP. Unlike that method,
            // a failure is traced under VerifyOTP.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", verifyData.DeviceId);
                sqlComm.Parameters.AddWithValue("@MUSR_MOBILE", verifyData.Phone);
                sqlComm.Parameters.AddWithValue("@OTP", verifyData.OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYOTP", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("VerifyOTP", " Service Error :" + ex);
                return null;
            }
        }
        /// <summary>
        /// Use to make remittance
        /// </summary>
        /// <param name="verifyData">AddTransactionRequest</param>
        /// <returns></returns>
        public DataTable addRemittance(AddTransactionRequest verifyData)
        {
            // Books a remittance from the customer ID, beneficiary serial, foreign-currency
            // amount, source of income, purpose, rate, local-currency amount and status, plus
            // seven optional Api* figures.
            try
            {
                // The using block disposes the command once SpDtTbl returns or throws. The
                // DataTable that comes back is a separate object and stays usable after the
                // command is gone.
                using (SqlCommand sqlComm = new SqlCommand())
                {
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(verifyData.CompanyCode));
                    sqlComm.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(verifyData.CustomerID));
                    // REMITTERID is bound to @RM_BENSLNO, so this request field carries the
                    // beneficiary serial number.
                    sqlComm.Parameters.AddWithValue("@RM_BENSLNO", Convert.ToInt32(verifyData.REMITTERID));
                    // Convert.ToDecimal follows the current culture: "1250.50" parses as 1250.50
                    // where '.' is the decimal separator. A null string gives 0, and text such as
                    // "abc" throws into the catch, so nothing is booked.
                    sqlComm.Parameters.AddWithValue("@RM_FCAMT", Convert.ToDecimal(verifyData.RMFCAmount));
                    sqlComm.Parameters.AddWithValue("@RM_SOI", Convert.ToInt32(verifyData.REMSRCINCOME));
                    sqlComm.Parameters.AddWithValue("@RM_POT", Convert.ToInt32(verifyData.REMPOT));
                    sqlComm.Parameters.AddWithValue("@RM_RATE", Convert.ToDecimal(verifyData.RMRate));
                    sqlComm.Parameters.AddWithValue("@RM_LCAMNT", Convert.ToDecimal(verifyData.RMLCAmt));
                    sqlComm.Parameters.AddWithValue("@txnStatus", Convert.ToInt32(verifyData.txnStatus));
                    // @RM_AMT is always sent as zero from this method.
                    sqlComm.Parameters.AddWithValue("@RM_AMT", Convert.ToDecimal(0));
                    // Each Api* field gets the same guard. Null, empty, or the text "null" in any
                    // letter case ("NULL", "Null") becomes 0.00M, and anything else goes through
                    // Convert.ToDecimal. For example "null" gives 0.00 and "3.7525" gives 3.7525.
                    // Short-circuit evaluation keeps ToLower from being called on a null string.
                    sqlComm.Parameters.AddWithValue("@ApiCostRate", string.IsNullOrEmpty(verifyData.ApiCostRate) || verifyData.ApiCostRate.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiCostRate));
                    sqlComm.Parameters.AddWithValue("@ApiNetAmt", string.IsNullOrEmpty(verifyData.ApiNetAmt) || verifyData.ApiNetAmt.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiNetAmt));
                    sqlComm.Parameters.AddWithValue("@ApiCharge", string.IsNullOrEmpty(verifyData.ApiCharge) || verifyData.ApiCharge.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiCharge));
                    sqlComm.Parameters.AddWithValue("@ApiServiceCharge", string.IsNullOrEmpty(verifyData.ApiServiceCharge) || verifyData.ApiServiceCharge.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiServiceCharge));
                    sqlComm.Parameters.AddWithValue("@ApiLCAmt", string.IsNullOrEmpty(verifyData.ApiLCAmt) || verifyData.ApiLCAmt.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiLCAmt));
                    sqlComm.Parameters.AddWithValue("@ApiFCAmt", string.IsNullOrEmpty(verifyData.ApiFCAmt) || verifyData.ApiFCAmt.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiFCAmt));
                    sqlComm.Parameters.AddWithValue("@ApiTellerRate", string.IsNullOrEmpty(verifyData.ApiTellerRate) || verifyData.ApiTellerRate.ToLower() == "null" ? 0.00M : Convert.ToDecimal(verifyData.ApiTellerRate));

                    // The _V6 procedure takes exactly this parameter set, so a field added to the
                    // request must also be added here and to the procedure.
                    return objComCls.SpDtTbl("SPMOB_TT_INSERT_V6", sqlComm);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceError("addRemittance", " Service Error :" + ex);
                // Convert.ToString(DeviceId) returns null for a null DeviceId instead of throwing,
                // so the log record can be built whatever the request holds.
                MLog logs = new MLog
                {
                    tableName = "Catch Error-DAL",
                    serviceName = "addRemittance",
                    reqValue = JsonConvert.SerializeObject(verifyData),
                    deviceID = Convert.ToString(verifyData.DeviceId),
                    resValue = "addRemittance --SQL Data",
                    userID = string.Empty,
                    serviceStatus = ex.ToString(),
                    reqFrom = "1"
                };
                writeLog(logs);
                return null;
            }
        }
        public DataTable GetExistReferalList(CheckPromotionRequest reqObj)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // customerID passes through unconverted, while companyCode is converted to Int32;
                // failures return null without a log.
                sqlComm.Parameters.AddWithValue("@CUSTID", reqObj.customerID);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqObj.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETEXISTREFERALLIST", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetLPHistoryList(LPRequest objLpReq)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // Same pattern as GetExistReferalList: the customer ID keeps its own type and only
                // the company code is parsed.
                sqlComm.Parameters.AddWithValue("@CUSTID", objLpReq.customerID);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objLpReq.companyCode));
                return objComCls.SpDtTbl("SPMOB_LPHISTORYLIST", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable updateRemittanceStatus(TransactionStatusUpdateRequest verifyData)
        {

            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                // Only CompanyCode is converted here. Customer, beneficiary, status and reference
                // keep their own types, so AddWithValue infers their SQL types from the request
                // fields.
                sqlComm.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(verifyData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@RM_REMID", verifyData.CustomerID);
                sqlComm.Parameters.AddWithValue("@RM_BENSLNO", verifyData.REMITTERID);
                sqlComm.Parameters.AddWithValue("@RM_STATUS", verifyData.Status);
                sqlComm.Parameters.AddWithValue("@RM_TXNREFNO", verifyData.txnRefNo);
                return objComCls.SpDtTbl("SPMOB_TT_UPDATESTATUS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// use to fetch customer details to prepop
        /// </summary>
        /// <param name="CustomerId">int</param>
        /// <returns></returns>
        public FetchCustomerDetail fetchCustomerDetails(int CustomerId)
        {
            // Returns a new, empty FetchCustomerDetail without touching the database; CustomerId
            // is not used.
            return new FetchCustomerDetail();
        }

        /// <summary>
        /// Use to Fetch Beneficiary Details
        /// </summary>
        /// <param name="CustomerId">int</param>
        /// <returns></returns>
        public DataSet fetchBeneficiaryDetail(int CustomerId)
        {
            // Reads the beneficiary details through SpDsTbl, so every result set the procedure
            // returns comes back in the DataSet. The company code comes from ConstantSrv.CompCode.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                sqlComm.Parameters.AddWithValue("@CustID", CustomerId);
                return objComCls.SpDsTbl("SPMOB_BENE_GETDETAILS_V6", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchBeneficiaryList", " Service Error :" + ex);
                return null;
            }
        }
        /// <summary>
        /// Use to Fetch Registration Input Details
        /// </summary>
        /// <returns></returns>
        public DataSet fetchRegistrationInputDetails()
        {
            // Takes no input except the configured company code and returns all result sets of
            // SPMOB_REG_GETNATIONALITYANDID as a DataSet.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                return objComCls.SpDsTbl("SPMOB_REG_GETNATIONALITYANDID", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchRegistrationRequest", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "fetchRegistrationInputDetails";
                // No request exists for this call, so fixed placeholder text stands in the request
                // and device fields of the log record.
                logs.reqValue = "NO input";
                logs.deviceID = " NO devideid";
                logs.resValue = "fetchRegistrationInputDetails --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to fetch Branch details
        /// </summary>
        public DataSet FetchMobileBranch(string ccode)
        {
            // The ccode argument is not used; the company code sent is ConstantSrv.CompCode, so
            // passing a different code has no effect on the result.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                return objComCls.SpDsTbl("SPMOB_BRANCHLOCATOR", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchMobileBranch", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchMobileBranch";
                logs.reqValue = "";
                logs.deviceID = "";
                logs.resValue = "FetchMobileBranch --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to fetch GetBeneficiaryProduct List Based on the Currency Code
        /// </summary>
        /// <param name="reqBeneProd">FetchProductRequest</param>
        /// <returns></returns>
        public DataTable GetProductByCurr(FetchProductRequest reqBeneProd)
        {
            // Company code and delivery type are converted to Int32, while currency and
            // destination country pass as given. Failures return null without a trace.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqBeneProd.cmpyCode));
                sqlComm.Parameters.AddWithValue("@CURRENCY", reqBeneProd.currency);
                sqlComm.Parameters.AddWithValue("@COUNTRY", reqBeneProd.DestCountry);
                sqlComm.Parameters.AddWithValue("@DELTYPE", Convert.ToInt32(reqBeneProd.DeliveryType));
                return objComCls.SpDtTbl("SPMOB_GETPRODUCTBYCURRENCY", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to fetch Branch List to fill in combo box
        /// </summary>
        /// <param name="objBranch">FetchBranchRequest</param>
        /// <returns></returns>
        public DataTable GetBenBranchByBnk(FetchBranchRequest objBranch)
        {
            // Branch search over nine filters. None is converted, so each parameter's SQL type
            // follows the type of its request field, and the procedure decides how empty filters
            // are treated.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@COU", objBranch.country);
                sqlComm.Parameters.AddWithValue("@CUR", objBranch.currency);
                sqlComm.Parameters.AddWithValue("@DEVTYPE", objBranch.deliveryType);
                sqlComm.Parameters.AddWithValue("@CCODE", objBranch.cmpyCode);
                sqlComm.Parameters.AddWithValue("@SWIFTCODE", objBranch.swiftCode);
                sqlComm.Parameters.AddWithValue("@BNKCODE", objBranch.beneBankCode);
                sqlComm.Parameters.AddWithValue("@BRNAME", objBranch.branchName);
                sqlComm.Parameters.AddWithValue("@State", objBranch.beneState);
                sqlComm.Parameters.AddWithValue("@District", objBranch.beneDistrict);
                return objComCls.SpDtTbl("SPMOB_FILLBENBRANCHBYCOU", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("GetBenBranchByBnk", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "GetBenBranchByBnk";
                logs.reqValue = JsonConvert.SerializeObject(objBranch);
                logs.deviceID = Convert.ToString(objBranch.DeviceId.ToString());
                logs.resValue = "GetBenBranchByBnk --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Use to add customer request
        /// </summary>
        /// <param name="objCus">AddContactUsRequest</param>
        /// <returns></returns>
        /// 
        public DataTable AddContactUs(AddContactUsRequest objCus)
        {
            // The command and a placeholder connection are created outside the try, so the finally
            // block can always pass both to CloseSqlCommand, even when NewConnection throws and
            // the placeholder is never replaced.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                // The connection from NewConnection is held in a local so finally can release it;
                // this method does not assign it to sqlComm.
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@Name", objCus.name);
                sqlComm.Parameters.AddWithValue("@Mobile", objCus.mobile);
                sqlComm.Parameters.AddWithValue("@IdNo", objCus.idno);
                sqlComm.Parameters.AddWithValue("@DeviceId", objCus.deviceId);
                // reasonType is compared with the exact lowercase text "null", which maps to 0. A
                // null reference also gives 0 through Convert.ToInt32, and "3" gives 3. "NULL" or
                // an empty string throws FormatException and ends in the logging catch.
                sqlComm.Parameters.AddWithValue("@RType", objCus.reasonType == "null" ? 0 : Convert.ToInt32(objCus.reasonType));
                sqlComm.Parameters.AddWithValue("@Descp", objCus.description);
                return  objComCls.SpDtTbl("SPMOB_ADDCONTACTUS", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("AddContactUs", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "AddContactUs";
                logs.reqValue = JsonConvert.SerializeObject(objCus);
                logs.deviceID = "";
                logs.resValue = "AddContactUs --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
            finally
            {
                // Runs after the return inside try and after the return null inside catch, so the
                // connection is released on every path.
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }

        public int AddFeedback(AddFeedbackRequest objCus)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            int New_Id = 0;
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@Name", objCus.name);
                sqlComm.Parameters.AddWithValue("@Mobile", objCus.mobile);
                sqlComm.Parameters.AddWithValue("@IdNo", objCus.idno);
                sqlComm.Parameters.AddWithValue("@DeviceId", objCus.deviceId);
                sqlComm.Parameters.AddWithValue("@RType", objCus.reasonType == "null" ? 0 : Convert.ToInt32(objCus.reasonType));
                sqlComm.Parameters.AddWithValue("@Descp", objCus.description);
                // The output parameter has to be in the collection before execution; SQL Server
                // fills its Value only after ExecuteNonQuery completes.
                SqlParameter lastStmpId = new SqlParameter("@Newno", SqlDbType.Int);
                lastStmpId.Direction = ParameterDirection.Output;
                sqlComm.Parameters.Add(lastStmpId);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = "SPMOB_ADDFeedback";
                // Unlike the SpDtTbl paths, this method attaches the connection and runs the
                // command itself, so the connection from NewConnection must already be open.
                sqlComm.Connection = connection;
                sqlComm.ExecuteNonQuery();
                // When the procedure leaves @Newno unset, Value is DBNull, ToString() gives an
                // empty string, and int.Parse throws FormatException; the catch logs it and 0 is
                // returned. A value of 57 parses to 57.
                New_Id = int.Parse(sqlComm.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                AppLog.TraceError("AddFeedback", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "AddFeedback";
                logs.reqValue = JsonConvert.SerializeObject(objCus);
                logs.deviceID = "";
                // The response label is shared with GetExistFeedBackList, while serviceName
                // identifies AddFeedback.
                logs.resValue = "GetExistFeedBackList --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
            return New_Id;
        }

        /// <summary>
        /// Uses the same output-parameter pattern as AddFeedback, but a failure returns -1 from
        /// inside the catch. The finally block still runs before that return, so the connection is
        /// released either way. A return of 0 can only come from the procedure itself.
        /// </summary>
        public int AddPromotion(AddPromotionRequest objCus)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            int New_Id = 0;
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@CUSTID", objCus.customerId);
                sqlComm.Parameters.AddWithValue("@MOBILE", objCus.mobile);
                sqlComm.Parameters.AddWithValue("@DEVICEUID", objCus.deviceId);
                sqlComm.Parameters.AddWithValue("@DESCR", objCus.description);
                SqlParameter lastStmpId = new SqlParameter("@Newno", SqlDbType.Int);
                lastStmpId.Direction = ParameterDirection.Output;
                sqlComm.Parameters.Add(lastStmpId);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = "SPMOB_INSERTPROMOTION";
                sqlComm.Connection = connection;
                sqlComm.ExecuteNonQuery();
                New_Id = int.Parse(sqlComm.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
            return New_Id;
        }
        /// <summary>
        /// Lists the referrals linked to a mobile number within a company; failures return null
        /// without a trace.
        /// </summary>
        public DataTable PromotionReferalFriendList(CheckPromotionRequest reqObj)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqObj.companyCode));
                sqlComm.Parameters.AddWithValue("@MOBILE", reqObj.mobile);
                return objComCls.SpDtTbl("SPMOB_GETREFERALFRIENDLIST", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int PromotionConfirmed(ConfirmPromotionRequest objCus)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            int New_Id = 0;
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@REFCUSTID", objCus.referedcustomerID);
                sqlComm.Parameters.AddWithValue("@CUSTID", objCus.customerID);
                sqlComm.Parameters.AddWithValue("@REFMOBILE", objCus.mobile);
                sqlComm.Parameters.AddWithValue("@DEVICEID", objCus.deviceId);
                SqlParameter lastStmpId = new SqlParameter("@Newno", SqlDbType.Int);
                lastStmpId.Direction = ParameterDirection.Output;
                sqlComm.Parameters.Add(lastStmpId);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = "SPMOB_CONFIRMPROMOTION";
                sqlComm.Connection = connection;
                sqlComm.ExecuteNonQuery();
                New_Id = int.Parse(sqlComm.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
            return New_Id;
        }

        /// <summary>
        /// use to insert customer
        /// </summary>
        /// <param name="objAddCustomer">AddCustomerRequest</param>
        /// <returns></returns>
        public DataTable InsertCustomer(AddCustomerRequest objAddCustomer)
        {
            // Registers a customer with @Operation fixed to "insert". Company code, language and
            // ID type must parse as Int32, and any failure returns null without a log.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objAddCustomer.CompanyCode));
                sqlComm.Parameters.AddWithValue("@FName", objAddCustomer.CustomerFirstName);
                sqlComm.Parameters.AddWithValue("@LName", objAddCustomer.CustomerLastName);
                sqlComm.Parameters.AddWithValue("@Lang", Convert.ToInt32(objAddCustomer.CustomerLanguage));
                sqlComm.Parameters.AddWithValue("@Nationlity", objAddCustomer.CustomerNationality);
                sqlComm.Parameters.AddWithValue("@Idtype", Convert.ToInt32(objAddCustomer.CustomerIDType));
                sqlComm.Parameters.AddWithValue("@IdNo", objAddCustomer.CustomerIDNo);
                sqlComm.Parameters.AddWithValue("@Mobile", objAddCustomer.CustomerMobileNo);
                sqlComm.Parameters.AddWithValue("@Email", objAddCustomer.CustomerEmail);
                sqlComm.Parameters.AddWithValue("@deviceId", objAddCustomer.DeviceId);
                sqlComm.Parameters.AddWithValue("@source", 1); //Initiallly its hard coded
                sqlComm.Parameters.AddWithValue("@SubBy", objAddCustomer.SubmittedBy);
                sqlComm.Parameters.AddWithValue("@Operation", "insert");
                return objComCls.SpDtTbl("SPMOB_REG_CUSTOMERINSERT", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Use to Verify OTP
        /// </summary>
        /// <param name="remID">int</param>
        /// <param name="cCode">int</param>
        /// <param name="OTP">int</param>
        /// <returns></returns>
        public DataTable fetchCustVerifyOTP(int remID, int cCode, int OTP,string IP , string model)
        {
            // Verifies a registration OTP and sends the client IP and handset model with it. The
            // method's arguments list IP before model while the parameters are added model first;
            // stored-procedure parameters bind by name, so the order does not matter.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@REMID", remID);
                sqlComm.Parameters.AddWithValue("@CCODE", cCode);
                sqlComm.Parameters.AddWithValue("@OTP", OTP);
                sqlComm.Parameters.AddWithValue("@MODEL", model);
                sqlComm.Parameters.AddWithValue("@IP", IP);
                return objComCls.SpDtTbl("SPMOB_REG_VERIFYOTP", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// use to insert beneficiary
        /// </summary>
        /// <param name="objAddBene">AddBeneficiaryRequest</param>
        /// <returns></returns>
        public DataTable InsertBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            // Inserts a beneficiary through SPMOB_BENEINS_V6 with @Operation "insert".
            // UpdateBeneficiary calls the same procedure with "update", so the two parameter lists
            // must stay in step with the procedure.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@BEN_REM", Convert.ToInt32(objAddBene.CustomerID));
                // A parameter whose value is C# null is sent by SqlClient as DEFAULT and not as
                // NULL, so the procedure's declared default applies. A procedure parameter with no
                // default then raises an error that ends in the catch.
                sqlComm.Parameters.AddWithValue("@BEN_SLNO", null);
                sqlComm.Parameters.AddWithValue("@BEN_DCOU", objAddBene.destinationCountry);
                sqlComm.Parameters.AddWithValue("@BEN_TTPROD", objAddBene.product);
                sqlComm.Parameters.AddWithValue("@BEN_TTCURR", objAddBene.BeneCurrency);
                sqlComm.Parameters.AddWithValue("@BEN_DELTYPE", Convert.ToInt32(objAddBene.BeneDeliveryType));
                sqlComm.Parameters.AddWithValue("@BEN_PREFIX", null);
                sqlComm.Parameters.AddWithValue("@BEN_FNAME", objAddBene.BeneFirstName);
                sqlComm.Parameters.AddWithValue("@BEN_MNAME", objAddBene.BeneMidName);
                sqlComm.Parameters.AddWithValue("@BEN_LNAME", objAddBene.BeneLastName);
                sqlComm.Parameters.AddWithValue("@BEN_FANAME", objAddBene.BeneName);
                sqlComm.Parameters.AddWithValue("@BEN_ALTBENE", null);
                // A missing date of birth becomes 1 January 1990. Day and month are both 01, so
                // that string parses the same under day-first and month-first cultures. A supplied
                // value is parsed in the current culture, and unreadable text throws into the
                // catch.
                sqlComm.Parameters.AddWithValue("@BEN_DOB", (objAddBene.BeneDOB == null || objAddBene.BeneDOB == string.Empty) ? Convert.ToDateTime("01/01/1990") : Convert.ToDateTime(objAddBene.BeneDOB));
                sqlComm.Parameters.AddWithValue("@BEN_MOB", objAddBene.BeneMobileNo);
                sqlComm.Parameters.AddWithValue("@BEN_PHONE", null);
                sqlComm.Parameters.AddWithValue("@BEN_EMAIL", objAddBene.Email);
                sqlComm.Parameters.AddWithValue("@BEN_POTRF", null);
                // A non-null ID type must fit in Int16, and null becomes 0. The two branches are
                // short and int, so the conditional's value is an int either way.
                sqlComm.Parameters.AddWithValue("@BEN_IDTYP", objAddBene.BeneIdtype != null ? Convert.ToInt16(objAddBene.BeneIdtype) : 0);
                sqlComm.Parameters.AddWithValue("@BEN_IDREF", objAddBene.BeneIdNo);
                sqlComm.Parameters.AddWithValue("@BEN_IDPLISS", null);
                sqlComm.Parameters.AddWithValue("@BEN_IDIDT", null);
                sqlComm.Parameters.AddWithValue("@BEN_IDEDT", (objAddBene.BeneIdExpydate == null || objAddBene.BeneIdExpydate == string.Empty) ? Convert.ToDateTime("01/01/1990") : Convert.ToDateTime(objAddBene.BeneIdExpydate));
                sqlComm.Parameters.AddWithValue("@BEN_PRADD", objAddBene.BeneAdrs);
                sqlComm.Parameters.AddWithValue("@BEN_CITY", objAddBene.BeneCity);
                sqlComm.Parameters.AddWithValue("@BEN_STREET", null);
                sqlComm.Parameters.AddWithValue("@BEN_ZIPCODE", null);
                sqlComm.Parameters.AddWithValue("@BEN_NAT", objAddBene.BeneNationality);
                sqlComm.Parameters.AddWithValue("@BEN_DDACCNO", objAddBene.BeneAcIBANNo);
                // An empty bank code becomes 0, and any other value is parsed as Int64; the branch
                // code on the next line is parsed as Int32. Here only the empty string is mapped
                // to 0, so the text "null" throws into the catch, whereas UpdateBeneficiary maps
                // it to 0.
                sqlComm.Parameters.AddWithValue("@BEN_DDBBANKC", Convert.ToString(objAddBene.BeneBeneficiaryBank) == string.Empty ? 0 : Convert.ToInt64(objAddBene.BeneBeneficiaryBank));
                sqlComm.Parameters.AddWithValue("@BEN_DDBBRC", Convert.ToString(objAddBene.BeneBeneficiaryBranch) == string.Empty ? 0 : Convert.ToInt32(objAddBene.BeneBeneficiaryBranch));
                sqlComm.Parameters.AddWithValue("@BEN_SWIFT", objAddBene.BeneSwiftcode);
                sqlComm.Parameters.AddWithValue("@BEN_ROUTTYPE", objAddBene.BeneRoutingType);
                sqlComm.Parameters.AddWithValue("@BEN_ROUTCODE", objAddBene.BeneRoutingCode);
                sqlComm.Parameters.AddWithValue("@BEN_DDBBAD1", null);
                sqlComm.Parameters.AddWithValue("@BEN_DDBBAD2", null);
                sqlComm.Parameters.AddWithValue("@BEN_INTBANK1", null);
                sqlComm.Parameters.AddWithValue("@BEN_INTBANK2", null);
                sqlComm.Parameters.AddWithValue("@BEN_LTRDATE", null);
                sqlComm.Parameters.AddWithValue("@BEN_LTRREF", null);
                sqlComm.Parameters.AddWithValue("@BEN_RMRK", null);
                // @BEN_MADEBY receives the same customer ID as @BEN_REM.
                sqlComm.Parameters.AddWithValue("@BEN_MADEBY", Convert.ToInt32(objAddBene.CustomerID));
                sqlComm.Parameters.AddWithValue("@BEN_CSTAT", null);
                sqlComm.Parameters.AddWithValue("@BEN_STATE", null);
                sqlComm.Parameters.AddWithValue("@BEN_STATUS", null);
                sqlComm.Parameters.AddWithValue("@BEN_FLAG", null);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objAddBene.CompanyCode));
                sqlComm.Parameters.AddWithValue("@BEN_CORRBNK", null);
                sqlComm.Parameters.AddWithValue("@BEN_ACCTYPE", objAddBene.BeneAcctype);
                sqlComm.Parameters.AddWithValue("@BEN_CUSTREL", Convert.ToInt32(objAddBene.BeneCustRelCode));
                sqlComm.Parameters.AddWithValue("@BEN_CUSTRELATION", objAddBene.BeneCustRel);
                sqlComm.Parameters.AddWithValue("@BEN_CUSTREASON", objAddBene.BeneCustReason);
                sqlComm.Parameters.AddWithValue("@Operation", "insert");
                // BeneAdrs is sent twice, as @BEN_PRADD and as @BEN_ADDRESS.
                sqlComm.Parameters.AddWithValue("@BEN_ADDRESS", objAddBene.BeneAdrs);
                sqlComm.Parameters.AddWithValue("@BEN_ISBANKEDIT", objAddBene.Isbankedit);
                sqlComm.Parameters.AddWithValue("@BEN_ISBRANCHEDIT", objAddBene.Isbranchedit);
                sqlComm.Parameters.AddWithValue("@DEVICEID", objAddBene.DeviceId);
                sqlComm.Parameters.AddWithValue("@EZRTRANSFERMODE", objAddBene.EzrTransferMode);
                sqlComm.Parameters.AddWithValue("@EZRBRANCHCODE", objAddBene.EzrBranch);
                return objComCls.SpDtTbl("SPMOB_BENEINS_V6", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("InsertBeneficiary", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "InsertBeneficiary";
                // The full request is serialized, so account or IBAN numbers, ID numbers and names
                // appear in the logged record.
                logs.reqValue = JsonConvert.SerializeObject(objAddBene);
                logs.deviceID = Convert.ToString(objAddBene.DeviceId.ToString());
                logs.resValue = "InsertBeneficiary --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to Update Beneficiary
        /// </summary>
        /// <param name="objUpdateBene">AddBeneficiaryRequest</param>
        /// <returns></returns>
        public DataTable UpdateBeneficiary(AddBeneficiaryRequest objUpdateBene)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@BEN_REM", Convert.ToInt32(objUpdateBene.CustomerID));
                // BeneID picks out the row to update and must parse as Int32; null converts to 0.
                sqlComm.Parameters.AddWithValue("@BEN_SLNO ", Convert.ToInt32(objUpdateBene.BeneID));
                sqlComm.Parameters.AddWithValue("@BEN_DCOU", objUpdateBene.destinationCountry);
                sqlComm.Parameters.AddWithValue("@BEN_TTPROD", objUpdateBene.product);
                sqlComm.Parameters.AddWithValue("@BEN_TTCURR", objUpdateBene.BeneCurrency);
                // Delivery type is passed unconverted here, whereas InsertBeneficiary converts it
                // to Int32.
                sqlComm.Parameters.AddWithValue("@BEN_DELTYPE", objUpdateBene.BeneDeliveryType);
                sqlComm.Parameters.AddWithValue("@BEN_PREFIX", null);
                sqlComm.Parameters.AddWithValue("@BEN_FNAME", objUpdateBene.BeneFirstName);
                sqlComm.Parameters.AddWithValue("@BEN_MNAME", objUpdateBene.BeneMidName);
                sqlComm.Parameters.AddWithValue("@BEN_LNAME", objUpdateBene.BeneLastName);
                sqlComm.Parameters.AddWithValue("@BEN_FANAME", objUpdateBene.BeneName);
                sqlComm.Parameters.AddWithValue("@BEN_ALTBENE", null);
                // Date of birth and ID expiry are passed as received, with no 1990 default, so an
                // empty string reaches the procedure as an empty string.
                sqlComm.Parameters.AddWithValue("@BEN_DOB", objUpdateBene.BeneDOB);
                sqlComm.Parameters.AddWithValue("@BEN_MOB", objUpdateBene.BeneMobileNo);
                sqlComm.Parameters.AddWithValue("@BEN_PHONE", null);
                sqlComm.Parameters.AddWithValue("@BEN_EMAIL", objUpdateBene.Email);
                sqlComm.Parameters.AddWithValue("@BEN_POTRF", null);
                sqlComm.Parameters.AddWithValue("@BEN_IDTYP", objUpdateBene.BeneIdtype != null ? Convert.ToInt16(objUpdateBene.BeneIdtype) : 0);
                sqlComm.Parameters.AddWithValue("@BEN_IDREF", objUpdateBene.BeneIdNo);
                sqlComm.Parameters.AddWithValue("@BEN_IDPLISS", null);
                sqlComm.Parameters.AddWithValue("@BEN_IDIDT", null);
                sqlComm.Parameters.AddWithValue("@BEN_IDEDT", objUpdateBene.BeneIdExpydate);
                // @BEN_PRADD is null here, while InsertBeneficiary fills it from BeneAdrs; the
                // address still arrives through @BEN_ADDRESS.
                sqlComm.Parameters.AddWithValue("@BEN_PRADD", null);
                sqlComm.Parameters.AddWithValue("@BEN_CITY", objUpdateBene.BeneCity);
                sqlComm.Parameters.AddWithValue("@BEN_STREET", null);
                sqlComm.Parameters.AddWithValue("@BEN_ZIPCODE", null);
                sqlComm.Parameters.AddWithValue("@BEN_NAT", objUpdateBene.BeneNationality);
                sqlComm.Parameters.AddWithValue("@BEN_DDACCNO", objUpdateBene.BeneAcIBANNo);
                // Here both empty text and the literal "null" map to 0: "" or "null" gives 0, and
                // "204" gives 204. The branch code on the next line follows the same rule with
                // Int32.
                sqlComm.Parameters.AddWithValue("@BEN_DDBBANKC", (Convert.ToString(objUpdateBene.BeneBeneficiaryBank) == string.Empty || objUpdateBene.BeneBeneficiaryBank == "null") ? 0 : Convert.ToInt64(objUpdateBene.BeneBeneficiaryBank));
                sqlComm.Parameters.AddWithValue("@BEN_DDBBRC", (Convert.ToString(objUpdateBene.BeneBeneficiaryBranch) == string.Empty || objUpdateBene.BeneBeneficiaryBranch == "null") ? 0 : Convert.ToInt32(objUpdateBene.BeneBeneficiaryBranch));
                sqlComm.Parameters.AddWithValue("@BEN_SWIFT", objUpdateBene.BeneSwiftcode);
                sqlComm.Parameters.AddWithValue("@BEN_ROUTTYPE", objUpdateBene.BeneRoutingType);
                sqlComm.Parameters.AddWithValue("@BEN_ROUTCODE", objUpdateBene.BeneRoutingCode);
                sqlComm.Parameters.AddWithValue("@BEN_DDBBAD1", null);
                sqlComm.Parameters.AddWithValue("@BEN_DDBBAD2", null);
                sqlComm.Parameters.AddWithValue("@BEN_INTBANK1", null);
                sqlComm.Parameters.AddWithValue("@BEN_INTBANK2", null);
                sqlComm.Parameters.AddWithValue("@BEN_LTRDATE", null);
                sqlComm.Parameters.AddWithValue("@BEN_LTRREF", null);
                sqlComm.Parameters.AddWithValue("@BEN_RMRK", null);
                // @BEN_MADEBY is null on update, so the procedure's default applies, unlike
                // insert, which sends the customer ID.
                sqlComm.Parameters.AddWithValue("@BEN_MADEBY", null);
                sqlComm.Parameters.AddWithValue("@BEN_CSTAT", null);
                sqlComm.Parameters.AddWithValue("@BEN_STATE", null);
                sqlComm.Parameters.AddWithValue("@BEN_STATUS", null);
                sqlComm.Parameters.AddWithValue("@BEN_FLAG", null);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUpdateBene.CompanyCode));
                sqlComm.Parameters.AddWithValue("@BEN_CORRBNK", null);
                sqlComm.Parameters.AddWithValue("@BEN_ACCTYPE", objUpdateBene.BeneAcctype);
                sqlComm.Parameters.AddWithValue("@BEN_CUSTREL", Convert.ToInt32(objUpdateBene.BeneCustRelCode));
                sqlComm.Parameters.AddWithValue("@BEN_CUSTRELATION", objUpdateBene.BeneCustRel);
                sqlComm.Parameters.AddWithValue("@BEN_CUSTREASON", objUpdateBene.BeneCustReason);
                sqlComm.Parameters.AddWithValue("@BEN_ISBANKEDIT", objUpdateBene.Isbankedit);
                sqlComm.Parameters.AddWithValue("@BEN_ISBRANCHEDIT", objUpdateBene.Isbranchedit);
                sqlComm.Parameters.AddWithValue("@Operation", "update");
                sqlComm.Parameters.AddWithValue("@DEVICEID", objUpdateBene.DeviceId);
                sqlComm.Parameters.AddWithValue("@BEN_ADDRESS", objUpdateBene.BeneAdrs);
                sqlComm.Parameters.AddWithValue("@EZRTRANSFERMODE", objUpdateBene.EzrTransferMode);
                sqlComm.Parameters.AddWithValue("@EZRBRANCHCODE", objUpdateBene.EzrBranch);
                return objComCls.SpDtTbl("SPMOB_BENEINS_V6", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("UpdateBeneficiary", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "UpdateBeneficiary";
                logs.reqValue = JsonConvert.SerializeObject(objUpdateBene);
                logs.deviceID = Convert.ToString(objUpdateBene.DeviceId.ToString());
                logs.resValue = "UpdateBeneficiary --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Use to Delete Beneficiary
        /// </summary>
        /// <param name="objDeleteBene">DeleteBeneficiaryRequest</param>
        /// <returns></returns>
        public DataTable DelteBeneficiary(DeleteBeneficiaryRequest objDeleteBene)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                // Deletes by customer and beneficiary serial with @Operation "delete". Company
                // code, customer and serial must all parse as Int32, and failures return null
                // without a log.
                sqlComm.Parameters.AddWithValue("@BEN_REM", Convert.ToInt32(objDeleteBene.CustomerID));
                sqlComm.Parameters.AddWithValue("@BEN_SLNO ", Convert.ToInt32(objDeleteBene.BeneSlNo));
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objDeleteBene.CompanyCode));
                sqlComm.Parameters.AddWithValue("@Operation", "delete");
                return objComCls.SpDtTbl("SPMOB_BENEDELETE_V3", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to fetch Rate
        /// </summary>
        /// <param name="objRate">FetchRateRequest</param>
        /// <returns></returns>
        public DataTable GetRate(FetchRateRequest objRate)
        {
            try
            {
                // Returns the currency rate table for a company. Failures are traced under
                // DisplayRate, and no MLog record is written.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objRate.companyCode));
                return objComCls.SpDtTbl("SPMOB_FILLCURRENCYRATE", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("DisplayRate", " Service Error :" + ex);
                return null;
            }
        }


        /// <summary>
        /// Use to fetch confirmation
        /// </summary>
        /// <param name="objRate">FetchBeneRateRequest</param>
        /// <returns></returns>
        public DataSet DisplayBeneRate(FetchBeneRateRequest objRate)
        {
            try
            {
                // Sends a customer, a beneficiary, a local-currency amount and a foreign-currency
                // amount to SPMOB_GETREMBEN_RATENEW. Both amounts are converted to decimal: a null
                // string gives 0m, and empty or non-numeric text throws into the logging catch.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objRate.customerID));
                sqlComm.Parameters.AddWithValue("@RM_BENID", Convert.ToInt32(objRate.beneficiaryID));
                sqlComm.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objRate.companyCode));
                sqlComm.Parameters.AddWithValue("@RM_LCAMOUNT", Convert.ToDecimal(objRate.LCAmount));
                sqlComm.Parameters.AddWithValue("@RM_FCAMOUNT", Convert.ToDecimal(objRate.FCAmount));
                sqlComm.Parameters.AddWithValue("@DEVICEID", objRate.DeviceId);
                // Read through SpDsTbl, so every result set the procedure returns comes back
                // together in the DataSet.
                return objComCls.SpDsTbl("SPMOB_GETREMBEN_RATENEW", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("DisplayBeneRate", " Service Error :" + ex);
                AppLog.TraceError("DisplayBeneRate", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "DisplayBeneRate";
                logs.reqValue = JsonConvert.SerializeObject(objRate);
                logs.deviceID = Convert.ToString(objRate.DeviceId.ToString());
                logs.resValue = "DisplayBeneRate --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Use to fetch transaction receipt
        /// </summary>
        /// <param name="objTxn">FetchTxnReceiptRequest</param>
        /// <param name="ip">string</param>
        /// <param name="browserAgent">string</param>
        /// <returns></returns>
        public DataTable FetchTXNReceipt(FetchTxnReceiptRequest objTxn, string ip, string browserAgent)
        {
            try
            {
                // Fetches receipt details for one transaction and passes the caller's IP and
                // browser agent along. txnRefNo passes unconverted, while the customer ID and
                // company code must parse as Int32.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objTxn.customerID));
                sqlComm.Parameters.AddWithValue("@RM_TXNREFNO", objTxn.txnRefNo);
                sqlComm.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objTxn.cmpyCode));
                sqlComm.Parameters.AddWithValue("@IP", ip);
                sqlComm.Parameters.AddWithValue("@BAgent", browserAgent);
                return objComCls.SpDtTbl("SPMOB_TT_GETTXNDETAILS", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchTXNReceipt", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchTXNReceipt";
                logs.reqValue = JsonConvert.SerializeObject(objTxn);
                logs.deviceID = Convert.ToString(objTxn.DeviceId.ToString());
                logs.resValue = "FetchTXNReceipt --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }


        /// <summary>
        /// Use to fetch transaction Status
        /// </summary>
        /// <param name="objTxnStatus">FetchTransactionStatusRequest</param>
        /// <returns></returns>
        public DataTable GetTransactions(FetchTransactionStatusRequest objTxnStatus)
        {
            try
            {
                // Lists a customer's transactions within a company; both IDs are converted to
                // Int32, and failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objTxnStatus.companyCode));
                sqlComm.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objTxnStatus.customerID));
                return objComCls.SpDtTbl("SPMOB_TT_GETTXNFORREMID", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GetLPCompany(FetchLPCmpyRequest objLpReq)
        {
            try
            {
                // Fetches loyalty-company data for a company code parsed as Int32; failures return
                // null without a trace.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@LP_CCODE", Convert.ToInt32(objLpReq.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETLPCMPY", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to change password
        /// </summary>
        /// <param name="objUser">UserChangePwdRequest</param>
        /// <returns></returns>
        public DataTable ChangePasswrd(UserChangePwdRequest objUser)
        {
            try
            {
                // Sends the new password twice, as received in @PWD and as
                // CryptorEngine.GetDataValue of it in @Password, along with the old password in
                // @OLDPWD, to SPMOB_RESETPIN.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CustID", objUser.customerID);
                sqlComm.Parameters.AddWithValue("@PWD", objUser.Passwrd);
                sqlComm.Parameters.AddWithValue("@OLDPWD", objUser.OldPwd);
                sqlComm.Parameters.AddWithValue("@Password", CryptorEngine.GetDataValue(objUser.Passwrd));
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUser.companyCode));
                return objComCls.SpDtTbl("SPMOB_RESETPIN", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ChangePasswrd", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "ChangePasswrd";
                // Only customerID, companyCode and DeviceId are logged, so neither password
                // reaches the log record.
                logs.reqValue = JsonConvert.SerializeObject(new { objUser.customerID, objUser.companyCode, objUser.DeviceId });
                logs.deviceID = Convert.ToString(objUser.DeviceId.ToString());
                logs.resValue = "ChangePasswrd --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to UpdateMPIN
        /// </summary>
        /// <param name="objUser">FetchUpdatePINRequest</param>
        /// <returns></returns>
        public DataTable UpdateMPIN(FetchUpdatePINRequest objUser)
        {
            try
            {
                // Same double form for the PIN: @PIN gets the raw value and @Password gets
                // GetDataValue of it. Failures return null without a log.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CustID", objUser.custID);
                sqlComm.Parameters.AddWithValue("@PIN", objUser.newPIN);
                sqlComm.Parameters.AddWithValue("@Password", CryptorEngine.GetDataValue(objUser.newPIN));
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", objUser.DeviceID);
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUser.CompanyCode));
                return objComCls.SpDtTbl("SPMOB_UPDATEPIN", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Use to verify promotion program
        /// </summary>
        /// <param name="objPromo">FetchPromoCodeRequest</param>
        /// <returns></returns>
        public DataTable VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            try
            {
                // None of the three values is converted, so their SQL types follow the request
                // fields; failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@UID", objPromo.customerUniqueID);
                sqlComm.Parameters.AddWithValue("@CCODE", objPromo.companyCode);
                sqlComm.Parameters.AddWithValue("@CustID", objPromo.customerID);
                return objComCls.SpDtTbl("SPMOB_VERIFY_REFERFRIENDLOYALITY", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable AddLiveChat(string RemCode, string ChatMsg, string companyCode)
        {
            // Records a chat message, with the remitter code filling both @LIVEREMCODE and
            // @LIVEMADEBY. The connection from NewConnection is attached to the command before
            // SpDtTbl and released in finally on every path.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@LIVEREMCODE", RemCode);
                sqlComm.Parameters.AddWithValue("@LIVEMSG", ChatMsg);
                sqlComm.Parameters.AddWithValue("@LIVEMADEBY", RemCode);
                sqlComm.Parameters.AddWithValue("@LIVECCODE", companyCode);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_LIVECHAT_NEW", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }
        public DataTable AddProfilePic(AddProfilePicRequest ProfilePic)
        {
            // Stores a profile picture's file name for a customer. custid must parse as Int32,
            // while the company code passes as given.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@REMCODE", Convert.ToInt32(ProfilePic.custid));
                sqlComm.Parameters.AddWithValue("@REMCCODE", ProfilePic.companyCode);
                sqlComm.Parameters.AddWithValue("@REMPHOTOPATH", ProfilePic.profilepicName);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_REMCUSTPHOTO", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }

        public DataTable EditProfile(EditProfileRequest EditProfile)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@Remcode", Convert.ToInt32(EditProfile.custid));
                sqlComm.Parameters.AddWithValue("@Ccode", EditProfile.companyCode);
                // Convert.ToInt16 followed by a cast to int caps Profession and MonthlyIncome at
                // 32767: "12" gives 12, while "40000" throws OverflowException and the method
                // returns null. A null string gives 0.
                sqlComm.Parameters.AddWithValue("@Profession", (int)Convert.ToInt16(EditProfile.Profession));
                sqlComm.Parameters.AddWithValue("@Sponser", EditProfile.Sponser);
                sqlComm.Parameters.AddWithValue("@MonthlyIncome", (int)Convert.ToInt16(EditProfile.MonthlyIncome));
                sqlComm.Parameters.AddWithValue("@DualNationality", EditProfile.DualNationality);
                sqlComm.Parameters.AddWithValue("@Address", EditProfile.Address);
                sqlComm.Parameters.AddWithValue("@OtherProf", EditProfile.OtherProfession);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_UPDATEREMITTERDETAILS", sqlComm);

            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }

        }
        /// <summary>
        /// Use to make log of Id mission
        /// </summary>
        /// <param name="IDno">string</param>
        /// <param name="MobileNo">string</param>
        /// <param name="ErrorDescription">string</param>
        /// <param name="Source">int</param>
        /// <returns></returns>
        public long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source , string Name)
        {
            // Logs an ID-verification response for an ID number and mobile number and returns the
            // new log id as a long, or -1 if anything throws. The output parameter is declared
            // Int, and ExecuteQueryLong receives its name as "Newno", without the @.
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@KYCIDMISSION_CPRNO", IDno);
                sqlComm.Parameters.AddWithValue("@KYCIDMISSION_MOBILENO", MobileNo);
                sqlComm.Parameters.AddWithValue("@KYCIDMISSION_RESPONSE", ErrorDescription);
                sqlComm.Parameters.AddWithValue("@KYCREG_SOURCE",Source);
                sqlComm.Parameters.AddWithValue("@KYCIDMISSION_NAME", Name);
                SqlParameter lastStmpId = new SqlParameter("@Newno", SqlDbType.Int);
                lastStmpId.Direction = ParameterDirection.Output;
                sqlComm.Parameters.Add(lastStmpId);
                sqlComm.CommandType = CommandType.StoredProcedure;
                return objComCls.ExecuteQueryLong("SPMOBKYC_IDMISSIONLOG", sqlComm, "Newno");
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        public DataTable getContactUS()
        {
            try
            {
                // A parameterless read of contact details. Failures are traced and logged with
                // empty request and device fields, since there is no input to record.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                return objComCls.SpDtTbl("SPMOB_CONTACTUS", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("getContactUS", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "getContactUS";
                logs.reqValue = "";
                logs.deviceID = "";
                logs.resValue = "getContactUS --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            try
            {
                // Searches branches for a country, company, bank and branch name, all passed
                // unconverted; failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@COU", FetchUBLBranchListData.country);
                sqlComm.Parameters.AddWithValue("@CCODE", FetchUBLBranchListData.cmpyCode);
                sqlComm.Parameters.AddWithValue("@BNKCODE", FetchUBLBranchListData.beneBankCode);
                sqlComm.Parameters.AddWithValue("@BRNAME", FetchUBLBranchListData.branchName);
                return objComCls.SpDtTbl("SPMOB_FILLUBLBRANCHBYBANK", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable AddCustomerLoyaltyRedeem(AddCustomerLoyaltyRedeemRequest objCus)
        {
            // Creates a redemption request for a customer: points, amount and merchant, with
            // @LPCUSTREF fixed at 0. The customer ID goes to @LPCUSTMADEBY, and the connection is
            // attached before SpDtTbl and released in finally.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@LPCUSTMADEBY", objCus.CUSTID);
                sqlComm.Parameters.AddWithValue("@LPCUSTPOINTS", objCus.LPPOINTS);
                sqlComm.Parameters.AddWithValue("@LPCUSTAMT", objCus.LPREDEEMAMOUNT);
                sqlComm.Parameters.AddWithValue("@LPCUSTMERCHANT", objCus.LPCUSTMERCHANT);
                sqlComm.Parameters.AddWithValue("@LPCUSTREF", 0);

                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_CUSTREDEEMOPERATION", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }
        public DataTable AddMerchantRedeemApprove(AddMerchantRedeemRequest objCus)
        {
            // Refers to an existing redemption by refno and merchant, with the customer ID in
            // @LPCUSTAPPBY; failures return null after finally releases the connection.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@LPCUSTAPPBY", objCus.custid);
                sqlComm.Parameters.AddWithValue("@LPCUSTREF", objCus.refno);
                sqlComm.Parameters.AddWithValue("@LPCUSTMERCHANT", objCus.merchantid);

                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_UPDATECUSTREDEEMSTATUS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }

        public DataTable UpdateCustomerLoyalyStatus(UpdateCustomerLoyalityStatusRequest objCus)
        {
            // Sends a redemption reference and customer ID to SPMOB_CHANGECUSTREDEEMSTATUS. It
            // uses the same connection handling as AddMerchantRedeemApprove.
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                sqlComm.Parameters.AddWithValue("@LPCUSTMADEBY", objCus.custid);
                sqlComm.Parameters.AddWithValue("@LPCUSTREF", objCus.refno);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_CHANGECUSTREDEEMSTATUS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }

        public DataTable GetLPMerchantDetails(FetchMerchantRequest objMerchantList)
        {
            try
            {
                // All three IDs are converted to Int32, so an empty merchant or customer ID throws
                // and the method returns null, while a null string converts to 0.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objMerchantList.companyCode));
                sqlComm.Parameters.AddWithValue("@MERCHANTID", Convert.ToInt32(objMerchantList.merchantID));
                sqlComm.Parameters.AddWithValue("@CUSTOMERID", Convert.ToInt32(objMerchantList.customerID));
                return objComCls.SpDtTbl("SPMOB_LPMERCHANTLIST", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public DataSet GetTransactionDetails(AddTransReceiptRequest TransReceipt)
        {
            try
            {
                // Reads receipt details for one transaction across several result sets; company
                // code, customer ID and reference pass unconverted.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RM_CCODE", TransReceipt.companyCode);
                sqlComm.Parameters.AddWithValue("@RM_REMID", TransReceipt.custid);
                sqlComm.Parameters.AddWithValue("@RM_TXNREFNO", TransReceipt.transrefno);
                return objComCls.SpDsTbl("SPMOB_TT_GETRECEIPTDTS_V2", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("GetTransactionDetails", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "GetTransactionDetails";
                logs.reqValue = JsonConvert.SerializeObject(TransReceipt);
                logs.deviceID = "";
                logs.resValue = "GetTransactionDetails --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        public DataTable FetchPreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            try
            {
                // Sends the applicant's name, phone, ID number, date of birth, IP, device and ID
                // expiry unconverted. Only the company code is parsed, and failures are logged
                // with the full request.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(PreRegistrationData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@NAME", PreRegistrationData.CustomerName);
                sqlComm.Parameters.AddWithValue("@MOB", PreRegistrationData.Phone);
                sqlComm.Parameters.AddWithValue("@CPRNO", PreRegistrationData.IDNo);
                sqlComm.Parameters.AddWithValue("@DOB", PreRegistrationData.Dob);
                sqlComm.Parameters.AddWithValue("@IPADDRESS", PreRegistrationData.IPAddress);
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", PreRegistrationData.DeviceId);
                sqlComm.Parameters.AddWithValue("@IDEXP", PreRegistrationData.IDExpiry);
                return objComCls.SpDtTbl("SPMOBKYC_CUSTPREREG_V3", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("PreRegistration", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "PreRegistrationData";
                logs.reqValue = JsonConvert.SerializeObject(PreRegistrationData);
                logs.deviceID = Convert.ToString(PreRegistrationData.DeviceId.ToString());
                logs.resValue = "PreRegistrationData --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }

        public DataSet PreRegistrationOTPVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            try
            {
                // Verifies the pre-registration OTP for a phone, ID number and device. The results
                // come back as a DataSet, and failures are logged with the request.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(PreRegVerify.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MOBNO", PreRegVerify.Phone);
                sqlComm.Parameters.AddWithValue("@OTP", PreRegVerify.OTP);
                sqlComm.Parameters.AddWithValue("@ID", PreRegVerify.IDNO);
                sqlComm.Parameters.AddWithValue("@MUSR_DEVICEUID", PreRegVerify.DeviceId);
                return objComCls.SpDsTbl("SPMOBKYC_VERIFIED_V3", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("PreRegistrationOTPVerifyOTP", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "PreRegistrationOTPVerifyOTP";
                logs.reqValue = JsonConvert.SerializeObject(PreRegVerify);
                logs.deviceID = Convert.ToString(PreRegVerify.DeviceId.ToString());
                logs.resValue = "PreRegistrationOTPVerifyOTP --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }

        public DataTable InsertCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            try
            {
                // Full customer registration with @OPERATION "insert". Only CompanyCode and
                // RegCode are converted; every other field keeps its request type.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(CustomerRegistration.CompanyCode));
                sqlComm.Parameters.AddWithValue("@FNAME", CustomerRegistration.CustomerFirstName);
                sqlComm.Parameters.AddWithValue("@MIDDLENME", CustomerRegistration.CustomerMiddleName);
                sqlComm.Parameters.AddWithValue("@LASTNME", CustomerRegistration.CustomerLastName);
                sqlComm.Parameters.AddWithValue("@DOB", CustomerRegistration.DOB);
                sqlComm.Parameters.AddWithValue("@COUNTRYBIRTH", CustomerRegistration.CountryBirth);
                sqlComm.Parameters.AddWithValue("@NATIONALITY", CustomerRegistration.Nationality);
                sqlComm.Parameters.AddWithValue("@EMAIL", CustomerRegistration.CustomerEmail);
                sqlComm.Parameters.AddWithValue("@MOBILENO", CustomerRegistration.CustomerMobileNo);
                sqlComm.Parameters.AddWithValue("@IDTYPE", CustomerRegistration.CustomerIDType);
                sqlComm.Parameters.AddWithValue("@IDNUMBER", CustomerRegistration.CustomerIDNo);
                sqlComm.Parameters.AddWithValue("@EXPDATE", CustomerRegistration.IDExpDate);
                sqlComm.Parameters.AddWithValue("@PLACEISSUE", CustomerRegistration.IDPlaceOfIssue);
                sqlComm.Parameters.AddWithValue("@CNTRYISSUE", CustomerRegistration.IDCountryOfIssue);
                sqlComm.Parameters.AddWithValue("@PROFESSION", CustomerRegistration.Profession);
                sqlComm.Parameters.AddWithValue("@SPONSOR", CustomerRegistration.Sponsor);
                sqlComm.Parameters.AddWithValue("@SOI", CustomerRegistration.SourceOfIncome);
                sqlComm.Parameters.AddWithValue("@ANNUALINCOME", CustomerRegistration.AnnualIncome);
                sqlComm.Parameters.AddWithValue("@GENDER", CustomerRegistration.Gender);
                sqlComm.Parameters.AddWithValue("@SPONSORCATEGORY", CustomerRegistration.SponsorCategory);
                sqlComm.Parameters.AddWithValue("@SUBSPONSOR", CustomerRegistration.SubSponsor);
                sqlComm.Parameters.AddWithValue("@USER", CustomerRegistration.SubmittedBy);
                sqlComm.Parameters.AddWithValue("@ONLINE", CustomerRegistration.OnlineUser);
                sqlComm.Parameters.AddWithValue("@MOBILE", CustomerRegistration.MobileUser);
                sqlComm.Parameters.AddWithValue("@OPERATION", "insert");
                sqlComm.Parameters.AddWithValue("@ADDRESS1", CustomerRegistration.Address1);
                sqlComm.Parameters.AddWithValue("@ADDRESS2", CustomerRegistration.Address2);
                sqlComm.Parameters.AddWithValue("@DUALNATIONALITY", CustomerRegistration.DualNationality);
                sqlComm.Parameters.AddWithValue("@PASSPORTNO", CustomerRegistration.PassportNo);
                sqlComm.Parameters.AddWithValue("@PASSPORTEXPIRY", CustomerRegistration.PassportExpiry);
                sqlComm.Parameters.AddWithValue("@DEVICEID", CustomerRegistration.DeviceId);
                sqlComm.Parameters.AddWithValue("@FCM",CustomerRegistration.FCMToken);
                sqlComm.Parameters.AddWithValue("@OTHERPROF", CustomerRegistration.OtherProfession);
                // RegCode is parsed as Int64: "123456789012" is accepted, null gives 0, and empty
                // text throws into the catch, which logs the whole registration request.
                sqlComm.Parameters.AddWithValue("@REGCODE", Convert.ToInt64(CustomerRegistration.RegCode));
                sqlComm.Parameters.AddWithValue("@PROFESSIONTEXT", CustomerRegistration.Professiontext);
                sqlComm.Parameters.AddWithValue("@DUALPASSPORTNUMBER", CustomerRegistration.DualPassportNumber); 
                return objComCls.SpDtTbl("SPMOBKYC_CUSTREGOPR_V3_NEW", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("NewCustomerRegistration", " Service Error :" + ex);
                AppLog.TraceError("InsertCustomerRegistration", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "InsertCustomerRegistration";
                logs.reqValue = JsonConvert.SerializeObject(CustomerRegistration);
                logs.deviceID = Convert.ToString(CustomerRegistration.DeviceId.ToString());
                logs.resValue = "InsertCustomerRegistration --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }

        public DataTable VideoUploadOperation(VideoUploadRequest VideoUploadData)
        {
            try
            {
                // Records an uploaded video's name against a pre-registration ID, taking the name
                // from ImageName, with @OPERATION "insert".
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(VideoUploadData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@NAME", VideoUploadData.ImageName);
                sqlComm.Parameters.AddWithValue("@REMCODE", VideoUploadData.customerPreRegID);
                sqlComm.Parameters.AddWithValue("@OPERATION", "insert");
                return objComCls.SpDtTbl("SPMOBKYC_VIDEOUPOPR", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("VideoUpload", " Service Error :" + ex);
                AppLog.TraceError("VideoUploadOperation", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "VideoUploadOperation";
                logs.reqValue = JsonConvert.SerializeObject(VideoUploadData);
                logs.deviceID = Convert.ToString(VideoUploadData.DeviceId.ToString());
                logs.resValue = "VideoUploadOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable ImageUploadOperation(ImageUploadRequest ImageUploadData)
        {
            try
            {
                // Records the uploaded selfie's name, from CustImageUp, against a pre-registration
                // ID; failures are logged with the full request.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(ImageUploadData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@NAME", ImageUploadData.CustImageUp);
                sqlComm.Parameters.AddWithValue("@REMCODE", ImageUploadData.customerPreRegID);
                sqlComm.Parameters.AddWithValue("@OPERATION", "insert");
                return objComCls.SpDtTbl("SPMOBKYC_IMGUPOPR", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("ImageUploadOperation", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "ImageUploadOperation";
                logs.reqValue = JsonConvert.SerializeObject(ImageUploadData);
                logs.deviceID = Convert.ToString(ImageUploadData.DeviceId.ToString());
                logs.resValue = "ImageUploadOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable DocUploadOperation(DocUploadRequest DocUploadData)
        {
            try
            {
                // Sends the three base64 ID images for a pre-registration. The catch serializes
                // the full request, so a failed upload writes all three images into the log.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(DocUploadData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@REMCODE", DocUploadData.customerPreRegID);
                sqlComm.Parameters.AddWithValue("@idBackBase64", DocUploadData.idBackBase64);
                sqlComm.Parameters.AddWithValue("@idFrontBase64", DocUploadData.idFrontBase64);
                sqlComm.Parameters.AddWithValue("@idSelfieBase64", DocUploadData.idSelfieBase64);
                return objComCls.SpDtTbl("SPMOBKYC_DOCUPOPR_V3", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("DocUpload", " Service Error :" + ex);
                AppLog.TraceError("DocUploadOperation", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "DocUploadOperation";
                logs.reqValue = JsonConvert.SerializeObject(DocUploadData);
                logs.deviceID = Convert.ToString(DocUploadData.DeviceId.ToString());
                logs.resValue = "DocUploadOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataTable KYCOperation(KycApproveRequest KycApproveData)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(KycApproveData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@MOB", KycApproveData.CustMobileNo);
                sqlComm.Parameters.AddWithValue("@IDNO", KycApproveData.CustIIDNo);
                // A null pre-registration ID gives 0. Otherwise Convert.ToInt32 applies, so "15"
                // gives 15 and an empty string throws FormatException into the logging catch.
                sqlComm.Parameters.AddWithValue("@REMCODE", KycApproveData.customerPreRegID == null ? 0 : Convert.ToInt32(KycApproveData.customerPreRegID));
                return objComCls.SpDtTbl("SPMOBKYC_CUSTPROCESS_V3", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("KycApprove", " Service Error :" + ex);
                AppLog.TraceError("KYCOperation", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "KYCOperation";
                logs.reqValue = JsonConvert.SerializeObject(KycApproveData);
                logs.deviceID = Convert.ToString(KycApproveData.DeviceId.ToString());
                logs.resValue = "KYCOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        public DataSet FetchRejectKycData(FetchRejectKycRequest objFetchRejectKycReq)
        {
            try
            {
                // Loads a rejected KYC application by its pre-registration number; both inputs
                // must parse as Int32, and failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objFetchRejectKycReq.CompanyCode));
                sqlComm.Parameters.AddWithValue("@KYC_APPLNO", Convert.ToInt32(objFetchRejectKycReq.PreRegID));
                return objComCls.SpDsTbl("SPMOB_GETKYCREJECTDETAILS_V3", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable UpdateRejectKycOperation(UpdateRejectKycRequest objUpdateRejectKyc)
        {
            try
            {
                // Resubmits a rejected application keyed by PreRegID. It sends the personal, ID,
                // sponsor and address fields, the file names of the selfie, both ID sides and the
                // video, and the three base64 images. Failures return null without any log.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUpdateRejectKyc.CompanyCode));
                sqlComm.Parameters.AddWithValue("@FNAME", objUpdateRejectKyc.CustomerFirstName);
                sqlComm.Parameters.AddWithValue("@MIDDLENME", objUpdateRejectKyc.CustomerMiddleName);
                sqlComm.Parameters.AddWithValue("@LASTNME", objUpdateRejectKyc.CustomerLastName);
                sqlComm.Parameters.AddWithValue("@DOB", objUpdateRejectKyc.DOB);
                sqlComm.Parameters.AddWithValue("@COUNTRYBIRTH", objUpdateRejectKyc.CountryBirth);
                sqlComm.Parameters.AddWithValue("@NATIONALITY", objUpdateRejectKyc.Nationality);
                sqlComm.Parameters.AddWithValue("@EMAIL", objUpdateRejectKyc.CustomerEmail);
                sqlComm.Parameters.AddWithValue("@MOBILENO", objUpdateRejectKyc.CustomerMobileNo);
                sqlComm.Parameters.AddWithValue("@IDTYPE", objUpdateRejectKyc.CustomerIDType);
                sqlComm.Parameters.AddWithValue("@IDNUMBER", objUpdateRejectKyc.CustomerIDNo);
                sqlComm.Parameters.AddWithValue("@EXPDATE", objUpdateRejectKyc.IDExpDate);
                sqlComm.Parameters.AddWithValue("@PLACEISSUE", objUpdateRejectKyc.IDPlaceOfIssue);
                sqlComm.Parameters.AddWithValue("@CNTRYISSUE", objUpdateRejectKyc.IDCountryOfIssue);
                sqlComm.Parameters.AddWithValue("@PROFESSION", objUpdateRejectKyc.Profession);
                sqlComm.Parameters.AddWithValue("@SPONSOR", objUpdateRejectKyc.Sponsor);
                sqlComm.Parameters.AddWithValue("@SOI", objUpdateRejectKyc.SourceOfIncome);
                sqlComm.Parameters.AddWithValue("@ANNUALINCOME", objUpdateRejectKyc.AnnualIncome);
                sqlComm.Parameters.AddWithValue("@GENDER", objUpdateRejectKyc.Gender);
                sqlComm.Parameters.AddWithValue("@SPONSORCATEGORY", objUpdateRejectKyc.SponsorCategory);
                sqlComm.Parameters.AddWithValue("@SUBSPONSOR", objUpdateRejectKyc.SubSponsor);
                sqlComm.Parameters.AddWithValue("@SELFIE", objUpdateRejectKyc.CustImageUp);
                sqlComm.Parameters.AddWithValue("@FRONTIMAGE", objUpdateRejectKyc.FrontImage);
                sqlComm.Parameters.AddWithValue("@BACKIMAGE", objUpdateRejectKyc.BackImage);
                sqlComm.Parameters.AddWithValue("@VIDEO", objUpdateRejectKyc.Video);
                sqlComm.Parameters.AddWithValue("@PreRegID", Convert.ToInt32(objUpdateRejectKyc.PreRegID));
                sqlComm.Parameters.AddWithValue("@Base64FrontImage", objUpdateRejectKyc.Base64FrontImage);
                sqlComm.Parameters.AddWithValue("@Base64BackImage", objUpdateRejectKyc.Base64BackImage);
                sqlComm.Parameters.AddWithValue("@Base64Selfie", objUpdateRejectKyc.Base64Selfie);
                sqlComm.Parameters.AddWithValue("@ADDRESS1", objUpdateRejectKyc.Address1);
                sqlComm.Parameters.AddWithValue("@ADDRESS2", objUpdateRejectKyc.Address2);             
                sqlComm.Parameters.AddWithValue("@DUALNATIONALITY", objUpdateRejectKyc.DualNationality);
                sqlComm.Parameters.AddWithValue("@PASSPORTNO", objUpdateRejectKyc.PassportNo);
                sqlComm.Parameters.AddWithValue("@PASSPORTEXPIRY", objUpdateRejectKyc.PassportExpiry);
                sqlComm.Parameters.AddWithValue("@OTHERPROF", objUpdateRejectKyc.OtherProfession);
                sqlComm.Parameters.AddWithValue("@DUALPASSPORTNUMBER", objUpdateRejectKyc.DualPassportNumber);                
                return objComCls.SpDtTbl("SPMOB_REJECTKYCOPERATION_V3", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// use to check the ipaddress
        /// </summary>
        /// <param name="PreRegistrationData">FetchPreRegistrationRequest</param>
        /// <returns></returns>
        public DataTable CheckKYCIpAddress(FetchPreRegistrationRequest PreRegistrationData)
        {
            try
            {
                // KYC variant of the IP check. The address comes from the pre-registration request
                // and goes to the same SPMOB_CHECKIPADDRESS procedure as the activation and login
                // checks.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IPADDRESS", PreRegistrationData.IPAddress.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKIPADDRESS", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// use to fetch parameters Schedular
        /// </summary>
        /// <param name="FetchParameterData">FetchParameterRequest</param>
        /// <returns></returns>
        public DataSet FetchParameter(FetchParameterRequest FetchParameterData)
        {
            try
            {
                // Loads beneficiary field parameters for a country, currency, delivery type and
                // product, using the configured company code; failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", ConstantSrv.CompCode);
                sqlComm.Parameters.AddWithValue("@DCOU", FetchParameterData.ContryCode);
                sqlComm.Parameters.AddWithValue("@CURR", FetchParameterData.CurrCode);
                sqlComm.Parameters.AddWithValue("@DELVTYPE", FetchParameterData.DeliveryType);
                sqlComm.Parameters.AddWithValue("@PRODID", FetchParameterData.PdtCode);
                sqlComm.Parameters.AddWithValue("@DEVICEID", FetchParameterData.DeviceID);
                return objComCls.SpDsTbl("SPMOB_FetchBeneficiaryParams", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable Docuploads(DocuploadsRequest objDocuploadrequest, DataTable dtDocuments)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                // The documents table is turned into one XML string, so every document row travels
                // in the single @xmlStringDocDetails parameter.
                string xmlString = objComCls.ConvertDataTableToXML(dtDocuments);
                sqlComm.Parameters.AddWithValue("@CUSTID", Convert.ToInt32(objDocuploadrequest.custid));
                sqlComm.Parameters.AddWithValue("@xmlStringDocDetails", xmlString);
                sqlComm.Parameters.AddWithValue("@SERVERPATH", objDocuploadrequest.docUploadpath);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                return objComCls.SpDtTbl("SPMOB_DOCUPLOAD_OPERATION", sqlComm);

            }
            catch (Exception ex)
            {
                AppLog.TraceError("Docuploads", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                // The catch records under the FetchFCMCheck service name and response label, so
                // its entries appear next to that method's.
                logs.serviceName = "FetchFCMCheck";
                logs.reqValue = JsonConvert.SerializeObject(objDocuploadrequest);
                logs.deviceID = Convert.ToString(objDocuploadrequest.deviceId.ToString());
                logs.resValue = "FetchFCMCheck --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }
        /// <summary>
        /// use to Check FCM
        /// </summary>
        /// <param name="FetchFCMCheckData">FetchFCMCheckRequest</param>
        /// <returns></returns>
        public DataTable FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            try
            {
                // Passes the customer's FCM token with the company and remitter codes to
                // SPMOB_FCMOPR. Both codes must parse as Int32.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(FetchFCMCheckData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@REMCODE",Convert.ToInt32(FetchFCMCheckData.RemCode));
                sqlComm.Parameters.AddWithValue("@FCM", FetchFCMCheckData.FcmCode);
                return objComCls.SpDtTbl("SPMOB_FCMOPR", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchFCMCheck", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchFCMCheck";
                logs.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                logs.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId.ToString());
                logs.resValue = "FetchFCMCheck --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }

        }
        /// <summary>
        /// Use to fetch School transaction receipt
        /// </summary>
        /// <param name="objTxn">FetchTxnSchReceiptRequest</param>
        /// <returns></returns>
        public DataSet FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objTxn)
        {
            try
            {
                // Reads a school-fee transaction's receipt across several result sets; failures
                // return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@custID", Convert.ToInt32(objTxn.customerID));
                sqlComm.Parameters.AddWithValue("@ST_TXNREFNO", objTxn.txnRefNo);
                sqlComm.Parameters.AddWithValue("@CCode", Convert.ToInt32(objTxn.cmpyCode));
                
                return objComCls.SpDsTbl("SPMOB_SCH_GETTXNDETAILS", sqlComm);
            }
            catch (Exception ex)
            {              
                return null;
            }
        }

        /// <summary>
        /// Use to fetch School List to fill in combo box
        /// </summary>
        /// <param name="cCode">int</param>
        /// <returns></returns>
        public DataTable FetchSchoolList_DLL(int cCode)
        {
            try
            {
                // Lists schools for a company code the caller has already parsed.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", cCode);
                return objComCls.SpDtTbl("SPMOB_SCHOOLLIST", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to fetch applicable School Fee
        /// </summary>
        /// <param name="cCode">int</param>
        /// <param name="schCode">long</param>
        /// <param name="customerID">string</param>
        /// <returns></returns>
        public DataSet FetchApplSchFee(int cCode, long schCode, string customerID)
        {
            try
            {
                // customerID is the only value parsed here; cCode and schCode arrive typed, and
                // schCode is a long.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCode", cCode);
                sqlComm.Parameters.AddWithValue("@SchoolCde", schCode);
                sqlComm.Parameters.AddWithValue("@custID", Convert.ToInt32(customerID));
                return objComCls.SpDsTbl("SPMOB_GETAPPL_FEE", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Use to fetch School Fee List
        /// </summary>
        /// <param name="Ccode">int</param>
        /// <param name="SclRefNo">long</param>
        /// <returns></returns>
        public DataTable FetchSchoolFeeList(int Ccode, long SclRefNo)
        {
            try
            {
                // Fetches the fee grid for a company and school reference, both already typed.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComm.Parameters.AddWithValue("@SCHOOLREF", SclRefNo);
                return objComCls.SpDtTbl("SPMOB_FetchPBC961STUDGRID", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Use to insert Student
        /// </summary>
        /// <returns></returns>
        public DataSet InsertStudent(int cCode, string RegNo, int RemId, string Name, string standard, string division, decimal Fee, int schoolID,string stdId, string action = null ,int SlNo = 0 )
        {
            try
            {
                // action defaults to null and SlNo to 0. A null action is sent as DEFAULT, so
                // callers that leave it out let the procedure's own default decide what happens.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RegNo", RegNo);
                sqlComm.Parameters.AddWithValue("@RemId", RemId);
                sqlComm.Parameters.AddWithValue("@Name", Name);
                sqlComm.Parameters.AddWithValue("@Standard", standard);
                sqlComm.Parameters.AddWithValue("@Division", division);
                sqlComm.Parameters.AddWithValue("@Fee", Fee);
                sqlComm.Parameters.AddWithValue("@Ccode", cCode);
                sqlComm.Parameters.AddWithValue("@SchoolId", schoolID);
                sqlComm.Parameters.AddWithValue("@StdId", stdId);
                sqlComm.Parameters.AddWithValue("@action", action);
                sqlComm.Parameters.AddWithValue("@SlNo", SlNo);
                return objComCls.SpDsTbl("SPMOB_INSERTSTUD", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Use to fetch Student List
        /// </summary>
        /// <param name="Ccode">int</param>
        /// <param name="RemId">long</param>
        /// <param name="SchoolID">int</param>
        /// <returns></returns>
        public DataTable BindStudent(int Ccode, long RemId, int SchoolID = 0)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@RemId", RemId);
                sqlComm.Parameters.AddWithValue("@Ccode", Ccode);
                // A SchoolID of 0 means the filter was not given. The parameter is left out
                // entirely, so the procedure's own default is used instead of 0.
                if (SchoolID != 0)
                {
                    sqlComm.Parameters.AddWithValue("@SchoolID", SchoolID);
                }
                return objComCls.SpDtTbl("SPONLINE_BINDSTUD", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// use to insert and update School Fee
        /// </summary>
        /// <param name="obj">AddSchoolFeeTxnRequest</param>
        /// <param name="DtItems">DataTable</param>
        /// <returns></returns>
        public string Insert_SclFee_Txn(AddSchoolFeeTxnRequest obj, DataTable DtItems)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            string New_Id = "0";
            try
            {
                // The fee items are turned into XML before NewConnection is called, so a
                // conversion failure returns "-1" without opening a connection.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);
                connection = objComCls.NewConnection();
                sqlComm.Parameters.AddWithValue("@CCODE", obj.CompanyCode);
                sqlComm.Parameters.AddWithValue("@SchoolCode",Convert.ToInt64(obj.schoolCode));
                sqlComm.Parameters.AddWithValue("@ParentId", Convert.ToInt32(obj.CustomerID));
                sqlComm.Parameters.AddWithValue("@RefNo", Convert.ToInt64(obj.RefNo));
                sqlComm.Parameters.AddWithValue("@ApcbleFeeStructure", Convert.ToInt32(obj.applfeeStrct));
                sqlComm.Parameters.AddWithValue("@IncAnnulaFeeType", Convert.ToInt32(obj.applyfeeType));
                sqlComm.Parameters.AddWithValue("@IncAnnulaFee", Convert.ToInt32(obj.annualfeeCheck));
                sqlComm.Parameters.AddWithValue("@FRMMounth", Convert.ToInt32(obj.fromMonth));
                sqlComm.Parameters.AddWithValue("@TOMounth", Convert.ToInt32(obj.toMonth));
                sqlComm.Parameters.AddWithValue("@TotalFEEpaid", Convert.ToDecimal(obj.totalAmount));
                sqlComm.Parameters.AddWithValue("@AddCharge", Convert.ToDecimal(obj.addCharge));
                sqlComm.Parameters.AddWithValue("@UserID", Convert.ToInt32(obj.CustomerID));
                sqlComm.Parameters.AddWithValue("@xmlString", xmlString);
                sqlComm.Parameters.AddWithValue("@Operation", obj.operation);
                sqlComm.Parameters.AddWithValue("@Nationality", obj.nationlity);
                sqlComm.Parameters.AddWithValue("@IDType", Convert.ToInt32(obj.idType));
                sqlComm.Parameters.AddWithValue("@IdNo", obj.idNo);
                sqlComm.Parameters.AddWithValue("@MobileNo", obj.mobileNo);
                // @Newno is a VarChar(500) output, so the result is text and not an int, and the
                // method returns it as-is.
                SqlParameter lastStmpId = new SqlParameter("@Newno", SqlDbType.VarChar, 500);
                lastStmpId.Direction = ParameterDirection.Output;
                sqlComm.Parameters.Add(lastStmpId);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.CommandText = "SPMOB_PBC961STUDTXN";
                sqlComm.Connection = connection;
                sqlComm.ExecuteNonQuery();
                // On success the procedure's value replaces the initial "0". DBNull becomes an
                // empty string, and any exception returns "-1" from the catch after finally
                // releases the connection.
                New_Id = sqlComm.Parameters["@Newno"].Value.ToString();
            }
            catch (Exception ex)
            {
                return "-1";
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
            return New_Id;
        }
        /// <summary>
        /// Use to check PKR rebate applicability
        /// </summary>
        /// <param name="PKRRebCheckCheckData">PKRRebCheckRequest</param>
        /// <returns></returns>
        public DataTable PKRRebateCheck(PKRRebCheckRequest PKRRebCheckCheckData)
        {
            try
            {
                // Checks whether a rebate applies for a remitter and beneficiary serial; all three
                // IDs must parse as Int32, and failures are logged with the request.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@CCODE", Convert.ToInt32(PKRRebCheckCheckData.CompanyCode));
                sqlComm.Parameters.AddWithValue("@REMID", Convert.ToInt32(PKRRebCheckCheckData.RemitterID));
                sqlComm.Parameters.AddWithValue("@BENSLNO", Convert.ToInt32(PKRRebCheckCheckData.BenSerialNO));
                return objComCls.SpDtTbl("SP_CheckPkrApplicable_Mob", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("PKRRebateCheck", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "PKRRebateCheck";
                logs.reqValue = JsonConvert.SerializeObject(PKRRebCheckCheckData);
                logs.deviceID = Convert.ToString(PKRRebCheckCheckData.DeviceId.ToString());
                logs.resValue = "PKRRebateCheck --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }


        public void openConnection()
        {

            // Opens the shared sqlConn only when it is not already open, so calling this twice is
            // harmless; sqlConn must be assigned first.
            if (sqlConn.State != ConnectionState.Open)
            {
                sqlConn.Open();
            }
        }

        public SqlConnection openConnection(SqlConnection connectionNew)
        {

            // The argument is replaced at once by a new connection built from
            // _sqlConnectionString, so whatever was passed in is neither used nor closed. A new
            // connection starts Closed, so the check below always leads to Open. The caller owns
            // the returned connection.
            connectionNew = new SqlConnection(_sqlConnectionString);
            if (connectionNew.State != System.Data.ConnectionState.Open)
            {
                connectionNew.Open();
            }
            return connectionNew;
        }

        public string _sqlConnectionString
        {
            get
            {
                // Reads the con_string entry from configuration on every access. A missing entry
                // makes the indexer return null, and ToString then throws a
                // NullReferenceException.
                return ConfigurationManager.ConnectionStrings["con_string"].ToString();
            }
        }

        public SqlConnection closeConnection(SqlConnection connectionNew)
        {
            // A null connection, or one that is already Closed, is returned unchanged and not
            // disposed; any other is closed, disposed and returned as null. Callers should assign
            // the result so that they drop their reference.
            if (connectionNew != null)
            {
                if (connectionNew.State != System.Data.ConnectionState.Closed)
                {
                    connectionNew.Close();
                    // ClearPool discards the pooled physical connections for this connection's
                    // string, so the next open with that string creates a new physical connection.
                    SqlConnection.ClearPool(connectionNew);
                    connectionNew.Dispose();
                    connectionNew = null;
                }
            }
            return connectionNew;
        }

        /// <summary>
        /// Fetch Eze Remit Schedular Data
        /// </summary>
        /// <returns></returns>
        public DataTable GetEzeRemitShedulerBankData()
        {
            try
            {
                // Reads the transfer-mode data with no parameters; failures return null silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                return objComCls.SpDtTbl("SPMOB_FETCHEZEREMITTRANSFERMODE", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Update Eze Remit Modes
        /// </summary>
        /// <param name="country"></param>
        /// <param name="currency"></param>
        /// <param name="BankCode"></param>
        /// <param name="BankAssignCode"></param>
        /// <param name="DtEzeRemit"></param>
        public void UpdateEzeRemitModes(string country, string currency, long BankCode, string BankAssignCode, DataTable DtEzeRemit)
        {
            try
            {
                // Unlike the helper-based methods, this one owns its connection and command
                // through using blocks, so both are disposed even when ExecuteNonQuery throws. The
                // XML is built before any connection is created.
                string xmlString = objComCls.ConvertDataTableToXML(DtEzeRemit);
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["con_string"].ConnectionString))
                {
                    using (SqlCommand sqlComm = new SqlCommand("SPMOB_UPDATEEZEREMITTRANSFERMODE", con))
                    {
                        sqlComm.CommandType = CommandType.StoredProcedure;
                        sqlComm.Parameters.AddWithValue("@Country", country);
                        sqlComm.Parameters.AddWithValue("@Currency", currency);
                        sqlComm.Parameters.AddWithValue("@BankCode", BankCode);
                        sqlComm.Parameters.AddWithValue("@BankAssignCode", BankAssignCode);
                        sqlComm.Parameters.AddWithValue("@xmlTransferData", xmlString);
                        // The connection is opened only after every parameter is set, which keeps
                        // it open for the shortest time.
                        con.Open();
                        sqlComm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceError("UpdateEzeRemitModes", " Service Error :" + ex);
                // throw; rethrows the original exception with its stack trace intact, so callers
                // must handle failures, since the method has no return value to signal them.
                throw;
            }
        }

        /// <summary>
        /// Fetch Bank Transfer Mode Data
        /// </summary>
        /// <returns></returns>
        public DataTable GetBankTransferModeData()
        {
            try
            {
                // Reads branch data for transfer modes with no parameters; failures return null
                // silently.
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                return objComCls.SpDtTbl("SPMOB_FETCHEZEREMITBRANCHDATA", sqlComm);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Update Eze Remit Branches
        /// </summary>
        /// <param name="country"></param>
        /// <param name="currency"></param>
        /// <param name="BankCode"></param>
        /// <param name="BankAssignCode"></param>
        /// <param name="TransferMode"></param>
        /// <param name="DtBranches"></param>
        public void UpdateEzremitBranches(string country, string currency, long BankCode, string BankAssignCode, string TransferMode, string DtBranches)
        {
            try
            {
                // Same owned-connection pattern as UpdateEzeRemitModes, but the branch data
                // arrives as a JSON string and is turned into XML with ConvertJsonToXML before the
                // connection opens.
                string xmlString = objComCls.ConvertJsonToXML(DtBranches);
                using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["con_string"].ConnectionString))
                {
                    using (SqlCommand sqlComm = new SqlCommand("SPMOB_UPDATEEZEREMITBRANCHES", con))
                    {
                        sqlComm.CommandType = CommandType.StoredProcedure;
                        sqlComm.Parameters.AddWithValue("@Country", country);
                        sqlComm.Parameters.AddWithValue("@Currency", currency);
                        sqlComm.Parameters.AddWithValue("@BankCode", BankCode);
                        sqlComm.Parameters.AddWithValue("@BankAssignCode", BankAssignCode);
                        sqlComm.Parameters.AddWithValue("@TransferMode", TransferMode);
                        sqlComm.Parameters.AddWithValue("@xmlBranchData", xmlString);
                        con.Open();
                        sqlComm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceError("UpdateEzremitBranches", " Service Error :" + ex);
                throw;
            }
        }

        /// <summary>
        /// Use to fetch Transfer Mode List to fill in combo box
        /// </summary>
        /// <param name="objTransferModeRequest">FetchTransferModeRequest</param>
        /// <returns></returns>
        ///
        public DataTable FetchTransferMode(FetchTransferModeRequest objTransferModeRequest)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Parameters.AddWithValue("@CCODE", objTransferModeRequest.cmpyCode);
                sqlComm.Parameters.AddWithValue("@COU", objTransferModeRequest.cou);
                // The bank code is parsed as Int32 while company and country pass as given. The
                // catch traces and logs under FillBankByCou's name and label, so its entries
                // appear with that method's.
                sqlComm.Parameters.AddWithValue("@BANK", Convert.ToInt32(objTransferModeRequest.BankCode));
                return objComCls.SpDtTbl("SPMOB_FILLTRANSFERMODE", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchTransferMode", " Service Error :" + ex);
                AppLog.TraceError("FillBankByCou", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FillBankByCou";
                logs.reqValue = JsonConvert.SerializeObject(objTransferModeRequest);
                logs.deviceID = Convert.ToString(objTransferModeRequest.DeviceId.ToString());
                logs.resValue = "FillBankByCou --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// use to fetch Branch list by Bank code
        /// </summary>
        /// <param name="objEZRBranch">FetchEZREZRBranchRequest</param>
        /// <returns></returns>
        public DataTable FetchEZRBranchListByBank(FetchEZREZRBranchRequest objEZRBranch)
        {
            try
            {
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@COU", objEZRBranch.country);
                sqlComm.Parameters.AddWithValue("@CUR", objEZRBranch.currency);
                sqlComm.Parameters.AddWithValue("@TRANSFERMODE", objEZRBranch.transfermode);
                // Only the bank code is parsed, as Int32. Country, currency, transfer mode and
                // branch name pass as given, and failures are logged with the request.
                sqlComm.Parameters.AddWithValue("@BNKCODE", Convert.ToInt32(objEZRBranch.beneBankCode));
                sqlComm.Parameters.AddWithValue("@BRNAME", objEZRBranch.branchName);
                return objComCls.SpDtTbl("SPMOB_EZRFILLBENBRANCHBYCOU", sqlComm);
            }
            catch (Exception ex)
            {
                AppLog.TraceError("FetchEZRBranchListByBank", " Service Error :" + ex);
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchEZRBranchListByBank";
                logs.reqValue = JsonConvert.SerializeObject(objEZRBranch);
                logs.deviceID = Convert.ToString(objEZRBranch.DeviceId.ToString());
                logs.resValue = "FetchEZRBranchListByBank --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// Use to fetch rate inputs
        /// </summary>
        /// <param name="objAPIRaterequest">APIRaterequest</param>
        /// <returns></returns>
        public DataSet APIRate(APIRaterequest objAPIRaterequest)
        {
            SqlCommand sqlComm = new SqlCommand();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = objComCls.NewConnection();
                // Each input maps null to 0 before conversion: companyCode null gives 0 and "7"
                // gives 7, while an empty string is not null and still throws. correspondent is
                // the only value limited to Int16.
                sqlComm.Parameters.AddWithValue("@CompanyCode", objAPIRaterequest.companyCode == null ? 0 : Convert.ToInt32(objAPIRaterequest.companyCode));
                sqlComm.Parameters.AddWithValue("@RemCode", objAPIRaterequest.remCode == null ? 0 : Convert.ToInt32(objAPIRaterequest.remCode));
                sqlComm.Parameters.AddWithValue("@Correspondent", objAPIRaterequest.correspondent != null ? Convert.ToInt16(objAPIRaterequest.correspondent) : 0);
                sqlComm.Parameters.AddWithValue("@Product", objAPIRaterequest.product == null ? 0 : Convert.ToInt32(objAPIRaterequest.product));
                sqlComm.Parameters.AddWithValue("@beneSLNo", objAPIRaterequest.beneSLNo == null ? 0 : Convert.ToInt32(objAPIRaterequest.beneSLNo));
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Connection = connection;
                // Read through SpDsTbl, so every result set of the rate-input procedure comes back
                // together; on failure null is returned after finally releases the connection.
                return objComCls.SpDsTbl("SPMOB_FETCHRATEINPUTS_V6", sqlComm);
            }
            catch (Exception ex)
            {

                return null;
            }
            finally
            {
                objComCls.CloseSqlCommand(sqlComm, connection);
            }
        }
    }
}
