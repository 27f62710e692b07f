/*
 * Forwards every call it receives to one ONLINETORNENO_DAL object and returns that object's result
 * unchanged, adding no checks, conversions or caching of its own. Each public method makes exactly
 * one DAL call, passing its own arguments in the same order. Most methods keep the DAL method's
 * name, but verifyCustOTP calls fetchCustVerifyOTP and ContactUs calls AddContactUs. No method
 * catches anything, so whatever the DAL throws reaches the caller, and null or out-of-range
 * arguments are passed along as given. The regions only group the methods; no method depends on
 * another.
 */
using System.Data;
using IXBENEX.OnlineDAL;
using IXBENEX.OnlineHelper;

namespace IXBENEX.OnlineBLL
{
    /// <summary>
    /// Logic Class: hands each call of ONLINETORNENO_HELPER on to ONLINETORNENO_DAL
    /// </summary>
    public class ONLINETORNENO_LOGIC
    {
        #region "Member Variables"
        /// <summary>
        /// Created once, when an ONLINETORNENO_LOGIC instance is constructed, and then used by
        /// every method of that instance; a new logic object therefore also means a new DAL object.
        /// </summary>
        ONLINETORNENO_DAL dal = new ONLINETORNENO_DAL();
        #endregion

        #region "Customer and access"

        /// <summary>
        /// Returns the DAL's table as is. The caller must read from that table whether the login
        /// succeeded, since this method neither inspects the rows nor throws on an empty result.
        /// </summary>
        public DataTable AuthenticateUser(int CCode, string userName, string Password, string idnumber)
        {
            return dal.AuthenticateUser(CCode, userName, Password, idnumber);
        }

        public DataTable ResetPwd(int CCode, string custId, string Password, string newPassword)
        {
            return dal.ResetPwd(CCode, custId, Password, newPassword);
        }

        public DataTable ForgetPassword(int cCode, string idnumber, string mobile)
        {
            return dal.ForgetPassword(cCode, idnumber, mobile);
        }

        /// <summary>
        /// The int result comes from the DAL and is passed back untouched; this method gives it no
        /// meaning of its own.
        /// </summary>
        public int InsertCustomer(Customer objCust)
        {
            return dal.InsertCustomer(objCust);
        }

        public DataTable OnlineUserInsert(OnlineUser obj)
        {
            return dal.OnlineUserInsert(obj);
        }

        public DataTable GetCustomerDet(int Ccode, int RemCode)
        {
            return dal.GetCustomerDet(Ccode, RemCode);
        }

        public DataTable GetCustomerDobData(int companyCode)
        {
            return dal.GetCustomerDobData(companyCode);
        }

        public DataTable UploadProfilePIC(int Ccode, string photoPath, int RemCode)
        {
            return dal.UploadProfilePIC(Ccode, photoPath, RemCode);
        }

        /// <summary>
        /// The customer id comes before the company code here, the reverse of most methods in this
        /// class; both are int, so swapped arguments compile and reach the DAL swapped.
        /// </summary>
        public DataTable GetDashboardFirstLog(int customerID, int companyCode)
        {
            return dal.GetDashboardFirstLog(customerID, companyCode);
        }

        /// <summary>
        /// Named differently from the DAL method it calls (fetchCustVerifyOTP), so a search for
        /// callers of that DAL method must include this one.
        /// </summary>
        public DataTable verifyCustOTP(int remID, int cCode, int OTP)
        {
            return dal.fetchCustVerifyOTP(remID, cCode, OTP);
        }

        /// <summary>
        /// Calls AddContactUs, not a DAL method named ContactUs, and hands back its int unchanged.
        /// </summary>
        public int ContactUs(AddContactUsRequest objCus)
        {
            return dal.AddContactUs(objCus);
        }

        /// <summary>
        /// Company and customer arrive as strings here, unlike the int codes elsewhere, and are
        /// neither parsed nor checked before reaching the DAL; NotificationIsRead below takes them
        /// the same way.
        /// </summary>
        public DataTable Notification(string cmpycode, string custID)
        {
            return dal.Notification(cmpycode, custID);
        }

        public DataTable NotificationIsRead(string cmpycode, string custID)
        {
            return dal.NotificationIsRead(cmpycode, custID);
        }

        /// <summary>
        /// The only method with no result, so a failure inside the DAL's writeLog can reach the
        /// caller only as an exception.
        /// </summary>
        public void writeLog(MLog logs)
        {
            dal.writeLog(logs);
        }

        #endregion

        #region "Lookups"

        /// <summary>
        /// Returns the DAL's table for the given company code without filtering or sorting it.
        /// </summary>
        public DataTable FillCountry(int ccode)
        {
            return dal.FillCountry(ccode);
        }

        public DataTable GetRate(int ccode, int userid)
        {
            return dal.GetRate(ccode, userid);
        }

        public DataTable GetAllIdType(int Ccode)
        {
            return dal.GetAllIdType(Ccode);
        }

        public DataTable FillPOT(int ccode)
        {
            return dal.FillPOT(ccode);
        }

        public DataTable FillSOI(int ccode)
        {
            return dal.FillSOI(ccode);
        }

        public DataTable FillState(int ccode, int bank)
        {
            return dal.FillState(ccode, bank);
        }

        public DataTable FillDistrict(int ccode, string state, int bankid)
        {
            return dal.FillDistrict(ccode, state, bankid);
        }

        public DataTable FillBankByCou(int ccode, string cou)
        {
            return dal.FillBankByCou(ccode, cou);
        }

        public DataTable FillCurrByCouDLL(int cCode, string cou)
        {
            return dal.FillCurrByCouDLL(cCode, cou);
        }

        public DataTable FillAccounttype(int cCode)
        {
            return dal.FillAccounttype(cCode);
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so the caller receives whatever tables the
        /// DAL put in it, in the DAL's order.
        /// </summary>
        public DataSet FillDeliveryType(int cCode, string cou, string cur)
        {
            return dal.FillDeliveryType(cCode, cou, cur);
        }

        /// <summary>
        /// Nine positional arguments, six of them strings, are forwarded in the same order; a
        /// reordering here or in the DAL would still compile, so the two parameter lists must be
        /// kept in step by hand.
        /// </summary>
        public DataTable FillBeneBankSearch(string cou, string cur, int devtype, int cCode, string beneBank, string beneBranch, string swiftCode, string routeType, string routeCode)
        {
            return dal.FillBeneBankSearch(cou, cur, devtype, cCode, beneBank, beneBranch, swiftCode, routeType, routeCode);
        }

        /// <summary>
        /// Same shape as FillBeneBankSearch, but with states and district in the last two places
        /// instead of route type and route code; all four are strings, so confusing the two
        /// methods' argument orders is not caught by the compiler.
        /// </summary>
        public DataTable FillBeneBankSearchByCou(string cou, string cur, int devtype, int cCode, string bank, string beneBranch, string swiftCode, string states, string district)
        {
            return dal.FillBeneBankSearchByCou(cou, cur, devtype, cCode, bank, beneBranch, swiftCode, states, district);
        }

        #endregion

        #region "Beneficiaries and remittances"

        public DataTable FetchBeneficiaryGrid(int cCode, int custId, int status)
        {
            return dal.FetchBeneficiaryGrid(cCode, custId, status);
        }

        public DataTable FetchBeneficiaryDetailById(int cCode, int custId)
        {
            return dal.FetchBeneficiaryDetailById(cCode, custId);
        }

        public DataTable FetchBeneById_DLL(int cCode, int custId)
        {
            return dal.FetchBeneById_DLL(cCode, custId);
        }

        public DataSet FetchBeneficiaryDLL(int cCode, int custId)
        {
            return dal.FetchBeneficiaryDLL(cCode, custId);
        }

        public DataTable InsertBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            return dal.InsertBeneficiary(objAddBene);
        }

        public DataSet GetBeneByID(int Ccode, int RemId, int BeneId)
        {
            return dal.GetBeneByID(Ccode, RemId, BeneId);
        }

        public DataTable BeneDeactivate(int Ccode, int RemId, int BeneId, int flag)
        {
            return dal.BeneDeactivate(Ccode, RemId, BeneId, flag);
        }

        public DataTable beneVerifyOTP(int REMID, int beneID, int CCode, int OTP)
        {
            return dal.beneVerifyOTP(REMID, beneID, CCode, OTP);
        }

        public DataTable GetTransactions(int cCode, int custId)
        {
            return dal.GetTransactions(cCode, custId);
        }

        public DataTable AddRemittance(AddTransactionRequest verifyData)
        {
            return dal.AddRemittance(verifyData);
        }

        public DataTable GetRemBeneDet(int Ccode, int RemId, int BeneId, int prodID)
        {
            return dal.GetRemBeneDet(Ccode, RemId, BeneId, prodID);
        }

        public DataTable GetBeneByID_Trans(int Ccode, int RemId, int BeneId)
        {
            return dal.GetBeneByID_Trans(Ccode, RemId, BeneId);
        }

        public DataSet UpdatePayment(int cmpCode, long txnrefNO, string responseCode, string responseMessage, long txnPayID)
        {
            return dal.UpdatePayment(cmpCode, txnrefNO, responseCode, responseMessage, txnPayID);
        }

        /// <summary>
        /// Takes the transaction number as long; the OTP check itself happens in the DAL, since
        /// this method only forwards.
        /// </summary>
        public DataTable fetchVerifyOTP(int REMID, long txnNo, int CCode, int OTP)
        {
            return dal.fetchVerifyOTP(REMID, txnNo, CCode, OTP);
        }

        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendData)
        {
            return dal.fetchResendOTPTXN(resendData);
        }

        #endregion

        #region "Loyalty, promotions and school fees"

        public DataSet FILLLPLIST(int ccode, int CustID)
        {
            return dal.FILLLPLIST(ccode, CustID);
        }

        public int AddPromotion(int ccode, int customerId, string mobileNo, string remarks, string IPaddress)
        {
            return dal.AddPromotion(ccode, customerId, mobileNo, remarks, IPaddress);
        }

        /// <summary>
        /// Customer id first and company code second, as in GetDashboardFirstLog; both are int, so
        /// a swap compiles.
        /// </summary>
        public DataTable GetExistReferalList(int customerId, int ccode)
        {
            return dal.GetExistReferalList(customerId, ccode);
        }

        public DataTable PromotionReferalFriendList(int companyCode, string mobile)
        {
            return dal.PromotionReferalFriendList(companyCode, mobile);
        }

        public int PromotionConfirmed(int companyCode, int referedcustomerID, int customerID, string Referredmobile, string deviceId)
        {
            return dal.PromotionConfirmed(companyCode, referedcustomerID, customerID, Referredmobile, deviceId);
        }

        public DataTable FetchSchoolList_DLL(int cCode)
        {
            return dal.FetchSchoolList_DLL(cCode);
        }

        public DataSet FetchApplSchFee(int cCode, long schCode)
        {
            return dal.FetchApplSchFee(cCode, schCode);
        }

        public DataTable SchoolFeeGrid(int Ccode, long SclRefNo)
        {
            return dal.SchoolFeeGrid(Ccode, SclRefNo);
        }

        #endregion
    }
}
