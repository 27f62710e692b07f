/*
 * Acts as a facade between callers and ONLINETORNENO_LOGIC, and sends email and SMS notifications.
 * Each data method creates a new logic object, calls one logic method, and turns the DataTable or
 * DataSet it returns into an XML string with an inline schema through CovertToString or
 * ConvertDSToString. Emails are built from template files whose placeholders are replaced. The
 * filled text is then parsed as XML, and the first row of its first table supplies the subject and
 * the message. SMS text is chosen by a numeric source code and sent as a query-string request to a
 * gateway whose URL comes from configuration. Every send runs on a pool thread through delegate
 * BeginInvoke, and a matching callback calls EndInvoke and logs any failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Web;
using IXBENEX.OnlineBLL;
using IXBENEX.OnlineDAL;
using IXBENEX.OnlineMails;
using IXBENEX.OnlineMailFactorys;

namespace IXBENEX.OnlineHelper
{
    /// <summary>
    ///Helper Class 
    /// </summary>
    public class ONLINETORNENO_HELPER
    {
        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public ONLINETORNENO_HELPER()
        {
        }

        #endregion

        #region "Member Variables"
        /// <summary>
        /// Holds the logic object for the call in progress. Every method that uses it assigns a
        /// fresh instance first, so no data carries over from one call to the next.
        /// </summary>
        ONLINETORNENO_LOGIC logic;
        #endregion

        #region "Send Email Notification"

        /// <summary>
        ///  Read from File
        /// </summary>
        public string ReadFileFromPath(String templateType)
        {
            // Maps a template key to a file under EmailTemplates in the application base
            // directory. Any key not listed, including null or a different letter case, falls
            // through to the AddRemitance template.
            string pFile = string.Empty;
            if (templateType == "CustomerOTP")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/CustomerRegOTP.tmpl";
            }
            else if (templateType == "Customer")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/OnlineRegistration.tmpl";
            }
            else if (templateType == "ForgetPwdOTP")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/ForgetPwdOTP.tmpl";
            }
            else if (templateType == "ContactUs")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/ContactUs.tmpl";

            }

            else if (templateType == "CustomerRegOTPFirst")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/CustomerRegOTPFirst.tmpl";
            }
            else if (templateType == "TransactionDetails")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/TransactionDetails.tmpl";
            }
            else if (templateType == "TransactionDetailsSchool")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/TransactionDetailsSchool.tmpl";
            }
            else if (templateType == "OTPResend")
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/OTPResend.tmpl";
            }
            else
            {
                pFile = AppDomain.CurrentDomain.BaseDirectory + @"/EmailTemplates/AddRemitance.tmpl";
            }
            // Reads the whole template as text. A missing file throws here, and on the mail paths
            // that exception reaches EndInvoke in the callback, where it is logged.
            return File.ReadAllText(pFile);
        }
        /// <summary>
        /// PrepareMailBodyWith
        /// </summary>
        public string PrepareMailBodyWith(string Name, string otp, string fromMethod, string beneName)
        {
            // fromMethod is used twice: here to pick the template, and below to decide whether {2}
            // is filled. A null value still reads the fallback template, but then the Equals call
            // below throws, so callers must pass a non-null key.
            string body = this.ReadFileFromPath(fromMethod);
            // Each Replace is a literal, ordinal substitution of every occurrence. Because the
            // steps run in order, any text inserted for {0} is scanned again by the {1} and {2}
            // steps. For example, with Name "A" and otp "123", the template "Dear {0}, OTP {1}"
            // becomes "Dear A, OTP 123".
            body = body.Replace("{0}", Name);
            body = body.Replace("{1}", otp);
            // The ForgetPwdOTP and ContactUs templates get no beneficiary name, so any "{2}" in
            // them is left as literal text.
            if (!fromMethod.Equals("ForgetPwdOTP") && !fromMethod.Equals("ContactUs"))
            {
                body = body.Replace("{2}", beneName);
            }
            return body;
        }

        /// <summary>
        /// Runs on a pool thread when the email worker finishes. The cast to AsyncResult gives back
        /// the delegate that was started. EndInvoke rethrows any exception from the worker, which
        /// is how a failed send becomes a log entry under "SendMail" instead of being lost.
        /// </summary>
        private void AsyncCallback(IAsyncResult ar)
        {
            try
            {
                AsyncResult AR = (AsyncResult)ar;
                AsyncMethodCaller caller = (AsyncMethodCaller)AR.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                IXBENEX.AppClasses.AppLog.TraceError("SendMail", " Service Error :" + ex);
            }
        }

        /// <summary>
        /// Send Email Notification
        /// </summary>
        private delegate void AsyncMethodCaller(string toEmail, string Name, string otp, string fromMethod, string beneName);
        /// <summary>
        /// Runs on a pool thread started by SendMail. The filled template must be XML that ReadXml
        /// can turn into a DataSet with subject and Message columns in the first row of its first
        /// table. Otherwise the lookups below throw, and the exception surfaces in AsyncCallback.
        /// </summary>
        private void SendNotificationOnlineInSeperateThread(string toEmail, string Name, string otp, string fromMethod, string beneName)
        {
            ONLINETORNENO_DAL dalN = new ONLINETORNENO_DAL();
            string mailBody = this.PrepareMailBodyWith(Name, otp, fromMethod, beneName);
            StringReader str = new StringReader(mailBody);
            DataSet dt = new DataSet();
            // ReadXml infers the tables and columns from the element structure of the filled
            // template, so the placeholders must sit where they keep that structure valid.
            dt.ReadXml(str);

            OnlineMail objMail = new OnlineMail();

            SqlConnection conn = null;
            // The DAL hands back an open connection, which is closed after the mail is handed to
            // the factory.
            conn = dalN.openConnection(conn);
            // The display name is the customer name passed in. MailAddress throws a
            // FormatException for a malformed address, which ends the worker and gets logged by
            // the callback.
            objMail.To.Add(new System.Net.Mail.MailAddress(toEmail, Name));
            // Every email built here also goes to a fixed notification mailbox as a second To
            // recipient.
            objMail.To.Add(new System.Net.Mail.MailAddress("notify@mailhost.example", "Notification Desk"));
            OnlineMailFactory factory = new OnlineMailFactory();
            // Rows[0] requires the parsed template to yield at least one row. An empty first table
            // throws an IndexOutOfRangeException here.
            objMail.Subject = dt.Tables[0].Rows[0]["subject"].ToString();
            objMail.Body = dt.Tables[0].Rows[0]["Message"].ToString();
            objMail.Priority = System.Net.Mail.MailPriority.Normal;
            factory.SendEmail(objMail);
            conn.Close();
        }
        /// <summary>
        /// Queues SendNotificationOnlineInSeperateThread on the thread pool and returns at once.
        /// The true result means only that the work was queued, not that mail was sent. Failures
        /// are visible only in the log written by AsyncCallback.
        /// </summary>
        public bool SendMail(string toEmail, string Name, string otp, string fromMethod, string beneName)
        {
            // Send Mail with seperate thread.
            AsyncMethodCaller caller = new AsyncMethodCaller(SendNotificationOnlineInSeperateThread);
            AsyncCallback callBack = new AsyncCallback(AsyncCallback);
            // The last argument is the state object, which the callback does not use. That is why
            // null is passed.
            caller.BeginInvoke(toEmail, Name, otp, fromMethod, beneName, callBack, null);

            return true;
        }
        #region Receipt_Mail
        /// <summary>
        /// Fills one of two receipt templates from the first row of dt.Tables[0]. Any fromMethod
        /// other than the two handled here returns an empty string, which the worker's ReadXml then
        /// rejects, so such a call ends in a logged error.
        /// </summary>
        public string PrepareMailBodyWithReceipt(System.Data.DataSet dt, string fromMethod)
        {
            if (fromMethod == "TransactionDetails")
            {
                System.Data.DataTable dt1 = dt.Tables[0];
                string body = this.ReadFileFromPath(fromMethod);
                // When the first table has no rows, the template is returned with all its
                // placeholders still in place.
                if (dt1.Rows.Count > 0)
                {
                    string valueDate = string.Empty;
                    try
                    {
                        // The column value is converted through its string form. DBNull gives an
                        // empty string, which Convert.ToDateTime rejects, and any unparseable text
                        // is rejected too. Both cases leave the field blank instead of failing the
                        // whole mail. The output format is day-month-year with a 24-hour clock.
                        valueDate = Convert.ToDateTime(dt1.Rows[0]["RM_VALUEDATE"].ToString()).ToString("dd-MM-yyyy HH:mm:ss");
                    }
                    catch (Exception ex)
                    {
                        valueDate = string.Empty;
                    }
                    body = body.Replace("{0}", valueDate);
                    // Each column named here must exist in the table, since the DataRow indexer
                    // throws an ArgumentException for an unknown column name. Because placeholders
                    // include their braces, replacing "{1}" does not touch "{10}" through "{23}".
                    body = body.Replace("{1}", dt1.Rows[0]["RM_TRANSREFNO"].ToString());
                    body = body.Replace("{2}", dt1.Rows[0]["firstname"].ToString());
                    body = body.Replace("{3}", dt1.Rows[0]["MiddleName"].ToString());
                    body = body.Replace("{4}", dt1.Rows[0]["LastName"].ToString());
                    body = body.Replace("{5}", dt1.Rows[0]["RM_NATIONALITY"].ToString());
                    body = body.Replace("{6}", dt1.Rows[0]["RM_IDTYPE"].ToString());
                    body = body.Replace("{7}", dt1.Rows[0]["RM_IDNUMBER"].ToString());
                    body = body.Replace("{8}", dt1.Rows[0]["RM_MOBILENO"].ToString());
                    body = body.Replace("{9}", dt1.Rows[0]["BNAME"].ToString());
                    body = body.Replace("{10}", dt1.Rows[0]["BEN_DCOUNME"].ToString());
                    body = body.Replace("{11}", dt1.Rows[0]["BENBANK"].ToString());
                    body = body.Replace("{12}", dt1.Rows[0]["BrName"].ToString());
                    body = body.Replace("{13}", dt1.Rows[0]["BeneAccountNo"].ToString());
                    body = body.Replace("{14}", dt1.Rows[0]["RM_PRDCURRENCY"].ToString());
                    body = body.Replace("{15}", dt1.Rows[0]["RM_FCAMT"].ToString());
                    body = body.Replace("{16}", dt1.Rows[0]["RM_BCRATE"].ToString());
                    body = body.Replace("{17}", dt1.Rows[0]["RM_CHRG1"].ToString());
                    body = body.Replace("{18}", dt1.Rows[0]["RM_DISCOUNT"].ToString());
                    body = body.Replace("{19}", dt1.Rows[0]["RM_NETAMOUNT"].ToString());
                    body = body.Replace("{20}", dt1.Rows[0]["RM_AMTRECEIVED"].ToString());
                    // {21} is fixed status text, not taken from the data.
                    body = body.Replace("{21}", "PAYMENT SUCCESS");
                    string payDate = string.Empty;
                    try
                    {
                        // The payment date uses the same fallback as the value date. If it cannot
                        // be parsed, the field is left empty.
                        payDate = Convert.ToDateTime(dt1.Rows[0]["RM_MADEON"].ToString()).ToString("dd-MM-yyyy HH:mm:ss");
                    }
                    catch (Exception ex)
                    {
                        payDate = string.Empty;
                    }
                    body = body.Replace("{22}", payDate);
                    // {23} joins first and last name with no separator, so "A" and "B" become
                    // "AB".
                    body = body.Replace("{23}", dt1.Rows[0]["firstname"].ToString()+ dt1.Rows[0]["LastName"].ToString());
                }
                return body;
            }
            else if (fromMethod == "TransactionDetailsSchool")
            {
                // The school receipt needs at least two tables. Table 0 supplies the header fields
                // and table 1 supplies one line per student, so a DataSet with only one table
                // throws an IndexOutOfRangeException here.
                System.Data.DataTable dt1 = dt.Tables[0];
                System.Data.DataTable dt2 = dt.Tables[1];
                string body = this.ReadFileFromPath(fromMethod);
                string fees = string.Empty;
                // The fee rows are built only when the header table has a row. With an empty table
                // 0, the template comes back unfilled even if table 1 has rows.
                if (dt1.Rows.Count > 0)
                {
                    string valueDate = string.Empty;
                    try
                    {
                        valueDate = Convert.ToDateTime(dt1.Rows[0]["RM_VALUEDATE"].ToString()).ToString("dd-MM-yyyy HH:mm:ss");
                    }
                    catch (Exception ex)
                    {
                        valueDate = string.Empty;
                    }

                    // Each row of table 1 adds one HTML table row with five cells of 20% width:
                    // registration number, name, standard, division and fee. With no rows, {10} is
                    // replaced by an empty string.
                    foreach (System.Data.DataRow dr in dt2.Rows)
                    {
                        fees = fees + "<tr><td style='width:20%'>Registration No: " + dr["BNAME"].ToString() + "</td><td style='width:20%'>Name: " + dr["firstname"].ToString() + " " + dr["LastName"].ToString() + "</td><td style='width:20%'>Standard: " + dr["STTRAN_STD"].ToString() + "</td><td style='width:20%'>Division: " + dr["STTRAN_DIV"].ToString() + "</td><td style='width:20%'>Fees: " + dr["RM_NETAMOUNT"].ToString() + "</td></tr>";
                    }
                    body = body.Replace("{0}", valueDate);
                    body = body.Replace("{1}", dt1.Rows[0]["RM_TRANSREFNO"].ToString());
                    body = body.Replace("{2}", dt1.Rows[0]["firstname"].ToString());
                    body = body.Replace("{3}", dt1.Rows[0]["MiddleName"].ToString());
                    body = body.Replace("{4}", dt1.Rows[0]["LastName"].ToString());
                    // The school template uses its own numbering. {5} through {8} come from the
                    // school-specific columns read here, {10} is the fee table, {13} is the
                    // payment date, {14} is the joined name, and {20} and {21} keep the same
                    // meaning as in the transfer receipt.
                    body = body.Replace("{5}", dt1.Rows[0]["Desination"].ToString());
                    body = body.Replace("{6}", dt1.Rows[0]["REMIDTYPE"].ToString());
                    body = body.Replace("{7}", dt1.Rows[0]["REMIDNO"].ToString());
                    body = body.Replace("{8}", dt1.Rows[0]["RM_MOBILENO"].ToString());
                    body = body.Replace("{9}", dt1.Rows[0]["BNAME"].ToString());
                    body = body.Replace("{10}", fees);
                    body = body.Replace("{11}", dt1.Rows[0]["RM_CHRG1"].ToString());
                    body = body.Replace("{12}", dt1.Rows[0]["RM_NETAMOUNT"].ToString());
                    body = body.Replace("{20}", dt1.Rows[0]["RM_AMTRECEIVED"].ToString());
                    body = body.Replace("{21}", "PAYMENT SUCCESS");
                    string payDate = string.Empty;
                    try
                    {
                        payDate = Convert.ToDateTime(dt1.Rows[0]["RM_MADEON"].ToString()).ToString("dd-MM-yyyy HH:mm:ss");
                    }
                    catch (Exception ex)
                    {
                        payDate = string.Empty;
                    }
                    body = body.Replace("{13}", payDate);
                    // As in the transfer receipt, the two name parts are joined without a space.
                    body = body.Replace("{14}", dt1.Rows[0]["firstname"].ToString() + dt1.Rows[0]["LastName"].ToString());
                }
                return body;
            }
            return string.Empty;
        }

        /// <summary>
        /// Completion handler for receipt mail. It mirrors AsyncCallback but casts to the receipt
        /// delegate and logs under "SendMailReceipt". The cast must match the delegate that was
        /// started, or it throws before EndInvoke runs.
        /// </summary>
        private void AsyncCallbackReceipt(IAsyncResult ar)
        {
            try
            {
                AsyncResult AR = (AsyncResult)ar;
                AsyncMethodCallerReceipt caller = (AsyncMethodCallerReceipt)AR.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                IXBENEX.AppClasses.AppLog.TraceError("SendMailReceipt", " Service Error :" + ex);
            }
        }

        /// <summary>
        /// Send Receipt Mail
        /// </summary>
        private delegate void AsyncMethodCallerReceipt(string toEmail, System.Data.DataSet dtResult, string fromMethod);

        /// <summary>
        /// Receipt counterpart of the OTP mail worker. It reads dtResult on the pool thread after
        /// SendMailReceipt has already returned, so changes the caller makes to that DataSet
        /// afterwards can show up in the mail.
        /// </summary>
        private void SendNotificationReceiptOnlineInSeperateThread(string toEmail, System.Data.DataSet dtResult, string fromMethod)
        {

            ONLINETORNENO_DAL dalN = new ONLINETORNENO_DAL();
            string mailBody = this.PrepareMailBodyWithReceipt(dtResult, fromMethod);
            StringReader str = new StringReader(mailBody);
            DataSet dt = new DataSet();
            dt.ReadXml(str);

            OnlineMail objMail = new OnlineMail();

            SqlConnection conn = null;
            conn = dalN.openConnection(conn);
            // Unlike the OTP mail, the customer address is added without a display name.
            objMail.To.Add(new System.Net.Mail.MailAddress(toEmail));
            objMail.To.Add(new System.Net.Mail.MailAddress("notify@mailhost.example", "Notification Desk"));
            OnlineMailFactory factory = new OnlineMailFactory();
            // The same template contract applies: the filled receipt must parse to XML whose first
            // table's first row has subject and Message columns.
            objMail.Subject = dt.Tables[0].Rows[0]["subject"].ToString();
            objMail.Body = dt.Tables[0].Rows[0]["Message"].ToString();
            objMail.Priority = System.Net.Mail.MailPriority.Normal;
            factory.SendEmail(objMail);
            conn.Close();
        }
        /// <summary>
        /// Starts the receipt mail on the thread pool and returns true at once. Any template,
        /// parsing or sending error shows up only in the log.
        /// </summary>
        public bool SendMailReceipt(string toEmail, System.Data.DataSet dtResult, string fromMethod)
        {
            // Send Mail with seperate thread.
            AsyncMethodCallerReceipt caller = new AsyncMethodCallerReceipt(SendNotificationReceiptOnlineInSeperateThread);
            AsyncCallback callBack = new AsyncCallback(AsyncCallbackReceipt);

            caller.BeginInvoke(toEmail, dtResult, fromMethod, callBack, null);

            return true;
        }
        #endregion

      
            #endregion

        #region "SMS"
        /// <summary>
        /// Completion handler for SMS sends. A failed gateway request or a failed response read
        /// surfaces from EndInvoke and is logged under "SendSMS".
        /// </summary>
        private void AsyncCallbackMobile(IAsyncResult ar)
        {
            try
            {
                AsyncResult AR = (AsyncResult)ar;
                AsyncMethodCallerMobile caller = (AsyncMethodCallerMobile)AR.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                IXBENEX.AppClasses.AppLog.TraceError("SendSMS", " Service Error :" + ex);
            }
        }
        private delegate void AsyncMethodCallerMobile(string mobileNumber, string otp, string name, string beneName, int src);
        /// <summary>
        /// The message text depends on src. Codes 1, 2, 4 and 7 send an OTP for a customer
        /// addition, a transfer, a forgotten password or a resend. Code 3 is registration, where
        /// beneName acts as a flag: "0" means visit a branch and "1" means a representative will
        /// call, with otp used as the reference number. Code 5 is an acknowledgement that ignores
        /// otp, and code 6 is registration verification. Any other code, or code 3 with another
        /// flag, leaves msg empty and still sends the request.
        /// </summary>
        public void SendSMSNotificationInSeperateThread( string mobileNumber, string otp,string name,string beneName,int src)
        {
            string msg = string.Empty;
                if (src == 1)
                {
                    // For code 1, name fills both the greeting and the added-customer slot.
                    msg = "Dear "+name+", You have added new customer "+name+" from CONTOSO. OTP to verify the same is: " + otp;
                }
                else if (src == 2)
                {
                    msg = "Dear "+name+", You have initiated an amount transfer request from CONTOSO. OTP to verify the same is: " +otp ;
                }
                else if (src == 3 && beneName == "0")
                {
                    msg = "Dear "+name+", Thank you for registering with us.Please visit any nearest branch with a valid ID proof and your Reference no is "+ otp;
                }
                else if (src == 3 && beneName == "1")
                {
                    msg = "Dear "+name+", Thank you for registering with us. Our representative will contact you as soon as possible and your Reference no is:"+ otp;
                }
                else if (src == 4)
                {
                    msg = "Dear "+name+", You have initiated forgot password request from CONTOSO. OTP to verify the same is: " + otp;
                }
                else if (src == 5)
                {
                    msg = "Dear "+name+", We have received your request, We will contact you soon.";
                }
                else if (src == 6)
                {
                   msg ="Dear "+ name+", Thank you for registering with us.To verify your account OTP is: " + otp;
                }else if (src == 7)
                {
                    msg = "Dear " + name + ",  You have initiated transaction resend OTP request from CONTOSO. OTP to verify the same is: " + otp;
                }
                // The gateway base URL comes from the SMSGatewayURL app setting. The mobile number
                // and message are escaped with Uri.EscapeDataString, so spaces, commas and "&" in
                // the text cannot break the query string. For example, "Dear A," is sent as
                // "Dear%20A%2C".
                string t = System.Configuration.ConfigurationManager.AppSettings["SMSGatewayURL"] + "?username=YOUR_SMS_USERNAME&password=YOUR_SMS_PASSWORD&sendername=YOUR_SENDER_ID&mobileno="+Uri.EscapeDataString(mobileNumber)+"&message=" + Uri.EscapeDataString(msg);

                // Sends an HTTP GET request. The response body is read and discarded, so only an
                // exception, such as a WebException for an HTTP error status, marks the send as
                // failed.
                using (WebClient client = new WebClient())
                using (Stream data = client.OpenRead(t))
                using (StreamReader reader = new StreamReader(data))
                {
                    string s = reader.ReadToEnd();
                    data.Close();
                    reader.Close();
                }
        }
        /// <summary>
        /// Queues the SMS on the thread pool and returns "success" without waiting. That string
        /// says nothing about delivery. SendSMSNotificationInSeperateThread is public, so it can
        /// also be called directly to send synchronously.
        /// </summary>
        public string SendSMS(string mobileNumber, string otp, string name, string beneName, int src)
        {
            AsyncMethodCallerMobile caller = new AsyncMethodCallerMobile(SendSMSNotificationInSeperateThread);
            AsyncCallback callBack = new AsyncCallback(AsyncCallbackMobile);
            caller.BeginInvoke(mobileNumber, otp, name,beneName, src, callBack, null);
            return "success";
        }

        #endregion

        /// <summary>
        /// VerifyTXNResendOTP
        /// </summary>
        /// <param name="resendData"></param>
        /// <returns></returns>
        public string verifyTXNResendOTP(FetchResendOTPTxnRequest resendData)
        {
            // This is the pattern most data methods follow: create a logic object, run one query,
            // and serialize the returned table to XML with its schema. An exception from the logic
            // layer or from serialization is caught and thrown again, so it still reaches the
            // caller.
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.fetchResendOTPTXN(resendData));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verify OTP
        /// </summary>
        /// <param name="REMID"></param>
        /// <param name="txnNo"></param>
        /// <param name="OTP"></param>
        /// <returns></returns>
        public string verifyOTP(int REMID, long txnNo, int CCode, int OTP)
        {
            try
            {
                // The OTP arrives as an int, so any leading zeros in the code the user typed are
                // gone before the logic layer compares it.
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.fetchVerifyOTP(REMID, txnNo, CCode, OTP));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string verifyBeneOTP(int REMID, int beneID, int CCode, int OTP)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Beneficiary OTP check. The call has the same shape as verifyOTP, but the second
                // key is a beneficiary id instead of a transaction number.
                return CovertToString(this.logic.beneVerifyOTP(REMID, beneID, CCode, OTP));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetCustomerDobData(int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetCustomerDobData(ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ContactUs
        /// </summary>
        /// <param name="objreq"></param>
        /// <returns></returns>
        public int ContactUs(AddContactUsRequest objreq)
        {
            // Has no try block and returns the logic layer's integer as is, without XML
            // conversion.
            this.logic = new ONLINETORNENO_LOGIC();
            return this.logic.ContactUs(objreq);
        }

        public void writeLog(MLog log)
        {
            try
            {
                // Writing a log entry goes through the logic layer too. Its exceptions are thrown
                // again, so a logging failure reaches the caller.
                this.logic = new ONLINETORNENO_LOGIC();
                this.logic.writeLog(log);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// update profile picture
        /// </summary>
        /// <param name="Ccode"></param>
        /// <param name="photoPath"></param>
        /// <param name="RemCode"></param>
        /// <returns></returns>
        public string UploadProfilePIC(int Ccode, string photoPath, int RemCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Only the stored path is passed on. No file is read or written here.
                return CovertToString(this.logic.UploadProfilePIC(Ccode, photoPath, RemCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// verify customer by OTP
        /// </summary>
        /// <param name="remID"></param>
        /// <param name="cCode"></param>
        /// <param name="OTP"></param>
        /// <returns></returns>
        public string verifyCustOTP(int remID, int cCode, int OTP)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.verifyCustOTP(remID, cCode, OTP));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        

        /// <summary>
        /// Get Customer Details
        /// </summary>
        /// <param name="Ccode"></param>
        /// <param name="RemCode"></param>
        /// <returns></returns>
        public string GetCustomerDet(int Ccode,int RemCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetCustomerDet(Ccode, RemCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Notification
        /// </summary>
        /// <param name="cmpycode"></param>
        /// <param name="custID"></param>
        /// <returns></returns>
        public string Notification(string cmpycode, string custID)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.Notification(cmpycode, custID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// NotificationIsRead
        /// </summary>
        /// <param name="cmpycode"></param>
        /// <param name="custID"></param>
        /// <returns></returns>
        public string NotificationIsRead(string cmpycode,string custID)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.NotificationIsRead(cmpycode, custID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string ForgetPassword(int cCode, string email, string mobile)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Uses this. explicitly, but it calls the same CovertToString as the other
                // methods.
                return this.CovertToString(this.logic.ForgetPassword(cCode, email, mobile));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        public int InsertCustomer(IXBENEX.OnlineHelper.Customer objprofile)
        {
            // Like ContactUs, it returns the logic layer's int directly, and exceptions pass
            // through with no catch block.
            this.logic = new ONLINETORNENO_LOGIC();
            return this.logic.InsertCustomer(objprofile);

        }

        public string FillCountry(int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillCountry(ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetRate(int ccode, int userid)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetRate(ccode, userid));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetAllIdType(int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetAllIdType(ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillPOT(int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillPOT(ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillSOI(int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillSOI(ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string FILLLPLIST(int CustID, int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // The arguments go to the logic layer as ccode then CustID, the reverse of this
                // method's own parameter order. Because the result is a DataSet, it is serialized
                // with ConvertDSToString, so every table it holds appears in the XML.
                return ConvertDSToString(this.logic.FILLLPLIST(ccode, CustID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string OnlineUserInsert(OnlineUser objUser)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.OnlineUserInsert(objUser));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string AuthenticateUser(int CCode, string userName, string Password, string idnumber)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.AuthenticateUser(CCode, userName, Password, idnumber));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To reset password of user with given ID 
        /// </summary>
        /// <param name="CCode"></param>
        /// <param name="custId"></param>
        /// <param name="Password"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public string ResetPwd(int CCode, string custId, string Password, string newPassword)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.ResetPwd(CCode, custId, Password, newPassword));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string AddPromotion(int ccode, int customerId, string mobileNo, string remarks, string IPaddress)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Converts the logic result with Convert.ToString instead of the XML serializer,
                // so callers get a plain value string instead of a DataSet document.
                return Convert.ToString(this.logic.AddPromotion(ccode, customerId, mobileNo, remarks, IPaddress));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetExistReferalList(int customerId, int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetExistReferalList(customerId, ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string PromotionReferalFriendList(int companyCode, string mobile)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.PromotionReferalFriendList(companyCode,mobile));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string PromotionConfirmed(int companyCode, int referedcustomerID,int customerID,string Referredmobile,string deviceId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // As with AddPromotion, the result is a plain string conversion, not XML.
                return Convert.ToString(this.logic.PromotionConfirmed(companyCode, referedcustomerID, customerID, Referredmobile, deviceId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetDashboardFirstLog(int customerId, int ccode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetDashboardFirstLog(customerId, ccode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillState(int ccode, int bank)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillState(ccode, bank));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillDistrict(int ccode, string state, int bankid)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillDistrict(ccode, state, bankid));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

          public string FillBankByCou(int ccode, string cou)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillBankByCou(ccode, cou));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Transactions
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public string GetTransactions(int cCode, int custId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetTransactions(cCode, custId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fill Currency Details al per country name Provided.
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="cou"></param>
        /// <returns></returns>
        public string FillCurrByCouDLL(int cCode, string cou)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillCurrByCouDLL(cCode, cou));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillAccounttype(int cCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillAccounttype(cCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillDeliveryType(int cCode, string cou, string cur)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Delivery types come back as a DataSet and are serialized whole with
                // ConvertDSToString.
                return ConvertDSToString(this.logic.FillDeliveryType(cCode, cou, cur));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillBeneBankSearch(string cou, string cur, int devtype, int cCODE, string beneBank, string beneBranch, string swiftCode, string routeType, string routeCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillBeneBankSearch(cou, cur, devtype, cCODE, beneBank, beneBranch, swiftCode, routeType, routeCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FillBeneBankSearchByCou(string cou, string cur, int devtype, int cCode, string bank, string beneBranch, string swiftCode, string states, string district)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FillBeneBankSearchByCou(cou, cur, devtype, cCode, bank, beneBranch, swiftCode, states, district));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Beneficiary As per Customer Id Provided
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public string FetchBeneficiaryGrid(int cCode, int custId, int status = 0)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // status defaults to 0 when the caller leaves it out, and it is passed straight
                // through to the logic layer.
                return CovertToString(this.logic.FetchBeneficiaryGrid(cCode, custId, status));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Beneficiary As per Customer Id Provided
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public string FetchBeneficiaryDetailById(int cCode, int custId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FetchBeneficiaryDetailById(cCode, custId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Beneficiary of customer by their unique identifier.
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public string FetchBeneById_DLL(int cCode, int custId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FetchBeneById_DLL(cCode, custId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FetchSchoolList_DLL(int cCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.FetchSchoolList_DLL(cCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FetchApplSchFee(int cCode,long sclCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Applicable school fees come back as a DataSet, so every table in it is
                // serialized.
                return ConvertDSToString(this.logic.FetchApplSchFee(cCode, sclCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string FetchSchFeeGrid(int cCode, long sclCode)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Calls the logic method SchoolFeeGrid, whose name differs from this method's
                // name.
                return CovertToString(this.logic.SchoolFeeGrid(cCode,sclCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Beneficiary of customer by their unique identifier.
        /// </summary>
        /// <param name="cCode"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public string FetchBeneficiaryDLL(int cCode, int custId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Unlike FetchBeneficiaryGrid, this returns a whole DataSet serialized with
                // ConvertDSToString.
                return ConvertDSToString(this.logic.FetchBeneficiaryDLL(cCode, custId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add Beneficiary of Customer
        /// </summary>
        /// <param name="objAddBene"></param>
        /// <returns></returns>
        public DataTable InsertBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Returns the logic layer's DataTable directly, without converting it to XML, so
                // the caller works with the table object itself.
                return this.logic.InsertBeneficiary(objAddBene);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add Remittance of Customer
        /// </summary>
        /// <param name="verifyData"></param>
        /// <returns></returns>
        public string AddRemittance(AddTransactionRequest verifyData) {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.AddRemittance(verifyData));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get beneficaory Details on ID
        /// </summary>
        /// <param name="Ccode"></param>
        /// <param name="RemId"></param>
        /// <param name="BeneId"></param>
        /// <param name="ProdId"></param>
        /// <returns></returns>
        public string GetRemBeneDet(int Ccode,int RemId,int BeneId,int ProdId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetRemBeneDet(Ccode, RemId, BeneId, ProdId));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        public string GetBeneByID(int Ccode, int RemId, int BeneId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // GetBeneByID returns a DataSet and GetBeneByID_Trans returns a table, so the two
                // use different serializers even though they take the same arguments.
                return ConvertDSToString(this.logic.GetBeneByID(Ccode, RemId, BeneId));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        public string GetBeneByID_Trans(int Ccode, int RemId, int BeneId)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                return CovertToString(this.logic.GetBeneByID_Trans(Ccode, RemId, BeneId));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// update the payment details in WalkIN transaction
        /// </summary>
        /// <param name="cmpCode"></param>
        /// <param name="txnrefNO"></param>
        /// <param name="responseCode"></param>
        /// <param name="responseMessage"></param>
        /// <param name="txnPayID"></param>
        /// <returns></returns>
        public string UpdatePayment(int cmpCode, long txnrefNO, string responseCode, string responseMessage, long txnPayID)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // Records a payment gateway response against a transaction reference. The logic
                // layer's DataSet is returned as XML, so callers read the outcome from its tables.
                return ConvertDSToString(this.logic.UpdatePayment(cmpCode, txnrefNO, responseCode, responseMessage, txnPayID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deactivate beneficiary.
        /// </summary>
        /// <param name="Ccode"></param>
        /// <param name="RemId"></param>
        /// <param name="BeneId"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string BeneDeactivate(int Ccode, int RemId, int BeneId, int flag)
        {
            try
            {
                this.logic = new ONLINETORNENO_LOGIC();
                // flag is passed through unchanged. Its meaning is decided by the logic layer.
                return CovertToString(this.logic.BeneDeactivate(Ccode, RemId, BeneId, flag));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// convert data to string.
        /// </summary>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public string CovertToString(DataTable Dt)
        {
            // Wraps the table in a new DataSet so it can be written as a complete XML document.
            // DataSet.Tables.Add throws an ArgumentException if the table already belongs to
            // another DataSet, and an ArgumentNullException for null. After this call the table
            // belongs to DtSet.
            DataSet DtSet = new DataSet();
            DtSet.Tables.Add(Dt);
            StringWriter sw = new StringWriter();
            // WriteSchema puts the XSD inline ahead of the data, so a reader using ReadXml gets
            // the original column names and types back. An empty table still produces a schema
            // with no data rows.
            DtSet.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
            return sw.ToString();
        }
        /// <summary>
        /// convert data to string.
        /// </summary>
        /// <param name="Dst"></param>
        /// <returns></returns>
        public string ConvertDSToString(DataSet Dst)
        {
            // Serializes every table in the DataSet together with its inline schema. A null
            // DataSet throws a NullReferenceException here, which the calling method catches and
            // throws again.
            StringWriter sw = new StringWriter();
            Dst.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
            return sw.ToString();
        }

    }
}
