/*
 * Wraps stored-procedure lookups for a back-office web layer. Each method builds a fresh
 * SqlCommand, adds its arguments as named parameters and passes the command with a procedure name
 * to the shared commonclass instance. That instance returns a DataTable from SpDtTbl, a DataSet
 * from SpDsTbl or an int from exeScalarint. GetPrivilege is the exception: it wires its own
 * connection and reads an output parameter, and GetMailStatus forwards to SendMail. The only
 * shared state is objComCls, and no command is reused, so the methods can be called in any order.
 * Failure handling varies by method: some return null and others rethrow, so callers must handle
 * both.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace IXBENEX.Commonclasses
{
    /// <summary>
    /// Instance class whose methods hold no state between calls beyond the helper field; each one
    /// is a thin binding from C# arguments to one stored procedure.
    /// </summary>
    public class CommonUtilClass
    {
        /// <summary>
        /// Every method routes its database or mail work through this one helper, created with the
        /// instance, so all of them share whatever connection settings it carries.
        /// </summary>
        commonclass objComCls = new commonclass();

        #region BACKOFF DROP DOWN FILL
  
        public DataTable getChequeNo(int Ccode, string BankCDE)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                // The StoredProcedure type is set on the command before it goes to SpDtTbl. Only
                // some methods in this file do this; the rethrowing lookups further down leave
                // CommandType at its default.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CHKBANK", BankCDE);
                return objComCls.SpDtTbl("sp_PBC169_PopulateCheque", cmd);
            }
            catch (Exception ex)
            {
                // The exception object is discarded, so the caller learns only that the result is
                // null, not why.
                return null;
            }
        }
        /// <summary>
        /// Goes through SpDsTbl rather than SpDtTbl, so the caller receives a DataSet that can hold
        /// several result tables for one company and user. On any error it returns null.
        /// </summary>
        public DataSet GETFAILEDLOGIN(int Ccode, int UserId)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", UserId);
                return objComCls.SpDsTbl("SPBACKOFF_GETFAILEDLOGIN", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable PDTFILLACCOUNT(int Ccode, string Currency)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@Currency", Currency);
                return objComCls.SpDtTbl("SPBACKOFF_PDTFILLACCOUNT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GETCASHIER(int Ccode, int Cashstatus)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CashStatus", Cashstatus);
                return objComCls.SpDtTbl("SP_GETCASHIER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Three filters go to SP_GETSOURCE: company, a type string and an int status. Null comes
        /// back on any failure.
        /// </summary>
        public DataTable GetSource(int Ccode, string type, int status)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@TYPE", type);
                cmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_GETSOURCE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FILLPRODUCTBYBANK(int ccode, int BmCde)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@BmCde", BmCde);
                return objComCls.SpDtTbl("SPBACKOFF_FILLPRODUCTBYBANK", cmd);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller, so a failure here surfaces as an
                // exception instead of a null table.
                throw ex;
            }
        }
        /// <summary>
        /// Takes only the company code. Unlike GetSource, it applies no type or status filter, and
        /// it returns null on error.
        /// </summary>
        public DataTable GetSRC(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLSOURCE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetRefNo(int Ccode, int brCode, Int64 sourceNo)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@brCode", brCode);
                cmd.Parameters.AddWithValue("@source", sourceNo);
                return objComCls.SpDtTbl("SP_GETSOURCEREFNO", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
       
        public DataTable FillCompanyDetails(Int64 ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CmpCode", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC103CPGETCMPNAME", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Company-scoped country list. Errors are rethrown, not turned into null.
        /// </summary>
        public DataTable FillCountry(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillCountryProd(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRYPROD", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Another country list keyed only by company, served by SP_FILLDESTCOUNTRYPROD. Callers
        /// choose among these three by which procedure's rows they need.
        /// </summary>
        public DataTable FillCountryProduct(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLDESTCOUNTRYPROD", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillCurrencyBasedCountry(int ccode, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SP_FILLCNTRYBASDCURRENCY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Company-scoped call to SPBACKOFF_FILLPRODUCTCURRENCY. Failures are rethrown.
        /// </summary>
        public DataTable FillProductCountry(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLPRODUCTCURRENCY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable MARKETRATEPROCESS(int CCODE, int PDTCODE, decimal MARKETRATE, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@PDT_CODE", PDTCODE);
                cmd.Parameters.AddWithValue("@PDT_MARKETRATE", MARKETRATE);
                cmd.Parameters.AddWithValue("@OPERATION", OPERATION);
                return objComCls.SpDtTbl("SPBACKOFF_PDTMARKETRATE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillCity(int ccode, string country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CT_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CT_COU", country);
                return objComCls.SpDtTbl("SP_FILLCITYBYCOUNTRY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillCurrency(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CM_CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCURRENCY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillCurrencyAccount(int ccode, string Account)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CM_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CM_ACCOUNT", Account);
                return objComCls.SpDtTbl("SP_FILLCURRENCYACCOUNT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillRegion(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@RM_CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLREGION", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillArea(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@SAM_CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLAREA", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillEnType(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@ETY_CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLENTYPE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillState(int ccode, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@ST_COU", Country);
                cmd.Parameters.AddWithValue("@ST_CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC126_POPULATESTATE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Districts for a state string, scoped by company. Errors are rethrown.
        /// </summary>
        public DataTable FillDISTRICT(int ccode, string State)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@DST_ST", State);
                cmd.Parameters.AddWithValue("@DST_CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLDISTRICT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Employee search by number and name. Both are always sent, so callers filtering on only
        /// one must still pass some value for the other.
        /// </summary>
        public DataTable FillEMPLOYEE(int ccode, int EmpNo, string EmpName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@EMPNO", EmpNo);
                cmd.Parameters.AddWithValue("@EMPNAME", EmpName);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_SEARCHEMPLOYEE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same three arguments as FillEMPLOYEE but calls SP_SEARCHEMPLOYEE_UM. Callers
        /// switch between the two by procedure, not by parameters.
        /// </summary>
        public DataTable FillEMPLOYEEUM(int ccode, int EmpNo, string EmpName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@EMPNO", EmpNo);
                cmd.Parameters.AddWithValue("@EMPNAME", EmpName);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_SEARCHEMPLOYEE_UM", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Despite the Fill prefix, this returns an int from exeScalarint instead of a table. The
        /// value is whatever that helper derives from SPBACKOFF_CHECKCACC for the given account
        /// number.
        /// </summary>
        public int FillCACC(int ccode, int CaccNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CACCNO", CaccNo);
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.exeScalarint("SPBACKOFF_CHECKCACC", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// User list for the company through SPBACKOFF_FILLUSER.
        /// </summary>
        public DataTable FillUSER(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLUSER", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Entity list for the company. FILLENTITYONLINE near the end calls a different procedure
        /// with a differently named parameter.
        /// </summary>
        public DataTable FillENTIY(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLENTITY", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Company-scoped bank list. Errors are rethrown.
        /// </summary>
        public DataTable FillBank(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Account list through SP_FILLACCOUNT. FillMAINACCOUNT and FillSUBACCOUNT are the narrower
        /// lookups.
        /// </summary>
        public DataTable FillACCOUNT(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLACCOUNT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillSUBACCOUNT(int ccode, string Acc)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text such as "A1". That exception reaches the catch and is rethrown
                // before any database call is made.
                cmd.Parameters.AddWithValue("@SUBGL_TYPE", System.Convert.ToInt32(Acc));
                return objComCls.SpDtTbl("SUBGL", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Main-account list keyed by company.
        /// </summary>
        public DataTable FillMAINACCOUNT(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLMAINACCOUNT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// User-group list. Its ids are the kind of value FillMenu takes as userGroup.
        /// </summary>
        public DataTable FillUSERGROUP(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLUSERGROUP", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Branch-group list keyed by company.
        /// </summary>
        public DataTable FillBRANCHGROUP(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLBRANCHGROUP", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Flat list of menu items for the company. FillMenu and RetreiveMenu return menus filtered
        /// by group or user.
        /// </summary>
        public DataTable FillMenuItem(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLMENU", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a DataSet, so the procedure's several result sets, if any, come back together.
        /// </summary>
        public DataSet FillMenu(int ccode, int userGroup)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // Add(string, object) sets each int as the parameter's value, just as AddWithValue
                // does in the other methods.
                cmd.Parameters.Add("CCODE", ccode);
                cmd.Parameters.Add("@USERGROUP", userGroup);
                return objComCls.SpDsTbl("SPBACKOFF_PBC150FetchMenu", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Delivery-type list keyed only by company. FillDeliveryType narrows by country and
        /// currency.
        /// </summary>
        public DataTable FillDelType(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLDELTYPE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Country and currency strings both filter SP_FILLDLVRYTYPE. Either may be null, and the
        /// procedure receives it as such.
        /// </summary>
        public DataTable FillDeliveryType(int ccode, string Country, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                return objComCls.SpDtTbl("SP_FILLDLVRYTYPE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Correspondent-bank list keyed by company.
        /// </summary>
        public DataTable FillCorrespodentBank(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCORBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Route-type list keyed by company.
        /// </summary>
        public DataTable FillRouteType(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLROUTETYP", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Account types for the company. FillAccountType further down adds a country filter and
        /// calls a different procedure.
        /// </summary>
        public DataTable FillAccType(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_GETACCTYPE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable FillCountryBYReg(int ccode, string Region)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@COU_RG", Region);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRYBYREG", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillDistrictBYCity(int ccode, string District)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CT_DST", District);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCITYBYDISTRICT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Beneficiary-bank list keyed by company. Errors are rethrown.
        /// </summary>
        public DataTable FillBenBank(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_GETBENBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable FillCurrencyByBank(int ccode, string Currency)
        {

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                return objComCls.SpDtTbl("SPBACKOFF_GETCURRENCYBYBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Company-scoped call to SPBACKOFF_FILLSOI.
        /// </summary>
        public DataTable FillSOI(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLSOI", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets CommandType explicitly and returns null on failure, like the methods near the top
        /// of the file.
        /// </summary>
        public DataTable GetAllIdType(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);

                return objComCls.SpDtTbl("SPBACKOFF_FILLALLIDTYPE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Company-scoped call to SPBACKOFF_FILLPOT. Errors are rethrown.
        /// </summary>
        public DataTable FillPOT(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLPOT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        /// <summary>
        /// Asks SPBACKOFF_GETPRIVILEGE whether a user holds a right on a screen for an entity, and
        /// returns the number the procedure writes to its output parameter. This method does not go
        /// through SpDtTbl. It builds the whole command itself, runs it with ExecuteNonQuery and
        /// always gives the command and connection to CloseSqlCommand afterwards.
        /// </summary>
        public int GetPrivilege(int USERID, int SCRNO, int OPTION, int CCODE, int ENTITY)
        {
            // The command is declared outside the try so the finally block can reach it and its
            // connection.
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@intUserID", USERID);
                cmd.Parameters.AddWithValue("@ScrNo", SCRNO);
                cmd.Parameters.AddWithValue("@Entity", ENTITY);
                // OPTION is sent as @RightNo, the right being checked on screen SCRNO.
                cmd.Parameters.AddWithValue("@RightNo", OPTION);

                // Output-only int parameter. The procedure writes its answer here, and the code
                // reads it back after execution.
                SqlParameter LastNameCount = new SqlParameter("@LastNameCount", SqlDbType.Int, 16);
                LastNameCount.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(LastNameCount);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPBACKOFF_GETPRIVILEGE";
                // NewConnection supplies the connection. ExecuteNonQuery needs it to be open, and
                // the same connection is released in the finally block.
                cmd.Connection = objComCls.NewConnection();
                cmd.ExecuteNonQuery();
                // DBNull.ToString() gives "", so an output the procedure never set yields 0. A
                // value of 3 arrives as "3" and is parsed to 3. short.Parse throws
                // OverflowException for anything outside -32768 to 32767, and the catch rethrows
                // it.
                if (cmd.Parameters["@LastNameCount"].Value.ToString() != "")
                {
                    return short.Parse(cmd.Parameters["@LastNameCount"].Value.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the connection, the procedure or the parse, is
                // rethrown to the caller after the finally block runs.
                throw ex;
            }
            finally
            {
                // Runs after both returns and after a failure, so the command and its connection
                // are handed back on every path.
                objComCls.CloseSqlCommand(cmd, cmd.Connection);
            }
        }

        public DataTable GetCurrencyByBank(int ccode, int Bankcode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@BANKCODE", Bankcode);
                return objComCls.SpDtTbl("SPBACKOFF_CURRENCYBYBANK", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable GetSettelmentCurrency(int ccode, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SP_GETSETTCURRENCY", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Settlement agents for a currency. Callers can chain it after GetSettelmentCurrency by
        /// passing the currency chosen there.
        /// </summary>
        public DataTable GetSettelmentAgent(int ccode, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                return objComCls.SpDtTbl("SP_GETSETTAGENT", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Rate rows for one currency from SP_PBC103CP_GetRate. Failures are rethrown.
        /// </summary>
        public DataTable GetCurrencyRate(int ccode, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                return objComCls.SpDtTbl("SP_PBC103CP_GetRate", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetCurrOperator(int ccode, string BCCurrency, string Currency, string Group, string Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CUR", BCCurrency);
                cmd.Parameters.AddWithValue("@CUR_CODE", Currency);
                cmd.Parameters.AddWithValue("@CUR_GROUP", Group);
                cmd.Parameters.AddWithValue("@CUR_TYPE", Type);
                return objComCls.SpDtTbl("sp_PBC147RM_TTS_GetCurRates", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetRemMailDet(int ccode, int RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@REM_CODE", RemCode);
                return objComCls.SpDtTbl("SP_GETMAILDET", cmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the bool from SendMail into one of two fixed messages for display. Exceptions
        /// thrown while sending are rethrown, not turned into the failure text.
        /// </summary>
        public string GetMailStatus(string toEmail, string Subject, string Body)
        {
            try
            {
                if (objComCls.SendMail(toEmail, Subject, Body) == true)
                {
                    return "Mail Sent Successfully";
                }
                else
                {
                    return "Mail Failure,Please check Account";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Product list for the company. Returns null on failure.
        /// </summary>
        public DataTable GetAllProduct(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLPRODUCT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Client list for the company. Returns null on failure.
        /// </summary>
        public DataTable GetClientDet(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCLIENT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Customer list for the company. Returns null on failure.
        /// </summary>
        public DataTable GetCustomer(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLCUSTOMER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Agent list for the company. Returns null on failure.
        /// </summary>
        public DataTable GetAgentDet(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLAGENT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Message rows for the company from SP_GETMESSAGE. Returns null on failure.
        /// </summary>
        public DataTable GetMessage(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GETMESSAGE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Currencies for a country string. Unlike FillCurrencyBasedCountry above, which calls
        /// another procedure, it returns null instead of throwing.
        /// </summary>
        public DataTable GetCurrencyByCntry(int Ccode, string Country)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCURRENCYBYCNTRY", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Bank-charge accounts keyed by company. Returns null on failure.
        /// </summary>
        public DataTable GetBankChrgAcc(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);

                return objComCls.SpDtTbl("SP_FILLBNKCHGACC", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Company-scoped call to SP_FILLBRANCHDEALAGNT. Errors are rethrown.
        /// </summary>
        public DataTable FillBranchDealAgent(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SP_FILLBRANCHDEALAGNT", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable Fill_CustAgent(int ccode, Int64 CustID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CUSTID", CustID);
                return objComCls.SpDtTbl("Fill_CustAgent", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        public DataTable FillAccountType(int ccode, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@COUNTRYCODE", Country);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC126FETCHACCOUNTYP", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Account-purpose types for the company. Returns null on failure.
        /// </summary>
        public DataTable GETACCTPURPOSETYPE(int Ccode)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);

                return objComCls.SpDtTbl("SP_GETACCTPURPOSE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataSet GetRateValue(int CCODE, string Group, string Type, string Currency, int Bank, int Product, int Branch, int Staff, decimal Amount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@Group", Group);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Currency", Currency);
                cmd.Parameters.AddWithValue("@Bank", Bank);
                cmd.Parameters.AddWithValue("@Branch", Branch);
                cmd.Parameters.AddWithValue("@Product", Product);
                cmd.Parameters.AddWithValue("@Staff", Staff);
                cmd.Parameters.AddWithValue("@Amount", Amount);
                return objComCls.SpDsTbl("SPBACKOFF_GETRATEVALUE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Per-user customer list: both company and user id go to the procedure. Returns null on
        /// failure.
        /// </summary>
        public DataTable GETKOCCUSTOMER(int Ccode, int userID)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", userID);
                return objComCls.SpDtTbl("SPBACKOFF_PBC143REMGETKOCCUSTOMER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same company and user binding as GETKOCCUSTOMER, aimed at SPBACKOFF_COPYIDCUST.
        /// </summary>
        public DataTable GETCUST_COPYID_CONFIRM(int Ccode, int userID)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", userID);
                return objComCls.SpDtTbl("SPBACKOFF_COPYIDCUST", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Dashboard rows for one user. GETFailedTransForDashboard below uses the same inputs with
        /// a separate procedure.
        /// </summary>
        public DataTable GETTransForDashboard(int Ccode, int userID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", userID);
                return objComCls.SpDtTbl("SPBACKOFF_147RMDashboard", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The failed-transaction counterpart of GETTransForDashboard. Returns null on failure.
        /// </summary>
        public DataTable GETFailedTransForDashboard(int Ccode, int userID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", userID);
                return objComCls.SpDtTbl("SPBACKOFF_147RMDashboardFailed", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// User-scoped rows from SPBACKOFF_PBC147RMGETAMLHIT. Returns null on failure.
        /// </summary>
        public DataTable GETAmlHitTrans(int Ccode, int userID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", userID);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMGETAMLHIT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public DataTable GETDASHBOARDWIDGET(int Ccode, int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserID", UserId);
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETDASHBOARDWIDGETS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a DataSet of the procedure's result tables for the company and user, or null on
        /// failure.
        /// </summary>
        public DataSet GETCALLBACKCUST(int Ccode, int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", UserId);
                return objComCls.SpDsTbl("SPBACKOFF_CALLBACKCUST", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Company-scoped call to SPBACKOFF_PBC143CUS281CMPLMSELECT. Returns null on failure.
        /// </summary>
        public DataTable CRMRESPONSE(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC143CUS281CMPLMSELECT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends company, record code and user id to SPBACKOFF_NotifyRepresentative and returns
        /// whatever table it yields. Null means the call failed.
        /// </summary>
        public DataTable NOTIFYREPRESENTATIVE(int Ccode, int UserId, int RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@REMCODE", RemCode);
                cmd.Parameters.AddWithValue("@UserId", UserId);
                return objComCls.SpDtTbl("SPBACKOFF_NotifyRepresentative", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// The only lookup here with no parameters at all, so the rows are not scoped by company or
        /// user.
        /// </summary>
        public DataTable GETMAILDETAILS()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                return objComCls.SpDtTbl("SPONLINE_BULKMAIL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FILLRELATEDSTAFF(int ccode, int REMCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@REM_ID", REMCODE);
                return objComCls.SpDtTbl("PBC143REM_GETRELATEDSTAFF", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up parameter rows by company, an int code and an int type. All three are required
        /// and are passed unchanged.
        /// </summary>
        public DataTable GetParameterValue(int ccode, int code, int TYPE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@TYPE", TYPE);
                return objComCls.SpDtTbl("SP100_GETPARAMETER", cmd);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //===============Comision MasterFill======================
        public DataTable FillCOMMISIONBANKDETAILS(int ccode)
        {
            // Bank rows for the commission screens from PBC123BM_GETBANK. Errors are rethrown.
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("PBC123BM_GETBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet RetreiveMenu(int companyCode, int userID, int branchCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@CCODE", companyCode);
                cmd.Parameters.Add("@USERID", userID);
                cmd.Parameters.Add("@BRNACHID", branchCode);
                return objComCls.SpDsTbl("SPBACKOFF_PBC150_RetreiveMenu", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public DataTable FILLENTITYONLINE(int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@EN_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_GETENTITYONLINE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FILLUSERONLINE(int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@UM_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_GETUSERONLINE", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
