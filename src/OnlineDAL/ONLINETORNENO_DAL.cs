/*
 * Runs SQL Server stored procedures for an online customer service and returns their results as
 * DataTable, DataSet or integer values. Each public method copies its arguments into named
 * SqlCommand parameters. Most methods then hand the command and procedure name to the shared
 * commonclass helper (SpDtTbl, SpDsTbl, ExecuteQuery or exeReader). Methods that need output
 * parameters open their own connection through NewConnection, run ExecuteNonQuery, read the
 * outputs and close everything in a finally block through CloseSqlCommand. Failures are handled
 * per method: some return null, -1 or 0, some log through writeLog or TraceError, and some
 * rethrow. A last group of members opens and closes raw connections built from the "con_string"
 * configuration entry.
 */
using IXBENEX.OnlineHelper;
using IXBENEX.Commonclasses;
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Net.Configuration;
using System.Xml.Serialization;
using System.Configuration;

namespace IXBENEX.OnlineDAL
{
    /// <summary>
    /// Calls do not depend on each other's order, except that openConnection() needs sqlConn to be
    /// assigned first. The only state kept between calls is the helper instances and that public
    /// connection field.
    /// </summary>
    public class ONLINETORNENO_DAL
    {
        /// <summary>
        /// Every data method goes through this helper to run procedures, get and close connections,
        /// turn a DataTable into XML and write traces. Each DAL instance creates its own helper.
        /// </summary>
        commonclass objComCls = new commonclass();
        ONLINETORNENO_HELPER objHelper = new ONLINETORNENO_HELPER();

        /// <summary>
        /// Only the parameterless openConnection() reads this field. Callers must assign a
        /// connection to it before calling that method; if it is still null, the method throws
        /// NullReferenceException.
        /// </summary>
        public SqlConnection sqlConn;

        /// <summary>
        /// Returns the table SpDtTbl produces for the company code. If any exception is raised it
        /// returns null and logs nothing, so callers must check for null.
        /// </summary>
        public DataTable GetCustomerDobData(int companyCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", companyCode);
                return objComCls.SpDtTbl("SPONLINE_GETCUSDOBDATA", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the company, customer, device, IP, model and OS details to SPMOB_INSERTCUSTPROM
        /// through ExecuteQuery and returns that integer unchanged. On any exception it writes a
        /// failure record through writeLog and returns 0, so callers should treat 0 as a possible
        /// failure.
        /// </summary>
        public int InsertPromoDetail(int ccode, string custUID, string deviceId, string ip, string model, string osDetail)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CUSTID", custUID);
                cmd.Parameters.AddWithValue("@DEVICEUID", deviceId);
                cmd.Parameters.AddWithValue("@IP", ip);
                cmd.Parameters.AddWithValue("@Model", model);
                cmd.Parameters.AddWithValue("@OS", osDetail);
                return objComCls.ExecuteQuery("SPMOB_INSERTCUSTPROM", cmd);
            }
            catch (Exception ex)
            {
                #region Log Errors
                // The log record's serviceStatus starts with "Failure", so writeLog takes its
                // TraceError branch. reqFrom must stay a numeric string because writeLog converts
                // it with Convert.ToInt32; a non-numeric value would make writeLog trace its own
                // exception instead of this record.
                MLog log = new MLog();
                log.tableName = "PBC480PROMCUSTDT";
                log.serviceName = "InsertPromoDetail";
                log.reqValue = "Company code" + ccode.ToString();
                log.resValue = string.Empty;
                log.userID = string.Empty;
                log.serviceStatus = "Failure" + ex.ToString();
                log.reqFrom = "2";
                log.brAgent = "Direct Log";
                log.deviceID = "DataAccess Layer";
                writeLog(log);
                #endregion
                return 0;
            }
        }

        /// <summary>
        /// Country lookup for one company. On exception it logs through writeLog in the same way as
        /// InsertPromoDetail and returns null.
        /// </summary>
        public DataTable FillCountry(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPONLINE_FILLCOUNTRY", cmd);
            }
            catch (Exception ex)
            {
                #region Log Errors
                MLog log = new MLog();
                log.tableName = "PBC143NTF";
                log.serviceName = "FillCountry";
                log.reqValue = "Company code" + ccode.ToString();
                log.resValue = string.Empty;
                log.userID = string.Empty;
                log.serviceStatus = "Failure" + ex.ToString();
                log.reqFrom = "2";
                log.brAgent = "Direct Log";
                log.deviceID = "DataAccess Layer";
                writeLog(log);
                #endregion
                return null;
            }
        }

        public int AddContactUs(AddContactUsRequest objCus)
        {
            SqlCommand cmd = new SqlCommand();
            // NewConnection replaces this placeholder inside the try, so conn is never null when
            // the finally block passes it to CloseSqlCommand, even if NewConnection itself throws.
            SqlConnection conn = new SqlConnection();
            int output = 0;
            try
            {
                conn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", objCus.companyCode);
                cmd.Parameters.AddWithValue("@Name", objCus.name);
                cmd.Parameters.AddWithValue("@Mobile", objCus.mobile);
                cmd.Parameters.AddWithValue("@Email", objCus.email);
                cmd.Parameters.AddWithValue("@DeviceId", objCus.deviceId);
                cmd.Parameters.AddWithValue("@RType", objCus.reasonType);
                cmd.Parameters.AddWithValue("@Descp", objCus.description);

                // @Newno is an Int output parameter. SQL Server fills its Value only once
                // ExecuteNonQuery has completed, which is why it is read after that call and not
                // before.
                SqlParameter opNo = new SqlParameter();
                opNo.ParameterName = "@Newno";
                opNo.SqlDbType = SqlDbType.Int;
                opNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opNo);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPONLINE_ADDCONTACTUS";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                // The output goes through ToString and then Int32.Parse. A returned 57 becomes
                // "57" and then 57. If the procedure leaves the output as DBNull, ToString gives
                // an empty string, Parse throws FormatException, and the catch returns -1.
                output = Int32.Parse(cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                #region Log Errors
                MLog log = new MLog();
                log.tableName = "PBC143NTF";
                log.serviceName = "AddContactUs";
                log.reqValue = "Company code" + objCus.ToString();
                log.resValue = string.Empty;
                log.userID = string.Empty;
                log.serviceStatus = "Failure" + ex.ToString();
                log.reqFrom = "2";
                log.brAgent = "Direct Log";
                log.deviceID = "DataAccess Layer";
                writeLog(log);
                #endregion
                // Returning from the catch still runs the finally block, so the command and
                // connection are released before -1 reaches the caller.
                return -1;
            }
            finally
            {
                // Runs after both success and failure. CloseSqlCommand receives the same command
                // and connection that were used for execution.
                cmd.Dispose();
                objComCls.CloseSqlCommand(cmd, conn);
            }
            // Reached only when no exception occurred, so this is the parsed output value.
            return output;
        }

        /// <summary>
        /// Sends an MLog to the shared tracer under the "Online" category. Only the exact,
        /// case-sensitive text "Success" writes two TraceService lines (request, then response).
        /// Any other status, including every "Failure..." text built in this class, writes two
        /// TraceError lines. An exception while building the text, such as a null serviceStatus or
        /// a non-numeric reqFrom, is traced in the catch and not rethrown.
        /// </summary>
        public void writeLog(MLog logs)
        {
            try
            {
                if (logs.serviceStatus.Equals("Success"))
                {
                    // reqFrom "2" appears as 2 after Convert.ToInt32. A null userID or other null
                    // field concatenates as empty text rather than throwing.
                    objComCls.TraceService("Online", "Service Name:" + logs.serviceName + " & Request Value:" + logs.reqValue + " & Device ID:" + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID) + " & Request From:" + Convert.ToInt32(logs.reqFrom) + " & Br Agent:" + logs.brAgent + "");
                    objComCls.TraceService("Online", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue + "");

                }
                else
                {
                    // The error line starts with the full status text, which callers in this class
                    // fill from ex.ToString(). The exception type, message and stack trace
                    // therefore all reach the error trace.
                    objComCls.TraceError("Online", "Exception Occured:" + logs.serviceStatus + " & Service Name:" + logs.serviceName + " & Request Value:" + logs.reqValue + " & Response:" + logs.resValue + " & Device ID:" + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID) + " & Request From:" + Convert.ToInt32(logs.reqFrom) + " & Br Agent:" + logs.brAgent + "");
                    objComCls.TraceError("Online", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue + "");
                }
            }
            catch (Exception ex)
            {
                objComCls.TraceError("Online", "Exception Occured-writelog:" + ex.ToString() + "");
            }

        }

        public DataTable Notification(string cmpycode, string custID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE ", cmpycode);
                cmd.Parameters.AddWithValue("@CUSTID", custID);
                cmd.Parameters.AddWithValue("@SRC", 2);
                return objComCls.SpDtTbl("SPONLINE_GETNOTIFICATION", cmd);
            }
            catch (Exception ex)
            {
                #region Log Errors
                MLog log = new MLog();
                log.tableName = "PBC143NTF";
                log.serviceName = "Notification";
                log.reqValue = "Company code" + cmpycode;
                log.resValue = string.Empty;
                log.userID = custID;
                log.serviceStatus = "Failure" + ex.ToString();
                log.reqFrom = "2";
                log.brAgent = "Direct Log";
                log.deviceID = "DataAccess Layer";
                writeLog(log);
                #endregion
                return null;
            }
        }

        public DataTable NotificationIsRead(string cmpycode, string custID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE ", cmpycode);
                cmd.Parameters.AddWithValue("@CUSTID", custID);
                cmd.Parameters.AddWithValue("@SRC", 2);
                return objComCls.SpDtTbl("SPONLINE_GETNOTIFICATION_READ", cmd);

            }
            catch (Exception ex)
            {
                #region Log Errors
                MLog log = new MLog();
                log.tableName = "PBC143NTF";
                log.serviceName = "NotificationIsRead";
                log.resValue = string.Empty;
                log.userID = custID;
                log.serviceStatus = "Failure" + ex.ToString();
                log.reqFrom = "2";
                log.brAgent = "Direct Log";
                log.deviceID = "DataAccess Layer";
                writeLog(log);
                #endregion
                return null;
            }
        }

        public DataTable OnlineUserInsert(OnlineUser obj)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", obj.cCode);
                cmd.Parameters.AddWithValue("@CustID", obj.custID);
                cmd.Parameters.AddWithValue("@FirstName", obj.fName);
                cmd.Parameters.AddWithValue("@LastName", obj.lName);
                cmd.Parameters.AddWithValue("@Lang", obj.lang);
                cmd.Parameters.AddWithValue("@Nationlity", obj.nationality);
                cmd.Parameters.AddWithValue("@Idtype", obj.idType);
                cmd.Parameters.AddWithValue("@IdNo", obj.idNo);
                cmd.Parameters.AddWithValue("@Mobile", obj.mobile);
                cmd.Parameters.AddWithValue("@Email", null);
                cmd.Parameters.AddWithValue("@source", obj.source);
                cmd.Parameters.AddWithValue("@SubBy", obj.subBy);
                cmd.Parameters.AddWithValue("@Operation", obj.operation);
                cmd.Parameters.AddWithValue("@useOnlineApp", obj.useOnlineApp);
                cmd.Parameters.AddWithValue("@useMobileApp", obj.useMobileApp);
                return objComCls.SpDtTbl("SPONLINE_USERINSERT", cmd);
            }
            catch (Exception ex)
            {

                throw ex;

            }
        }

        /// <summary>
        /// Checks a registration OTP by customer id and company. The outcome is whatever the
        /// procedure's table holds; an exception returns null without logging.
        /// </summary>
        public DataTable fetchCustVerifyOTP(int remID, int cCode, int OTP)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMID", remID);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPONLINE_REG_VERIFYOTP", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// ID type list for a company, or null if the call throws.
        /// </summary>
        public DataTable GetAllIdType(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPONLINE_FILLALLIDTYPE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// POT lookup for a company. Exceptions reach the caller, as they do in FillSOI,
        /// FILLLPLIST, FillState, FillDistrict, FillBranch, FillBankByCou and OnlineUserInsert.
        /// </summary>
        public DataTable FillPOT(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPONLINE_FILLPOT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SOI lookup with the same shape and rethrow behaviour as FillPOT.
        /// </summary>
        public DataTable FillSOI(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPONLINE_FILLSOI", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Goes through SpDsTbl, so the caller gets a DataSet that can hold several result tables.
        /// The customer id is added before the company code; SqlClient matches parameters by name,
        /// so that order has no effect.
        /// </summary>
        public DataSet FILLLPLIST(int ccode, int CustID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CustID", CustID);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDsTbl("SPONLINE_LPLIST", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int AddPromotion(int ccode, int customerId, string mobileNo, string remarks, string IPaddress)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            int output = 0;
            try
            {
                conn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CUSTID", customerId);
                cmd.Parameters.AddWithValue("@MOBILE", mobileNo);
                // The IPaddress argument is the value bound to @DEVICEUID.
                cmd.Parameters.AddWithValue("@DEVICEUID", IPaddress);
                cmd.Parameters.AddWithValue("@DESCR", remarks);

                SqlParameter opNo = new SqlParameter();
                opNo.ParameterName = "@Newno";
                opNo.SqlDbType = SqlDbType.Int;
                opNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opNo);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPONLINE_INSERTPROMOTION";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                output = Int32.Parse(cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                // Several methods share the "ErrorLog" category; the method name at the end of the
                // text tells their entries apart.
                objComCls.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "AddPromotion()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                objComCls.CloseSqlCommand(cmd, conn);
            }
            return output;
        }

        /// <summary>
        /// Lists the referrals already recorded for a customer; returns null on any exception.
        /// </summary>
        public DataTable GetExistReferalList(int customerId, int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CUSTID", customerId);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPONLINE_GETEXISTREFERALLIST", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Looks referral entries up by mobile number rather than by customer id; returns null on
        /// exception.
        /// </summary>
        public DataTable PromotionReferalFriendList(int companyCode, string mobile)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", companyCode);
                cmd.Parameters.AddWithValue("@MOBILE", mobile);
                return objComCls.SpDtTbl("SPONLINE_GETREFERALFRIENDLIST", cmd);
            }
            catch (Exception) { return null; }
        }

        public int PromotionConfirmed(int companyCode, int referedcustomerID, int customerID, string Referredmobile, string deviceId)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            int output = 0;
            try
            {
                conn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", companyCode);
                cmd.Parameters.AddWithValue("@REFCUSTID", referedcustomerID);
                cmd.Parameters.AddWithValue("@CUSTID", customerID);
                cmd.Parameters.AddWithValue("@REFMOBILE", Referredmobile);
                cmd.Parameters.AddWithValue("@DEVICEID", deviceId);

                SqlParameter opNo = new SqlParameter();
                opNo.ParameterName = "@Newno";
                opNo.SqlDbType = SqlDbType.Int;
                opNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opNo);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPONLINE_CONFIRMPROMOTION";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                // As in AddContactUs, a DBNull output gives an empty string, Parse throws, and the
                // method returns -1.
                output = Int32.Parse(cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                objComCls.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "PromotionConfirmed()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                objComCls.CloseSqlCommand(cmd, conn);
            }
            return output;
        }

        /// <summary>
        /// First-login dashboard data for one customer; returns null on exception.
        /// </summary>
        public DataTable GetDashboardFirstLog(int customerID, int companyCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CUSTID", customerID);
                cmd.Parameters.AddWithValue("@CCODE", companyCode);
                return objComCls.SpDtTbl("SPONLINE_DASHBOARDFIRSLOG", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Checks a transaction OTP. The transaction reference is Int64, so references above
        /// 2,147,483,647 pass through unchanged, unlike the int ids in fetchCustVerifyOTP.
        /// </summary>
        public DataTable fetchVerifyOTP(int REMID, Int64 txnNo, int CCode, int OTP)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMID", REMID);
                cmd.Parameters.AddWithValue("@TXNREFNO", txnNo);
                cmd.Parameters.AddWithValue("@CCODE", CCode);
                cmd.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPONLINE_VERIFYOTP", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Currency rate table for a company and user; returns null on exception.
        /// </summary>
        public DataTable GetRate(int ccode, int userid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@USERID", userid);
                return objComCls.SpDtTbl("SPONLINE_FILLCURRENCYRATE", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Company code, SrcIncome and POT are converted with Convert.ToInt32 before binding. A
        /// value that cannot be converted throws inside the try, and the method returns null just
        /// as it does for a database error.
        /// </summary>
        public DataTable AddRemittance(AddTransactionRequest verifyData)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(verifyData.CompanyCode));
                cmd.Parameters.AddWithValue("@RM_REMID", verifyData.CustomerID);
                cmd.Parameters.AddWithValue("@RM_BENSLNO", verifyData.REMITTERID);
                cmd.Parameters.AddWithValue("@RM_FCAMT", verifyData.RMFCAmount);
                cmd.Parameters.AddWithValue("@RM_SOI", Convert.ToInt32(verifyData.SrcIncome));
                cmd.Parameters.AddWithValue("@RM_POT", Convert.ToInt32(verifyData.POT));
                cmd.Parameters.AddWithValue("@RM_AMT", verifyData.RedeemAmt);

                return objComCls.SpDtTbl("SPONLINE_TT_INSERT", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Customer and beneficiary details for one product; returns null on exception.
        /// </summary>
        public DataTable GetRemBeneDet(int Ccode, int RemId, int BeneId, int prodID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REMID", RemId);
                cmd.Parameters.AddWithValue("@RM_BENID", BeneId);
                cmd.Parameters.AddWithValue("@RM_PRODID", prodID);
                cmd.Parameters.AddWithValue("@RM_CCODE", Ccode);
                return objComCls.SpDtTbl("SPONLINE_GETREMBENDETAILS", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Returns a DataSet for one beneficiary of a customer. GetBeneByID_Trans takes the same
        /// three parameters but returns a single table from the _TRANS procedure.
        /// </summary>
        public DataSet GetBeneByID(int Ccode, int RemId, int BeneId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@BEN_REM", RemId);
                cmd.Parameters.AddWithValue("@BEN_SLNO", BeneId);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SPONLINE_PBC144BENEBYID", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Stores a payment response code and message against a transaction reference and payment
        /// id, both Int64, and returns the procedure's DataSet. Returns null on exception.
        /// </summary>
        public DataSet UpdatePayment(int cmpCode, Int64 txnrefNO, string responseCode, string responseMessage, Int64 txnPayID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RESCODE", responseCode);
                cmd.Parameters.AddWithValue("@TXNREFNO", txnrefNO);
                cmd.Parameters.AddWithValue("@PAYMENTID", txnPayID);
                cmd.Parameters.AddWithValue("@CCODE", cmpCode);
                cmd.Parameters.AddWithValue("@RESMSG", responseMessage);
                return objComCls.SpDsTbl("SPONLINE_UPDPAYMENT", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Same inputs as GetBeneByID, read through SpDtTbl, so only a single table comes back.
        /// </summary>
        public DataTable GetBeneByID_Trans(int Ccode, int RemId, int BeneId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@BEN_REM", RemId);
                cmd.Parameters.AddWithValue("@BEN_SLNO", BeneId);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPONLINE_PBC144BENEBYID_TRANS", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public DataTable BeneDeactivate(int Ccode, int RemId, int BeneId, int flag)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@BEN_REM", RemId);
                cmd.Parameters.AddWithValue("@BEN_SLNO", BeneId);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@FLAG", flag);
                return objComCls.SpDtTbl("SPONLINE_BENE_DEACTIVATION", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public int InsertCustomer(Customer objCust)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            int output = 0;
            try
            {
                conn = objComCls.NewConnection();

                // The same five parameter names, @Ref, @Nme, @Yr, @En and @No, are also sent by
                // Insert_SCLFEETRANSACTION.
                cmd.Parameters.AddWithValue("@Ref", objCust.refNo);
                cmd.Parameters.AddWithValue("@Nme", objCust.srName);
                cmd.Parameters.AddWithValue("@Yr", objCust.year);
                cmd.Parameters.AddWithValue("@En", objCust.entity);
                cmd.Parameters.AddWithValue("@No", objCust.startNo);

                cmd.Parameters.AddWithValue("@CCODE", objCust.cCode);
                cmd.Parameters.AddWithValue("@REM_CODE", objCust.code);
                cmd.Parameters.AddWithValue("@REM_DATE", objCust.remDate);
                cmd.Parameters.AddWithValue("@REM_REDATE", objCust.renewDate);
                cmd.Parameters.AddWithValue("@REM_CATEGORY", objCust.category);
                cmd.Parameters.AddWithValue("@REM_TYPE", objCust.type);
                cmd.Parameters.AddWithValue("@REM_NATIONALITY", objCust.nationality);
                cmd.Parameters.AddWithValue("@REM_IDTYPE", objCust.idType);
                cmd.Parameters.AddWithValue("@REM_IDNO", objCust.idNo);
                cmd.Parameters.AddWithValue("@REM_CARDNO", objCust.cardNo);
                cmd.Parameters.AddWithValue("@REM_CNTISSUE", objCust.cntIssue);
                cmd.Parameters.AddWithValue("@REM_ISSUEATHY", objCust.issueAthy);
                cmd.Parameters.AddWithValue("@REM_ISSDATE", objCust.issDate);
                cmd.Parameters.AddWithValue("@REM_EXPDATE", objCust.expDate);
                cmd.Parameters.AddWithValue("@REM_CPIDTK", objCust.cpIdTk);
                cmd.Parameters.AddWithValue("@REM_GENDER", objCust.gender);
                cmd.Parameters.AddWithValue("@REM_PREFIX", objCust.prefix);
                cmd.Parameters.AddWithValue("@REM_FNAME", objCust.fName);
                cmd.Parameters.AddWithValue("@REM_MNAME", objCust.mName);
                cmd.Parameters.AddWithValue("@REM_LNAME", objCust.lName);
                cmd.Parameters.AddWithValue("@REM_FAMNAME", objCust.famName);
                cmd.Parameters.AddWithValue("@REM_ARNAME", objCust.ArName);
                cmd.Parameters.AddWithValue("@REM_DOB", objCust.DOB);
                cmd.Parameters.AddWithValue("@REM_POB", objCust.POB);
                cmd.Parameters.AddWithValue("@REM_COB", objCust.COB);
                cmd.Parameters.AddWithValue("@REM_LANGUAGE", objCust.language);
                cmd.Parameters.AddWithValue("@REM_EMAIL", objCust.email);
                cmd.Parameters.AddWithValue("@REM_PROF", objCust.prof);
                cmd.Parameters.AddWithValue("@REM_EMPLYR", objCust.emplyr);
                cmd.Parameters.AddWithValue("@REM_EMPLRADD", objCust.emplrAdd);
                cmd.Parameters.AddWithValue("@REM_EMPPHNO", objCust.empPhno);
                cmd.Parameters.AddWithValue("@REM_SOMI", objCust.somi);
                cmd.Parameters.AddWithValue("@REM_INCOME", objCust.income);
                cmd.Parameters.AddWithValue("@REM_SOAI", objCust.soai);
                cmd.Parameters.AddWithValue("@REM_AINCOME", objCust.aIncome);
                cmd.Parameters.AddWithValue("@REM_POT", objCust.POT);
                cmd.Parameters.AddWithValue("@REM_EXPREMNO", objCust.expreMno);
                cmd.Parameters.AddWithValue("@REM_EXPREMAMT", objCust.expremAmt);
                cmd.Parameters.AddWithValue("@REM_LOCHNO", objCust.locHno);
                cmd.Parameters.AddWithValue("@REM_HOMHNO", objCust.homHno);
                cmd.Parameters.AddWithValue("@REM_LSTRNAME", objCust.lstrName);
                cmd.Parameters.AddWithValue("@REM_HOMSTRNME", objCust.homStrName);
                cmd.Parameters.AddWithValue("@REM_HOMCITY", objCust.homCity);
                cmd.Parameters.AddWithValue("@REM_LCITY", objCust.lCity);
                cmd.Parameters.AddWithValue("@REM_HOMZIP", objCust.homZip);
                cmd.Parameters.AddWithValue("@REM_LZIP", objCust.lZip);
                cmd.Parameters.AddWithValue("@REM_HOMCNTRY", objCust.homCntry);
                cmd.Parameters.AddWithValue("@REM_LCNTRY", objCust.lCntry);
                cmd.Parameters.AddWithValue("@REM_HOMPHNE", objCust.homPhne);
                cmd.Parameters.AddWithValue("@REM_LPHNE", objCust.lphne);
                cmd.Parameters.AddWithValue("@REM_HOMMOBILE", objCust.homMobile);
                cmd.Parameters.AddWithValue("@REM_LMOBILE", objCust.lMobile);
                cmd.Parameters.AddWithValue("@REM_TRANSMS", objCust.tranSMS);
                cmd.Parameters.AddWithValue("@REM_PRMSMS", objCust.prmSMS);
                cmd.Parameters.AddWithValue("@REM_LASTTXNNO", objCust.lastTxnNo);
                cmd.Parameters.AddWithValue("@REM_LASTTXNDATE", objCust.lastTxnDate);
                cmd.Parameters.AddWithValue("@REM_SUSSTATUS", objCust.susStatus);
                cmd.Parameters.AddWithValue("@REM_REMARK", objCust.remark);
                cmd.Parameters.AddWithValue("@REM_MADEBY", objCust.userId);
                cmd.Parameters.AddWithValue("@REM_STATUS", objCust.status);
                cmd.Parameters.AddWithValue("@REM_STATE", objCust.state);
                cmd.Parameters.AddWithValue("@REM_FLAG", objCust.Flag);
                cmd.Parameters.AddWithValue("@Operation", objCust.Operation);
                cmd.Parameters.AddWithValue("@REM_PHOTO", objCust.photoPath);
                cmd.Parameters.AddWithValue("@REM_ID", objCust.idPath);

                SqlParameter opNo = new SqlParameter();
                opNo.ParameterName = "@NewNo";
                opNo.SqlDbType = SqlDbType.Int;
                opNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opNo);

                // The procedure must set @NewRes. If it comes back as DBNull, Parse fails and the
                // method returns -1 even though the insert itself ran.
                SqlParameter opOut = new SqlParameter();
                opOut.ParameterName = "@NewRes";
                opOut.SqlDbType = SqlDbType.Int;
                opOut.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opOut);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPONLINE_PBC143REM_INSERT";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                output = Int32.Parse(cmd.Parameters["@NewRes"].Value.ToString());
            }
            catch (Exception ex)
            {
                objComCls.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "InsertCustomer()");
                return -1;
            }
            finally
            {
                cmd.Dispose();
                objComCls.CloseSqlCommand(cmd, conn);
            }
            return output;
        }

        /// <summary>
        /// Passes only the stored path string for the customer's photo, not image data. Returns the
        /// procedure's table or null.
        /// </summary>
        public DataTable UploadProfilePIC(int Ccode, string photoPath, int RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@PHOTOPATH", photoPath);
                cmd.Parameters.AddWithValue("@REM_ID", RemCode);
                return objComCls.SpDtTbl("SPONLINE_UPLOADPROFILE_PIC", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches one customer's record by code; returns null on exception.
        /// </summary>
        public DataTable GetCustomerDet(int Ccode, int RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@REM_CODE", RemCode);
                return objComCls.SpDtTbl("SPONLINE_PBC143REM_FetchRecords", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// All nine search values are sent on every call. How empty values narrow or widen the
        /// search is decided inside SPONLINE_PBC143REM_SEARCH. Returns null on exception.
        /// </summary>
        public DataTable SearchCustomer(int CCODE, int RemCode, string FirstName, string MiddleName, string LastName, string PhoneNo, string MobileNo, string IdRefType, string IdNo, string CardNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REM_CODE", RemCode);
                cmd.Parameters.AddWithValue("@REM_FNAME", FirstName);
                cmd.Parameters.AddWithValue("@REM_MNAME", MiddleName);
                cmd.Parameters.AddWithValue("@REM_LNAME", LastName);
                cmd.Parameters.AddWithValue("@REM_PHONE", PhoneNo);
                cmd.Parameters.AddWithValue("@REM_MOB", MobileNo);
                cmd.Parameters.AddWithValue("@REM_IDTYPE", IdRefType);
                cmd.Parameters.AddWithValue("@REM_IDNO", IdNo);
                cmd.Parameters.AddWithValue("@REM_CARDNO", CardNo);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SPONLINE_PBC143REM_SEARCH", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the integer exeReader produces for this ID type and number check, or -1 when an
        /// exception is raised. Callers must keep -1 apart from the procedure's own answers.
        /// </summary>
        public int CheckCustDup(int ccode, int IdType, string IdNo, string Operation, int RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IDTYPE", IdType);
                cmd.Parameters.AddWithValue("@IDNUMBER", IdNo);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@REMCODE", RemCode);
                return objComCls.exeReader("SPONLINE_CHKCUSTDUP", cmd);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendData)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", resendData.CompanyCode);
                cmd.Parameters.AddWithValue("@TXNID", resendData.txnRefNo);
                cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPONLINE_RESENDOTP_TXN", cmd);

            }
            catch (Exception) { return null; }
        }

        public DataTable FillState(int ccode, int bank)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@BBM_CODE", bank);
                cmd.Parameters.AddWithValue("@ST_CCODE", ccode);
                return objComCls.SpDtTbl("SPONLINE_FILLSTATE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Districts for a state, company and bank. The state is passed as a string, and exceptions
        /// propagate.
        /// </summary>
        public DataTable FillDistrict(int ccode, string state, int bankid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@DST_ST", state);
                cmd.Parameters.AddWithValue("@DST_CCODE", ccode);
                cmd.Parameters.AddWithValue("@BankID", bankid);
                return objComCls.SpDtTbl("SPONLINE_FILLDISTRICT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillBranch(int ccode, string state, int bankid, string district)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@DST_ST", state);
                cmd.Parameters.AddWithValue("@DST_CCODE", ccode);
                cmd.Parameters.AddWithValue("@BankID", bankid);
                cmd.Parameters.AddWithValue("@District", district);
                return objComCls.SpDtTbl("SPONLINE_FILLBRANCH", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// All transactions for one customer; returns null on exception.
        /// </summary>
        public DataTable GetTransactions(int cCode, int custId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_CCODE", cCode);
                cmd.Parameters.AddWithValue("@RM_REMID", custId);
                return objComCls.SpDtTbl("SPONLINE_TT_GETTXNFORREMID", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Details of one transaction, taking an Int64 reference; returns null on exception.
        /// </summary>
        public DataTable GetTransactionDetailsOT(int cCode, int RemCode, Int64 transRefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_CCODE", cCode);
                cmd.Parameters.AddWithValue("@RM_REMID", RemCode);
                cmd.Parameters.AddWithValue("@RM_TXNREFNO", transRefNo);
                return objComCls.SpDtTbl("SPONLINE_TT_GETTXNDETAILSOT", cmd);
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Takes the reference as a string and has no try block, so any exception from building or
        /// running the command reaches the caller directly.
        /// </summary>
        public DataSet GetTransactionDetails(int cCode, int RemCode, string transRefNo)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@RM_CCODE", cCode);
            cmd.Parameters.AddWithValue("@RM_REMID", RemCode);
            cmd.Parameters.AddWithValue("@RM_TXNREFNO", transRefNo);
            return objComCls.SpDsTbl("SPONLINE_TT_GETTXNDETAILS", cmd);
        }

        public string GetTransactionValidity(int cCode, int RemCode, decimal amount)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            int Output = 0;
            string OutMsg = string.Empty;
            try
            {
                conn = objComCls.NewConnection();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@REMCODE", RemCode);
                cmd.Parameters.AddWithValue("@AMOUNT", amount);

                SqlParameter Flag = new SqlParameter("@OUTPUT", SqlDbType.Int);
                Flag.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Flag);

                // A variable-length output parameter needs a size for SqlClient to accept it. Here
                // 250 characters is the most of the message that can come back.
                SqlParameter opOut = new SqlParameter("@OUTMSG", SqlDbType.NVarChar, 250);
                opOut.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opOut);

                cmd.CommandText = "SPONLINE_CHECKTRANSACTIONLINIT";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                // Convert.ToInt16 narrows the int output. A value outside -32768 to 32767 throws
                // OverflowException, and a DBNull (empty text) throws FormatException; both end in
                // a null return.
                Output = Convert.ToInt16(cmd.Parameters["@OUTPUT"].Value.ToString());
                OutMsg = cmd.Parameters["@OUTMSG"].Value.ToString();

            }
            catch (Exception ex)
            {
                objComCls.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "GetTransactionValidity()");
                return null;
            }
            finally
            { cmd.Dispose(); objComCls.CloseSqlCommand(cmd, conn); }

            // Reached only on success. A DBNull message gives empty text, so 1 with no message
            // returns "1,".
            return Output.ToString() + "," + OutMsg;
        }

        public int GetTransactionValidityAmt(int cCode, Int64 REFNO, decimal amount)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            int Output = 0;
            try
            {
                conn = objComCls.NewConnection();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@RM_TRANSFREFNO", REFNO);
                cmd.Parameters.AddWithValue("@AMOUNT", amount);
                SqlParameter Flag = new SqlParameter("@OUTFLG", SqlDbType.Int);
                Flag.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Flag);
                cmd.CommandText = "SPONLINE_PBC147RMCHKTXNAMT";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                // The same Int16 narrowing as GetTransactionValidity applies. An out-of-range or
                // DBNull flag throws, and the method returns -1.
                Output = Convert.ToInt16(cmd.Parameters["@OUTFLG"].Value.ToString());
            }
            catch (Exception ex)
            {
                objComCls.TraceError("ErrorLog", ex.Message + " " + ex.InnerException + " " + "GetTransactionValidityAmt()");
                Output = -1;
            }
            finally
            { cmd.Dispose(); objComCls.CloseSqlCommand(cmd, conn); }

            return Output;
        }

        /// <summary>
        /// Currencies offered for a country code; returns null on exception.
        /// </summary>
        public DataTable FillCurrByCouDLL(int cCode, string cou)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@COU", cou);
                return objComCls.SpDtTbl("SPONLINE_BENE_BINDDLL_CURR_COU", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Account type list from SP_FILLACCTYPE, the one procedure here without the SPONLINE_
        /// prefix. Returns null on exception.
        /// </summary>
        public DataTable FillAccounttype(int cCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                return objComCls.SpDtTbl("SP_FILLACCTYPE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delivery types for a country and currency, returned as a DataSet; null on exception.
        /// </summary>
        public DataSet FillDeliveryType(int cCode, string cou, string cur)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@COU", cou);
                cmd.Parameters.AddWithValue("@CUR", cur);
                return objComCls.SpDsTbl("SPONLINE_BENE_BINDDLL_DEVTYPE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Branch search by bank name, branch name, SWIFT code and routing type and code within a
        /// country, currency and delivery type. All nine filters are bound on every call, and the
        /// result is null on exception.
        /// </summary>
        public DataTable FillBeneBankSearch(string cou, string cur, int devtype, int cCode, string beneBank, string beneBranch, string swiftCode, string routeType, string routeCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@COU", cou);
                cmd.Parameters.AddWithValue("@CUR", cur);
                cmd.Parameters.AddWithValue("@DEVTYPE", devtype);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@SWIFTCODE", swiftCode);
                cmd.Parameters.AddWithValue("@RTYPE", routeType);
                cmd.Parameters.AddWithValue("@RCODE", routeCode);
                cmd.Parameters.AddWithValue("@BRNAME", beneBranch);
                cmd.Parameters.AddWithValue("@BNKNAME", beneBank);
                return objComCls.SpDtTbl("SPONLINE_FILLBENBRANCHBYBNK", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Banks for a country and company. Exceptions propagate, as in FillPOT.
        /// </summary>
        public DataTable FillBankByCou(int ccode, string cou)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@COU", cou);
                return objComCls.SpDtTbl("SPONLINE_FILLBANKBYCOU", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A variant of FillBeneBankSearch that filters by bank code, state and district instead of
        /// bank name and routing fields. Returns null on exception.
        /// </summary>
        public DataTable FillBeneBankSearchByCou(string cou, string cur, int devtype, int cCode, string bank, string beneBranch, string swiftCode, string states, string district)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@COU", cou);
                cmd.Parameters.AddWithValue("@CUR", cur);
                cmd.Parameters.AddWithValue("@DEVTYPE", devtype);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@SWIFTCODE", swiftCode);
                cmd.Parameters.AddWithValue("@BNKCODE", bank);
                cmd.Parameters.AddWithValue("@BRNAME", beneBranch);
                cmd.Parameters.AddWithValue("@State", states);
                cmd.Parameters.AddWithValue("@District", district);
                return objComCls.SpDtTbl("SPONLINE_FILLBENBRANCHBYCOU", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable FetchBeneficiaryGrid(int cCode, int custId, int status = 0)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@CustID", custId);
                cmd.Parameters.AddWithValue("@FIL", status);
                return objComCls.SpDtTbl("SPONLINE_BENE_BINDGRID", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks an OTP keyed by customer and beneficiary id, alongside the registration and
        /// transaction checks above. Returns null on exception.
        /// </summary>
        public DataTable beneVerifyOTP(int REMID, int beneID, int CCode, int OTP)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMID", REMID);
                cmd.Parameters.AddWithValue("@BENEID", beneID);
                cmd.Parameters.AddWithValue("@CCODE", CCode);
                cmd.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPONLINE_VERIFYOTP_BENE", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Sends the ID number, mobile and company, together with the OTPTimeLimited setting, in
        /// the same way as fetchResendOTPTXN. A missing or non-numeric setting, or a database
        /// error, returns null.
        /// </summary>
        public DataTable ForgetPassword(int cCode, string idnumber, string mobile)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REM_IDNO", idnumber);
                cmd.Parameters.AddWithValue("@MOBILE", mobile);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(System.Web.Configuration.WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPONLINE_FORGETPWD", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Beneficiary list for a customer as a DataSet; null on exception.
        /// </summary>
        public DataSet FetchBeneficiaryDLL(int cCode, int custId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@CustID", custId);
                return objComCls.SpDsTbl("SPONLINE_BENE_BINDDLL", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same inputs as FetchBeneficiaryDLL but returns a single table from
        /// SPONLINE_BENE_GETDETAILS.
        /// </summary>
        public DataTable FetchBeneficiaryDetailById(int cCode, int custId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@CustID", custId);
                return objComCls.SpDtTbl("SPONLINE_BENE_GETDETAILS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same inputs again, read from the _DLL variant of the details procedure.
        /// </summary>
        public DataTable FetchBeneById_DLL(int cCode, int custId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@CustID", custId);
                return objComCls.SpDtTbl("SPONLINE_BENE_GETDETAILS_DLL", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// School list for a company; returns null on exception.
        /// </summary>
        public DataTable FetchSchoolList_DLL(int cCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                return objComCls.SpDtTbl("SPONLINE_SCHOOLLIST", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Applicable fee data for a school, with the school code as Int64, returned as a DataSet.
        /// Returns null on exception.
        /// </summary>
        public DataSet FetchApplSchFee(int cCode, Int64 schCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCode", cCode);
                cmd.Parameters.AddWithValue("@SchoolCde", schCode);
                return objComCls.SpDsTbl("SPONLINE_GETAPPL_FEE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Student grid for a school reference, with the reference as Int64; returns null on
        /// exception.
        /// </summary>
        public DataTable SchoolFeeGrid(int Ccode, Int64 SclRefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCHOOLREF", SclRefNo);
                return objComCls.SpDtTbl("SPONLINE_FetchPBC961STUDGRID", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the student fields to SPONLINE_INSERTSTUD and returns its DataSet, or null on
        /// exception. action and SlNo are optional. A null action or an SlNo of 0 leaves that
        /// parameter out of the command entirely, so an SlNo of 0 can never be sent explicitly.
        /// </summary>
        public DataSet StudentInsert(int Ccode, Int64 SCLCODE, string RegNo, Int64 RemId, string Name,
                                        string Standard, string Division, decimal Fee, int SchoolID, string action = null, int SlNo = 0)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@RegNo", RegNo);
                cmd.Parameters.AddWithValue("@RemId", RemId);
                cmd.Parameters.AddWithValue("@Name", Name);
                cmd.Parameters.AddWithValue("@Standard", Standard);
                cmd.Parameters.AddWithValue("@Division", Division);
                cmd.Parameters.AddWithValue("@Fee", Fee);
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                cmd.Parameters.AddWithValue("@SchoolId", SchoolID);
                if (action != null)
                {
                    cmd.Parameters.AddWithValue("@action", action);
                }
                if (SlNo != 0)
                {
                    cmd.Parameters.AddWithValue("@SlNo", SlNo);
                }

                return objComCls.SpDsTbl("SPONLINE_INSERTSTUD", cmd);


            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindStudent(int Ccode, Int64 RemId, int SchoolID = 0)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@RemId", RemId);
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                if (SchoolID != 0)
                {
                    cmd.Parameters.AddWithValue("@SchoolID", SchoolID);
                }
                return objComCls.SpDtTbl("SPONLINE_BINDSTUD", cmd);
            }
            catch (Exception)
            {
                return null;
            }

        }

        public Int64 Insert_SCLFEETRANSACTION(int Ccode, int RefNo, string srName,
            string year, string Entity, int startNo, int PageRefNo, DateTime Date, int Status, int SchoolCode,
         int State, Int64 ParentID, int CustID, int ApplfeeStrct, int ApplyfeeType, int AnnualfeeCheck, int fromMonth,
         int ToMonth, decimal TotalAmount, decimal AddCharge, string Remarks, int UserID, string Operation,
         DataTable DtItems, string Nationality, int IDtype, string IdNo, string MobileNo
         )
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection();
            Int64 output = 0;
            try
            {
                conn = objComCls.NewConnection();
                // The conversion happens inside the try, so an error turning DtItems into XML also
                // returns -1 and still reaches the finally block.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);

                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                cmd.Parameters.AddWithValue("@No", startNo);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);

                cmd.Parameters.AddWithValue("@RefNo", PageRefNo);
                cmd.Parameters.AddWithValue("@Date", Date);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.Parameters.AddWithValue("@SchoolCode", SchoolCode);
                cmd.Parameters.AddWithValue("@State", State);
                cmd.Parameters.AddWithValue("@ParentId", ParentID);
                cmd.Parameters.AddWithValue("@CustId", CustID);
                cmd.Parameters.AddWithValue("@ApcbleFeeStructure", ApplfeeStrct);
                cmd.Parameters.AddWithValue("@IncAnnulaFeeType", ApplyfeeType);
                cmd.Parameters.AddWithValue("@IncAnnulaFee", AnnualfeeCheck);
                cmd.Parameters.AddWithValue("@FRMMounth", fromMonth);
                cmd.Parameters.AddWithValue("@TOMounth", ToMonth);
                cmd.Parameters.AddWithValue("@TotalFEEpaid", TotalAmount);
                cmd.Parameters.AddWithValue("@AddCharge", AddCharge);
                cmd.Parameters.AddWithValue("@Remarks", Remarks);
                cmd.Parameters.AddWithValue("@UserID", UserID);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@xmlString", xmlString);
                cmd.Parameters.AddWithValue("@Nationality", Nationality);
                cmd.Parameters.AddWithValue("@IDType", IDtype);
                cmd.Parameters.AddWithValue("@IdNo", IdNo);
                cmd.Parameters.AddWithValue("@MobileNo", MobileNo);

                SqlParameter opNo = new SqlParameter();
                opNo.ParameterName = "@Newno";
                // BigInt matches the Int64 return type; an Int output would cap values at the int
                // range.
                opNo.SqlDbType = SqlDbType.BigInt;
                opNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(opNo);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPONLINE_PBC961STUD_INSERT";
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                // A DBNull output becomes empty text, Convert.ToInt64 throws FormatException, and
                // the method returns -1.
                output = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                cmd.Dispose();
                objComCls.CloseSqlCommand(cmd, conn);
            }
            return output;
        }

        public DataTable AuthenticateUser(int CCode, string userName, string Password, string idnumber)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCode);
                cmd.Parameters.AddWithValue("@REM_EMAIL", userName);
                cmd.Parameters.AddWithValue("@REM_PASSWORD", Password);
                cmd.Parameters.AddWithValue("@REM_IDNO", idnumber);
                return objComCls.SpDtTbl("SPONLINE_REM_VALIDATECUSTOMER", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable ResetPwd(int CCode, string custId, string Password, string newPassword)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CustID", custId);
                cmd.Parameters.AddWithValue("@PWD", newPassword);
                cmd.Parameters.AddWithValue("@OLDPWD", Password);
                cmd.Parameters.AddWithValue("@CCODE", CCode);
                return objComCls.SpDtTbl("SPONLINE_RESETPWD", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable InsertBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@BEN_REM", objAddBene.CustomerID);
                cmd.Parameters.AddWithValue("@BEN_SLNO", objAddBene.BeneID);
                cmd.Parameters.AddWithValue("@BEN_DCOU", objAddBene.destinationCountry);
                cmd.Parameters.AddWithValue("@BEN_TTPROD", objAddBene.product);
                cmd.Parameters.AddWithValue("@BEN_TTCURR", objAddBene.BeneCurrency);
                cmd.Parameters.AddWithValue("@BEN_DELTYPE", objAddBene.BeneDeliveryType);
                cmd.Parameters.AddWithValue("@BEN_PREFIX", objAddBene.BeneTitle);
                cmd.Parameters.AddWithValue("@BEN_FNAME", objAddBene.BeneFirstName);
                cmd.Parameters.AddWithValue("@BEN_MNAME", objAddBene.BeneMiddleName);
                cmd.Parameters.AddWithValue("@BEN_LNAME", objAddBene.BeneLastName);
                cmd.Parameters.AddWithValue("@BEN_FANAME", objAddBene.BeneFamilyName);
                cmd.Parameters.AddWithValue("@BEN_ALTBENE", null);
                cmd.Parameters.AddWithValue("@BEN_DOB", null);
                cmd.Parameters.AddWithValue("@BEN_MOB", objAddBene.BeneMobileNo);
                cmd.Parameters.AddWithValue("@BEN_PHONE", null);
                cmd.Parameters.AddWithValue("@BEN_EMAIL", objAddBene.BeneEmail);
                cmd.Parameters.AddWithValue("@BEN_POTRF", objAddBene.BenePOT);
                cmd.Parameters.AddWithValue("@BEN_IDTYP", Convert.ToInt16(objAddBene.BeneIDType));
                cmd.Parameters.AddWithValue("@BEN_IDREF", objAddBene.BeneIDNo);
                cmd.Parameters.AddWithValue("@BEN_IDPLISS", null);
                cmd.Parameters.AddWithValue("@BEN_IDIDT", null);
                cmd.Parameters.AddWithValue("@BEN_IDEDT", null);
                cmd.Parameters.AddWithValue("@BEN_PRADD", objAddBene.BeneAddress);
                cmd.Parameters.AddWithValue("@BEN_CITY", objAddBene.BeneCity);
                cmd.Parameters.AddWithValue("@BEN_STREET", objAddBene.BeneStreet);
                cmd.Parameters.AddWithValue("@BEN_ZIPCODE", objAddBene.BenePostBox);
                cmd.Parameters.AddWithValue("@BEN_NAT", null);
                cmd.Parameters.AddWithValue("@BEN_DDACCNO", objAddBene.BeneAcIBANNo);
                cmd.Parameters.AddWithValue("@BEN_ACCNAME", objAddBene.BeneAccountName);
                cmd.Parameters.AddWithValue("@BEN_ACCTYPE", objAddBene.BeneAccountType);
                cmd.Parameters.AddWithValue("@BEN_DDBBANKC", Convert.ToInt64(objAddBene.BeneBeneficiaryBank));
                cmd.Parameters.AddWithValue("@BEN_DDBBRC", objAddBene.BeneBeneficiaryBranch);
                cmd.Parameters.AddWithValue("@BEN_SWIFT", objAddBene.BeneSwiftcode);
                cmd.Parameters.AddWithValue("@BEN_ROUTTYPE", objAddBene.BeneRoutingType);
                cmd.Parameters.AddWithValue("@BEN_ROUTCODE", objAddBene.BeneRoutingCode);
                cmd.Parameters.AddWithValue("@BEN_DDBBAD1", null);
                cmd.Parameters.AddWithValue("@BEN_DDBBAD2", null);
                cmd.Parameters.AddWithValue("@BEN_INTBANK1", null);
                cmd.Parameters.AddWithValue("@BEN_INTBANK2", null);
                cmd.Parameters.AddWithValue("@BEN_LTRDATE", null);
                cmd.Parameters.AddWithValue("@BEN_LTRREF", null);
                cmd.Parameters.AddWithValue("@BEN_RMRK", null);
                cmd.Parameters.AddWithValue("@BEN_MADEBY", 101);
                cmd.Parameters.AddWithValue("@BEN_CSTAT", null);
                cmd.Parameters.AddWithValue("@BEN_ADDSTATE", objAddBene.ben_State);
                cmd.Parameters.AddWithValue("@BEN_STATUS", null);
                cmd.Parameters.AddWithValue("@BEN_FLAG", null);
                cmd.Parameters.AddWithValue("@CCODE", objAddBene.CompanyCode);
                cmd.Parameters.AddWithValue("@BEN_CORRBNK", null);
                cmd.Parameters.AddWithValue("@NICKNAME", objAddBene.BeneNickName);
                cmd.Parameters.AddWithValue("@Operation", objAddBene.Operation);
                return objComCls.SpDtTbl("SPONLINE_BENEINS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches the control settings for a combination of country, currency, delivery type,
        /// product (Int64), correspondent bank and category. Returns null on exception.
        /// </summary>
        public DataTable GetBeneficiaryControls(int cCode, string dCou, string curr, int delvType, Int64 prod, int corrBank, int category)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@DCOU", dCou);
                cmd.Parameters.AddWithValue("@CURR", curr);
                cmd.Parameters.AddWithValue("@DELVTYPE", delvType);
                cmd.Parameters.AddWithValue("@CORRBANK", corrBank);
                cmd.Parameters.AddWithValue("@PRODID", prod);
                cmd.Parameters.AddWithValue("@CATEGORY", category);
                return objComCls.SpDtTbl("SPONLINE_PBC144BENEFetchBeneficiaryControls", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        //SQlConnection kind of stuff

        public void openConnection()
        {
            // Opens sqlConn only when its state is not Open, so calling this on an already open
            // connection does nothing. Nothing here closes it again.
            if (sqlConn.State != ConnectionState.Open)
            {
                sqlConn.Open();
            }
        }

        /// <summary>
        /// Returns a newly created and opened connection built from _sqlConnectionString. The
        /// caller owns it and must release it, for example with closeConnection.
        /// </summary>
        public SqlConnection openConnection(SqlConnection connectionNew)
        {
            connectionNew = new SqlConnection(_sqlConnectionString);
            if (connectionNew.State != ConnectionState.Open)
            {
                connectionNew.Open();
            }
            return connectionNew;
        }

        public string _sqlConnectionString
        {
            get
            {
                // Read from configuration on every access. A missing "con_string" entry makes the
                // indexer return null and ToString throw NullReferenceException.
                return ConfigurationManager.ConnectionStrings["con_string"].ToString();

            }
        }

        /// <summary>
        /// Closes, clears the pool and disposes only when the connection is not already Closed, and
        /// then returns null. A null or closed connection is returned unchanged. Callers should
        /// assign the result back, since setting the parameter to null does not change their own
        /// variable.
        /// </summary>
        public SqlConnection closeConnection(SqlConnection connectionNew)
        {
            if (connectionNew != null)
            {
                if (connectionNew.State != ConnectionState.Closed)
                {
                    connectionNew.Close();
                    // ClearPool discards the pooled physical connections for this connection
                    // string, so the next open with that string builds a new one.
                    SqlConnection.ClearPool(connectionNew);
                    connectionNew.Dispose();
                    connectionNew = null;
                }
            }
            return connectionNew;
        }

        /// <summary>
        /// Runs the parameterless getpassword procedure and returns its table, or null on
        /// exception.
        /// </summary>
        public DataTable returnPwd()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                return objComCls.SpDtTbl("getpassword", cmd); 
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
