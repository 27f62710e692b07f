/*
 * Exercises the portal's customer, sign-in and lookup calls on one shared helper, reading each XML
 * answer back as a table through T. Register and Customer create fresh customers from random
 * mobile and ID digits, and Customer chains ForgetPassword into ResetPwd so a password exists
 * before sign-in tests run. Record fills every field InsertCustomer needs, and the detail,
 * birthday and photo tests read that record back through GetCustomerDet and related calls. The
 * lookup tests further down depend on fixed reference rows for company 100 and check exact lists,
 * including their order.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using IXBENEX.OnlineHelper;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Online portal groups 9 and 10 (customer and access, lookups): ONLINETORNENO_HELPER in-process.</summary>
    public class OnlineAccessTests
    {
        /// <summary>
        /// Shared by all tests in the class; each test builds its own customers from fresh random
        /// digits rather than relying on rows another test made.
        /// </summary>
        static readonly ONLINETORNENO_HELPER h = new ONLINETORNENO_HELPER();
        /// <summary>
        /// Reads one column of every row as text, in row order, so Assert.Equal against an array
        /// checks both the values and their order.
        /// </summary>
        static string[] Col(string xml, string column) { return T(xml).Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray(); }

        /// <summary>
        /// Registers an unverified customer (the false argument) under the given mobile and ID
        /// number; the returned row carries existCheck, custID, CustName, MobileNo and the OTP.
        /// </summary>
        static DataRow Register(string mobile, string idNo) { return PortalCustomer("Amal", "Nair", false, mobile, idNo); }

        // A verified customer (registered, OTP confirmed) with the password set through the forget-password OTP
        static int Customer(out string mobile, out string idNo, string password = "Secret#1")
        {
            // An 8-digit mobile and an 11-digit ID number, random so that a rerun doesn't hit the
            // known-mobile or known-ID refusal.
            mobile = Digits(8); idNo = Digits(11);
            // Passing true registers the customer already OTP-verified; custID comes back as text,
            // hence the parse.
            int id = int.Parse(PortalCustomer("Amal", "Nair", true, mobile, idNo)["custID"].ToString());
            // A null password leaves the customer verified but without any password, which the
            // ForgetPassword and AuthenticateUser tests use.
            if (password != null)
            {
                // ForgetPassword answers a fresh OTP for the ID and mobile pair, and ResetPwd
                // takes that OTP in place of a current password, which is how the first password
                // gets set.
                string otp = T(h.ForgetPassword(100, idNo, mobile)).Rows[0]["OTP"].ToString();
                Assert.Equal("1", T(h.ResetPwd(100, id.ToString(), otp, password)).Rows[0]["Status"]);
            }
            return id;
        }

        /// <summary>
        /// Every field is set and the dates sit around today: issued two years ago, expiring in
        /// three. The email is built from the mobile, so it differs per call as the mobile does.
        /// </summary>
        static Customer Record(string fName, string idNo, string mobile, DateTime dob)
        {
            DateTime d = DateTime.Today;
            return new Customer { cCode = 100, Operation = "insert", remDate = d, renewDate = d, issDate = d.AddYears(-2), expDate = d.AddYears(3), DOB = dob, lastTxnDate = d, fName = fName, lName = "Online", gender = "F", nationality = "PK", idType = 1, idNo = idNo, cntIssue = "QA", issueAthy = "MOI", COB = "PK", language = 1, email = mobile + "@mail.test", prof = "3", emplyr = "Gulf Hospitality", somi = 1, income = 2, aIncome = 3, locHno = "12", lstrName = "Al Sadd Street", lCity = "Doha", homCity = "Lahore", homCntry = "PK", lMobile = mobile, status = 1 };
        }

        [Fact]
        public void OnlineUserInsertRegistersWithAnOtpAndRefusesAKnownMobileOrId()
        {
            string mobile = Digits(8), idNo = Digits(11);
            DataRow r = Register(mobile, idNo);
            // existCheck 2 means a new registration; 1 means the mobile or the ID number is
            // already known, as the last two calls show.
            Assert.Equal("2", r["existCheck"]);
            // Customer ids issued here are above 10000.
            Assert.True(int.Parse(r["custID"].ToString()) > 10000);
            Assert.Equal("Amal Nair", r["CustName"]);
            Assert.Equal(mobile, r["MobileNo"]);
            // OTPs are six digits with no leading zero, so 100000 to 999999.
            Assert.Matches("^[1-9][0-9]{5}$", r["OTP"].ToString());
            Assert.Equal("1", Register(mobile, Digits(11))["existCheck"]);
            Assert.Equal("1", Register(Digits(8), idNo)["existCheck"]);
        }

        [Fact]
        public void VerifyCustOTPTakesOnlyTheLiveOtpOnce()
        {
            DataRow r = Register(Digits(8), Digits(11));
            int id = int.Parse(r["custID"].ToString()), otp = int.Parse(r["OTP"].ToString());
            // A wrong OTP that is still six digits: one more than the live OTP, with 999999
            // wrapping to 100000 so it stays in range.
            Assert.Equal("0", T(h.verifyCustOTP(id, 100, otp == 999999 ? 100000 : otp + 1)).Rows[0]["Status"]);
            DataRow ok = T(h.verifyCustOTP(id, 100, otp)).Rows[0];
            Assert.Equal("1", ok["Status"]);
            Assert.Equal("Amal Nair", ok["CustName"]);
            // Once accepted the OTP is spent, so the same value fails a second time.
            Assert.Equal("0", T(h.verifyCustOTP(id, 100, otp)).Rows[0]["Status"]);
        }

        [Fact]
        public void ForgetPasswordGivesAnOtpOnlyForTheCustomersIdOrEmailWithItsMobile()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo, null);
            DataRow r = T(h.ForgetPassword(100, idNo, mobile)).Rows[0];
            Assert.Equal(id.ToString(), r["CustomerID"]);
            Assert.Equal("Amal Nair", r["FULLNAME"]);
            Assert.Matches("^[1-9][0-9]{5}$", r["OTP"].ToString());
            // Pairing the real ID number with a random mobile, or the reverse, gets CustomerID 0
            // rather than an error.
            Assert.Equal("0", T(h.ForgetPassword(100, idNo, Digits(8))).Rows[0]["CustomerID"]);
            Assert.Equal("0", T(h.ForgetPassword(100, Digits(11), mobile)).Rows[0]["CustomerID"]);
            string unverifiedMobile = Digits(8), unverifiedId = Digits(11);
            // An unverified registration gets no OTP either, even with its matching ID and mobile.
            Register(unverifiedMobile, unverifiedId);
            Assert.Equal("0", T(h.ForgetPassword(100, unverifiedId, unverifiedMobile)).Rows[0]["CustomerID"]);
        }

        [Fact]
        public void ResetPwdTakesTheCurrentPasswordOrTheForgetPasswordOtpOnce()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo);
            // The third argument is checked as the current password; a wrong one answers Status 0
            // and leaves the password as it was.
            Assert.Equal("0", T(h.ResetPwd(100, id.ToString(), "Wrong#1", "Secret#2")).Rows[0]["Status"]);
            DataRow r = T(h.ResetPwd(100, id.ToString(), "Secret#1", "Secret#2")).Rows[0];
            Assert.Equal("1", r["Status"]);
            Assert.Equal("Amal Nair", r["CustName"]);
            // The forget-password OTP works in that same slot once, then fails on reuse.
            string otp = T(h.ForgetPassword(100, idNo, mobile)).Rows[0]["OTP"].ToString();
            Assert.Equal("1", T(h.ResetPwd(100, id.ToString(), otp, "Secret#3")).Rows[0]["Status"]);
            Assert.Equal("0", T(h.ResetPwd(100, id.ToString(), otp, "Secret#4")).Rows[0]["Status"]);
            // Only the password set last signs in.
            Assert.Single(T(h.AuthenticateUser(100, mobile, "Secret#3", idNo)).Rows);
        }

        [Fact]
        public void AuthenticateUserAnswersTheCustomerOnlyForItsPassword()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo);
            // Sign-in takes either the ID number or the mobile, with the other left empty.
            DataRow r = T(h.AuthenticateUser(100, "", "Secret#1", idNo)).Rows[0];
            Assert.Equal(id.ToString(), r["REM_CODE"].ToString());
            Assert.Equal("Amal Nair", r["REM_FULLNAME"]);
            Assert.Equal("Qatar ID", r["IDTYPENAME"]);
            Assert.Single(T(h.AuthenticateUser(100, mobile, "Secret#1", "")).Rows);
            Assert.Empty(T(h.AuthenticateUser(100, mobile, "Secret#9", idNo)).Rows);
            Assert.Empty(T(h.AuthenticateUser(100, Digits(8), "Secret#1", "")).Rows);
            Assert.Empty(T(h.AuthenticateUser(200, mobile, "Secret#1", idNo)).Rows);   // another company's sign-in
            // A verified customer with no password set: an empty password must not sign them in.
            Customer(out mobile, out idNo, null);
            Assert.Empty(T(h.AuthenticateUser(100, mobile, "", idNo)).Rows);
        }

        [Fact]
        public void InsertCustomerStoresANewCustomerUpdatesItAndRefusesAKnownId()
        {
            string idNo = Digits(11), mobile = Digits(8);
            Customer c = Record("Sana", idNo, mobile, new DateTime(1990, 4, 2));
            // InsertCustomer answers the new id, or 0 when the ID number is already stored under
            // another customer.
            int id = h.InsertCustomer(c);
            Assert.True(id > 10000);
            Assert.Equal(0, h.InsertCustomer(Record("Other", idNo, Digits(8), new DateTime(1991, 1, 1))));
            // An update reuses the same record with code set to the stored id, and answers that id
            // again.
            c.Operation = "update"; c.code = id; c.mName = "Mir";
            Assert.Equal(id, h.InsertCustomer(c));
            // The full name joins first, middle and last names with spaces; a record with no
            // middle name reads with a single space, as the next test shows.
            Assert.Equal("Sana Mir Online", T(h.GetCustomerDet(100, id)).Rows[0]["REM_FULLNAME"]);
        }

        [Fact]
        public void GetCustomerDetAnswersTheStoredRecord()
        {
            string mobile = Digits(8);
            int id = h.InsertCustomer(Record("Hina", Digits(11), mobile, new DateTime(1988, 7, 9)));
            DataRow r = T(h.GetCustomerDet(100, id)).Rows[0];
            Assert.Equal("Hina Online", r["REM_FULLNAME"]);
            // The date of birth comes back as a DateTime value, so it compares against the one
            // stored.
            Assert.Equal(new DateTime(1988, 7, 9), r["REM_DOB"]);
            // The nationality code PK comes back as its name.
            Assert.Equal("Pakistani", r["NATIONALITYNAME"]);
            Assert.Equal(mobile, r["REM_LMOBILE"]);
            // REM_ADDRESS1 joins house number and street with a comma and space; REM_ADDRESS2
            // joins home city and home country code the same way.
            Assert.Equal("12, Al Sadd Street", r["REM_ADDRESS1"]);
            Assert.Equal("Lahore, PK", r["REM_ADDRESS2"]);
            // Id 1 is below any id these calls issue, so no customer is found and the answer has
            // no rows.
            Assert.Empty(T(h.GetCustomerDet(100, 1)).Rows);
        }

        [Fact]
        public void GetCustomerDobDataListsTheCustomersBornToday()
        {
            string born = Digits(8), other = Digits(8);
            // One customer born exactly 30 years ago today and one born the day after; only the
            // first may appear in today's list.
            h.InsertCustomer(Record("Today", Digits(11), born, DateTime.Today.AddYears(-30)));
            h.InsertCustomer(Record("Other", Digits(11), other, DateTime.Today.AddYears(-30).AddDays(1)));
            string[] mobiles = Col(h.GetCustomerDobData(100), "REM_LMOBILE");
            Assert.Contains(born, mobiles);
            Assert.DoesNotContain(other, mobiles);
        }

        [Fact]
        public void UploadProfilePICStoresThePath()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo);
            // The answer echoes the stored path, and GetCustomerDet then returns it as REM_PHOTO.
            Assert.Equal("profile/" + id + ".jpg", T(h.UploadProfilePIC(100, "profile/" + id + ".jpg", id)).Rows[0]["IMG_FILEPATH"]);
            Assert.Equal("profile/" + id + ".jpg", T(h.GetCustomerDet(100, id)).Rows[0]["REM_PHOTO"]);
            // An unknown customer id gets an empty answer.
            Assert.Empty(T(h.UploadProfilePIC(100, "x.jpg", 1)).Rows);
        }

        [Fact]
        public void GetDashboardFirstLogIsOneOnlyTheFirstTime()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo);
            // The first call answers 1 and the next answers 0, so the call itself marks the first
            // log as seen.
            Assert.Equal("1", T(h.GetDashboardFirstLog(id, 100)).Rows[0]["IsFirstLog"]);
            Assert.Equal("0", T(h.GetDashboardFirstLog(id, 100)).Rows[0]["IsFirstLog"]);
        }

        [Fact]
        public void ContactUsStoresTheRequestWithANewReference()
        {
            var req = new AddContactUsRequest { companyCode = 100, name = "Guest", mobile = Digits(8), email = "guest@mail.test", deviceId = "web", reasonType = 1, description = "Rates" };
            // The same request sent twice is stored twice, with rising references.
            int first = h.ContactUs(req), second = h.ContactUs(req);
            Assert.True(first > 0);
            Assert.True(second > first);
        }

        [Fact]
        public void NotificationListsTheCustomersNoticesAndNotificationIsReadMarksThemRead()
        {
            string mobile, idNo;
            int id = Customer(out mobile, out idNo);
            // A new customer starts with no notices.
            Assert.Empty(T(h.Notification("100", id.ToString())).Rows);
            // The contact request carries this customer's mobile, which ties the resulting notice,
            // with the returned reference in its text, to this customer.
            int reference = h.ContactUs(new AddContactUsRequest { companyCode = 100, name = "Amal", mobile = mobile, email = "", deviceId = "web", reasonType = 2, description = "Transfer pending" });
            DataRow n = T(h.Notification("100", id.ToString())).Rows[0];
            Assert.Equal("We have received your request " + reference + ". We will contact you soon.", n["msg"]);
            Assert.Equal("0", n["isRead"]);
            // NotificationCount counts unread notices: 1 before, 0 once NotificationIsRead marks
            // them read and answers the updated row.
            Assert.Equal("1", n["NotificationCount"]);
            DataRow read = T(h.NotificationIsRead("100", id.ToString())).Rows[0];
            Assert.Equal("1", read["isRead"]);
            Assert.Equal("0", read["NotificationCount"]);
        }

        [Fact]
        public void WriteLogWritesTheSummaryOrTheErrorLog()
        {
            // The random service name keeps this run's lines apart from others in the shared log
            // files, which are named by the local date.
            string name = "OnlineLog" + Digits(8), day = DateTime.Now.ToString("yyyyMMdd");
            h.writeLog(new MLog { serviceName = name, reqValue = "req", resValue = "res", deviceID = "web", userID = "u1", reqFrom = "2", brAgent = "b", serviceStatus = "Success" });
            h.writeLog(new MLog { serviceName = name, reqValue = "req", resValue = "", deviceID = "web", userID = "u1", reqFrom = "2", brAgent = "b", serviceStatus = "Failure boom" });
            string dir = ConfigurationManager.AppSettings["SummaryLogPath"] + "\\/";
            // A Success status writes the summary line with the response; the failure status goes
            // to the error log, its text shown as the exception.
            Assert.Contains("Service Name:" + name + " & Response:res", File.ReadAllText(dir + "OnlineSummaryLog_" + day + ".log"));
            Assert.Contains("Exception Occured:Failure boom & Service Name:" + name, File.ReadAllText(dir + "OnlineErrorLog_" + day + ".log"));
        }

        [Fact]
        public void SendMailReceiptMailsTheTransactionDetails()
        {
            // A ten-character reference starting with 9, random so WaitFor can pick out this mail
            // among others.
            string reference = "9" + Digits(9);
            var t = new DataTable();
            // Column names SendMailReceipt reads from the first table; every value is supplied as
            // text.
            string[] cols = { "RM_VALUEDATE", "RM_TRANSREFNO", "firstname", "MiddleName", "LastName", "RM_NATIONALITY", "RM_IDTYPE", "RM_IDNUMBER", "RM_MOBILENO", "BNAME", "BEN_DCOUNME", "BENBANK", "BrName", "BeneAccountNo", "RM_PRDCURRENCY", "RM_FCAMT", "RM_BCRATE", "RM_CHRG1", "RM_DISCOUNT", "RM_NETAMOUNT", "RM_AMTRECEIVED", "RM_MADEON" };
            foreach (string c in cols) t.Columns.Add(c);
            t.Rows.Add("2024-05-01", reference, "Amal", "", "Nair", "Indian", "Qatar ID", "28435612345", "55123456", "Ravi Kumar", "India", "State Bank of India", "Ernakulam Main", "1234567890", "INR", "22900.00", "22.9", "12.00", "0", "1012.00", "1012.00", "2024-05-01");
            var ds = new DataSet();
            ds.Tables.Add(t);
            Assert.True(h.SendMailReceipt("amal@mail.test", ds, "TransactionDetails"));
            string mail = Api.WaitFor("mail/new", reference);
            Assert.Contains("Subject: Transaction receipt " + reference, mail);
            Assert.Contains("amal@mail.test", mail);
            // The body joins beneficiary name, country, bank and branch, and account number on one
            // line.
            Assert.Contains("Ravi Kumar, India, State Bank of India Ernakulam Main, account 1234567890", mail);
            Assert.Contains("INR 22900.00 at 22.9", mail);
        }

        // Lookups (group 10)

        [Fact]
        public void FillCountryListsTheCountries()
        {
            // Select filters the country table by code, and [0] expects PK to be present.
            DataRow pk = T(h.FillCountry(100)).Select("CODE = 'PK'")[0];
            Assert.Equal("Pakistani", pk["NATIONALITY"]);
            Assert.Equal("1", pk["IsState"]);
        }

        [Fact]
        public void GetRateListsTheCustomerRates()
        {
            // Rate type 1; the PKR rate of 76.5 is the one the remittance tests price transfers
            // at.
            Assert.Equal(76.5m, Convert.ToDecimal(T(h.GetRate(100, 1)).Select("CURCODE = 'PKR'")[0]["RATE"]));
        }

        [Fact]
        public void GetAllIdTypeFillPOTFillSOIAndFillAccounttypeListTheCodes()
        {
            // Exact arrays: each list must come back in this order and hold nothing else.
            Assert.Equal(new[] { "Qatar ID", "Passport", "National ID Card" }, Col(h.GetAllIdType(100), "IDNAME"));
            Assert.Equal(new[] { "Family Support", "Education", "Medical Expenses", "Savings" }, Col(h.FillPOT(100), "POTNME"));
            Assert.Equal(new[] { "Salary", "Business Income", "Savings" }, Col(h.FillSOI(100), "NME"));
            Assert.Equal(new[] { "Savings", "Current" }, Col(h.FillAccounttype(100), "NME"));
        }

        [Fact]
        public void FillStateAndFillDistrictListWhereTheBankHasBranches()
        {
            // FillState takes a bank code and lists the states where that bank has branches.
            Assert.Equal(new[] { "Punjab", "Sindh" }, Col(h.FillState(100, 1001), "STNAME"));
            // The same state code 11 yields different districts for banks 1002 and 1003.
            Assert.Equal(new[] { "Lahore" }, Col(h.FillDistrict(100, "11", 1002), "DSTNAME"));
            Assert.Equal(new[] { "Rawalpindi" }, Col(h.FillDistrict(100, "11", 1003), "DSTNAME"));
        }

        [Fact]
        public void FillBankByCouFillCurrByCouDLLAndFillDeliveryTypeListACountrysChoices()
        {
            Assert.Equal(new[] { "Federal Bank", "HDFC Bank", "State Bank of India" }, Col(h.FillBankByCou(100, "IN"), "BANKNAME"));
            Assert.Equal(new[] { "PHP" }, Col(h.FillCurrByCouDLL(100, "PH"), "CODE"));
            // Delivery types depend on country and currency: two products for PK with PKR, one
            // bank transfer for IN with INR.
            Assert.Equal(new[] { "101", "102" }, Col(h.FillDeliveryType(100, "PK", "PKR"), "PRODUCT"));
            Assert.Equal(new[] { "Bank Transfer" }, Col(h.FillDeliveryType(100, "IN", "INR"), "DELVNAME"));
        }

        [Fact]
        public void FillBeneBankSearchFindsBranchesByNameOrRouteCode()
        {
            // The lowercase name search still matches branch names, while delivery type 2 finds
            // nothing for the same search.
            Assert.Equal(new[] { "Ernakulam Broadway", "Ernakulam Main" }, Col(h.FillBeneBankSearch("IN", "INR", 1, 100, "", "ernakulam", "", "", ""), "BRANCHNAME"));
            // Searching by bank name with route code narrows the result to one branch.
            Assert.Equal(new[] { "200202" }, Col(h.FillBeneBankSearch("IN", "INR", 1, 100, "HDFC", "", "", "1", "HDFC0000102"), "BRANCHID"));
            Assert.Empty(T(h.FillBeneBankSearch("IN", "INR", 2, 100, "", "ernakulam", "", "", "")).Rows);
        }

        [Fact]
        public void FillBeneBankSearchByCouFindsABanksBranchesByStateAndDistrict()
        {
            // Bank 1002 with no state or district lists all its branches; adding state 11 and
            // district 111 narrows the result to one.
            Assert.Equal(new[] { "Karachi Saddar Branch", "Lahore Gulberg Branch", "Peshawar Cantt Branch" }, Col(h.FillBeneBankSearchByCou("PK", "PKR", 1, 100, "1002", "", "", "", ""), "BRANCHNAME"));
            Assert.Equal(new[] { "100201" }, Col(h.FillBeneBankSearchByCou("PK", "PKR", 2, 100, "1002", "", "", "11", "111"), "BRANCHID"));
        }
    }
}
