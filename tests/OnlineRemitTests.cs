/*
 * Walks the portal's remittance path: a verified customer adds a beneficiary, activates it with
 * its OTP, prices a transfer with AddRemittance, confirms it with verifyOTP and settles it with
 * UpdatePayment. The helpers chain these steps so each test starts from the state it needs, and
 * every test builds its own customer so limits, points and lists stay separate between tests.
 * T(xml, n) picks one table of a multi-table answer. Later tests cover loyalty points, referrals,
 * school fees and DAL calls made directly. Amounts assume the PKR rate of 76.5 per QAR.
 */
using System;
using System.Data;
using System.Linq;
using IXBENEX.OnlineDAL;
using IXBENEX.OnlineHelper;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Online portal jobs, groups 11 and 12: ONLINETORNENO_HELPER in-process, as the portal calls it.</summary>
    public class OnlineRemitTests
    {
        /// <summary>
        /// Company code for every call; AddRemittance takes it as the string "100".
        /// </summary>
        const int Cmp = 100;
        static readonly ONLINETORNENO_HELPER H = new ONLINETORNENO_HELPER();
        /// <summary>
        /// The DAL is called directly for the limit checks, receipts, students and fee transactions
        /// these tests make without the helper.
        /// </summary>
        static readonly ONLINETORNENO_DAL Dal = new ONLINETORNENO_DAL();

        // A verified customer registered through the portal (OnlineUserInsert, verifyCustOTP): (id, mobile).
        static Tuple<int, string> NewCustomer(string mobile = null)
        {
            // Passing true registers the customer already OTP-verified; passing a mobile matters
            // for referrals, where the invited mobile must become this customer's.
            DataRow r = PortalCustomer("Hina", "Raza", true, mobile);
            return Tuple.Create(int.Parse(r["custID"].ToString()), r["MobileNo"].ToString());
        }

        /// <summary>
        /// First row by default, as text, so assertions compare strings such as "1000.00".
        /// </summary>
        static string V(DataTable t, string col, int row = 0) { return t.Rows[row][col].ToString(); }

        static DataRow[] R(DataTable t) { return t.Rows.Cast<DataRow>().ToArray(); }

        /// <summary>
        /// The verify calls answer CustomerID 0 on refusal and the customer's id on success.
        /// </summary>
        static string Who(string xml) { return V(T(xml), "CustomerID"); }

        /// <summary>
        /// A six-digit OTP that cannot match: 482913 gives 482914, and 999999 wraps to 100000 to
        /// stay within six digits.
        /// </summary>
        static int Wrong(int otp) { return otp == 999999 ? 100000 : otp + 1; }

        // InsertBeneficiary as the portal fills it: a PKR bank transfer to UBL Lahore Gulberg.
        static DataTable AddBene(int cust, string first, string account)
        {
            // Callers vary the account number when they add a second beneficiary for the same
            // customer.
            return H.InsertBeneficiary(new AddBeneficiaryRequest
            {
                CompanyCode = Cmp, CustomerID = cust, Operation = "insert", destinationCountry = "PK", product = 101,
                BeneCurrency = "PKR", BeneDeliveryType = 1, BenePOT = "1", BeneFirstName = first, BeneLastName = "Iqbal",
                BeneNickName = "bro", BeneMobileNo = "923331234567",
                BeneBeneficiaryBank = 1002, BeneBeneficiaryBranch = 100201, BeneAcIBANNo = account, BeneAccountType = "1",
                BeneAddress = "Model Town"
            });
        }

        // A verified (active) beneficiary: its id.
        static int ActiveBene(int cust)
        {
            // A random account keeps this beneficiary apart from the customer's others.
            DataTable add = AddBene(cust, "Usman", "PK" + Rnd(10000000, 99999999));
            int bene = int.Parse(V(add, "BenID"));
            // Activation must answer this customer's id, or the test stops here.
            Assert.Equal(cust.ToString(), Who(H.verifyBeneOTP(cust, bene, Cmp, int.Parse(V(add, "OTP")))));
            return bene;
        }

        static DataTable Remit(int cust, int bene, string fc, decimal redeem = 0)
        {
            // The foreign-currency amount goes in as text, and a non-zero redeem spends loyalty
            // points against the transfer; the answer holds status, pricing and the OTP.
            return T(H.AddRemittance(new AddTransactionRequest
            {
                CompanyCode = "100", CustomerID = cust.ToString(), REMITTERID = bene.ToString(), RMFCAmount = fc,
                SrcIncome = "1", POT = "2", RedeemAmt = redeem
            }));
        }

        // A transfer verified by its OTP, awaiting payment: its reference.
        static long VerifiedTxn(int cust, int bene, string fc)
        {
            DataTable t = Remit(cust, bene, fc);
            long txn = long.Parse(V(t, "transactionId"));
            // Confirms with the OTP that AddRemittance answered, leaving the transfer awaiting
            // payment.
            Assert.Equal(cust.ToString(), Who(H.verifyOTP(cust, txn, Cmp, int.Parse(V(t, "OTP")))));
            return txn;
        }

        [Fact]
        public void InsertBeneficiary_StoresItWaitingForItsOtpAndRefusesADuplicate()
        {
            int cust = NewCustomer().Item1;
            DataTable t = AddBene(cust, "Bilal", "PK11223344");
            // SucessFlag is 1 on insert and 3 for the same beneficiary added again.
            Assert.Equal("1", V(t, "SucessFlag"));
            Assert.Matches("^[1-9][0-9]{5}$", V(t, "OTP"));
            DataTable grid = T(H.FetchBeneficiaryGrid(Cmp, cust));
            // A new beneficiary stays inactive (BEN_STATUS 0) until its OTP is verified.
            Assert.Equal("0", V(grid, "BEN_STATUS"));
            Assert.Equal("PK11223344", V(grid, "BEN_DDACCNO"));
            Assert.Equal("3", V(AddBene(cust, "Bilal", "PK11223344"), "SucessFlag"));
        }

        [Fact]
        public void verifyBeneOTP_ActivatesItOnlyWithItsLiveOtp()
        {
            int cust = NewCustomer().Item1;
            DataTable add = AddBene(cust, "Zain", "PK55667788");
            int bene = int.Parse(V(add, "BenID")), otp = int.Parse(V(add, "OTP"));
            Assert.Equal("0", Who(H.verifyBeneOTP(cust, bene, Cmp, Wrong(otp))));
            // The right OTP under another customer's id is refused too.
            Assert.Equal("0", Who(H.verifyBeneOTP(cust + 1, bene, Cmp, otp)));
            DataTable ok = T(H.verifyBeneOTP(cust, bene, Cmp, otp));
            Assert.Equal(cust.ToString(), V(ok, "CustomerID"));
            Assert.Equal("Zain Iqbal", V(ok, "BenName"));
            // Once used, the OTP is spent.
            Assert.Equal("0", Who(H.verifyBeneOTP(cust, bene, Cmp, otp)));
            // With 1 as the third argument only active beneficiaries are listed, so this row is
            // the verified one.
            Assert.Equal("1", V(T(H.FetchBeneficiaryGrid(Cmp, cust, 1)), "BEN_STATUS"));
        }

        [Fact]
        public void BeneficiaryLists_ShowTheCustomersBeneficiaries()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // A second, unverified beneficiary: full lists show both, active-only lists show one.
            AddBene(cust, "Waiting", "PK90909090");
            DataTable grid = T(H.FetchBeneficiaryGrid(Cmp, cust));
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("United Bank Limited", V(grid, "BANK"));
            Assert.Equal(1, T(H.FetchBeneficiaryGrid(Cmp, cust, 1)).Rows.Count);
            DataTable det = T(H.FetchBeneficiaryDetailById(Cmp, cust));
            Assert.Equal(2, det.Rows.Count);
            Assert.Equal("Model Town", V(det, "BEN_PRADD"));
            // The drop-down holds only active beneficiaries, named with the nickname in brackets.
            DataTable dll = T(H.FetchBeneById_DLL(Cmp, cust));
            Assert.Equal(1, dll.Rows.Count);
            Assert.Equal("Usman Iqbal (bro)", V(dll, "BEN_NAME"));
            string all = H.FetchBeneficiaryDLL(Cmp, cust);
            // The combined answer's first table lists the beneficiaries and its second the
            // products by country.
            Assert.Equal(bene.ToString(), V(T(all, 0), "BEN_SLNO"));
            Assert.Contains(R(T(all, 1)), r => r["PRODCODE"].ToString() == "201" && r["COUNAME"].ToString() == "India");
        }

        [Fact]
        public void GetBeneByID_AnswersTheBeneficiaryWithItsBanksAndBranches()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            string ds = H.GetBeneByID(Cmp, cust, bene);
            Assert.Equal("Usman", V(T(ds, 0), "BEN_FNAME"));
            // The second table holds three banks and the third the branches, including the
            // beneficiary's own.
            Assert.Equal(3, T(ds, 1).Rows.Count);
            Assert.Contains(R(T(ds, 2)), r => r["BRNAME"].ToString() == "Lahore Gulberg Branch");
            // Another customer's id gets no rows.
            Assert.Equal(0, T(H.GetBeneByID(Cmp, cust + 1, bene)).Rows.Count);
        }

        [Fact]
        public void GetBeneByID_TransAndGetRemBeneDet_AnswerTheTransferDetails()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            DataTable tr = T(H.GetBeneByID_Trans(Cmp, cust, bene));
            // Rate and cap come back as text with fixed decimals: six for the rate, two for the
            // maximum.
            Assert.Equal("76.500000", V(tr, "RATE"));
            Assert.Equal("10000.00", V(tr, "MAXAMT"));
            DataTable det = T(H.GetRemBeneDet(Cmp, cust, bene, 101));
            Assert.Equal("Hina Raza", V(det, "REM_NAME"));
            Assert.Equal("PKR", V(det, "CURRENCY"));
            // No points collected yet, so the balance is 0.
            Assert.Equal("0", V(det, "LPBALAMT"));
        }

        [Fact]
        public void BeneDeactivate_ADeactivatedBeneficiaryTakesNoTransferUntilItIsActiveAgain()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // A last argument of 1 deactivates and 0 reactivates; deactivating twice answers
            // SucessFlag 0.
            DataTable off = T(H.BeneDeactivate(Cmp, cust, bene, 1));
            Assert.Equal("1", V(off, "SucessFlag"));
            Assert.Equal("0", V(T(H.BeneDeactivate(Cmp, cust, bene, 1)), "SucessFlag"));
            // While inactive it drops out of the transfer lookup and the drop-down, and
            // AddRemittance refuses it with TempResponseStatus 0.
            Assert.Equal(0, T(H.GetBeneByID_Trans(Cmp, cust, bene)).Rows.Count);
            Assert.Equal(0, T(H.FetchBeneById_DLL(Cmp, cust)).Rows.Count);
            DataTable refused = Remit(cust, bene, "7650");
            Assert.Equal("0", V(refused, "TempResponseStatus"));
            Assert.Equal("Beneficiary not found or not active", V(refused, "AmtExceedStatusMsg"));
            Assert.Equal("1", V(T(H.BeneDeactivate(Cmp, cust, bene, 0)), "BEN_STATUS"));
            Assert.Equal("1", V(Remit(cust, bene, "7650"), "TempResponseStatus"));
        }

        [Fact]
        public void AddRemittance_PricesTheTransferAndKeepsItForItsOtp()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // 76500 PKR at 76.5 is 1000.00 QAR; the 10.00 charge is offset by a 10.00 discount, so
            // the net stays 1000.00.
            DataTable t = Remit(cust, bene, "76500");
            Assert.Equal("1", V(t, "TempResponseStatus"));
            Assert.Equal("1000.00", V(t, "RM_LCAMT"));
            Assert.Equal("10.00", V(t, "RM_CHRG1"));
            Assert.Equal("10.00", V(t, "RM_DISCOUNT"));
            Assert.Equal("1000.00", V(t, "RM_NETAMOUNT"));
            Assert.Matches("^[1-9][0-9]{5}$", V(t, "OTP"));
            DataTable list = T(H.GetTransactions(Cmp, cust));
            // The transfer is listed at once under its reference, still awaiting its OTP.
            Assert.Equal(V(t, "transactionId"), V(list, "txnRefNo"));
            Assert.Equal("Awaiting OTP", V(list, "StatusDesc"));
        }

        [Fact]
        public void AddRemittanceAndGetTransactionValidity_RefuseAmountsPastTheLimits()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // 795600 / 76.5 = 10400, above the 10000 cap, so AmtExceedStatus is 1.
            Assert.Equal("1", V(Remit(cust, bene, "795600"), "AmtExceedStatus"));
            // Redeeming 5 when no points have been collected gives status 5.
            Assert.Equal("5", V(Remit(cust, bene, "765", 5), "AmtExceedStatus"));
            // Nothing verified yet, so the answer is status 0 with an empty message.
            Assert.Equal("0,", Dal.GetTransactionValidity(Cmp, cust, 20000));
            // Two verified transfers of 765000 PKR, 10000 QAR each, reach the 20000 daily limit,
            // so even 1 more is refused with status 2, and so is a 100 QAR transfer.
            VerifiedTxn(cust, bene, "765000");
            VerifiedTxn(cust, bene, "765000");
            Assert.Equal("2,Daily limit of 20000 QAR exceeded", Dal.GetTransactionValidity(Cmp, cust, 1));
            Assert.Equal("2", V(Remit(cust, bene, "7650"), "AmtExceedStatus"));
            // Only the two verified transfers are listed; the refused ones were not stored.
            Assert.Equal(2, T(H.GetTransactions(Cmp, cust)).Rows.Count);
        }

        [Fact]
        public void verifyOTP_ConfirmsTheTransferOnlyWithItsLiveOtp()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // 15300 / 76.5 = 200 QAR, and the 10.00 charge with no discount makes the 210.00 net.
            DataTable t = Remit(cust, bene, "15300");
            long txn = long.Parse(V(t, "transactionId"));
            int otp = int.Parse(V(t, "OTP"));
            Assert.Equal("0", Who(H.verifyOTP(cust, txn, Cmp, Wrong(otp))));
            DataTable ok = T(H.verifyOTP(cust, txn, Cmp, otp));
            Assert.Equal(cust.ToString(), V(ok, "CustomerID"));
            Assert.Equal("210.00", V(ok, "NetAmount"));
            Assert.Equal("0", Who(H.verifyOTP(cust, txn, Cmp, otp)));
            // Status becomes 1 once the OTP is verified.
            Assert.Equal("1", V(T(H.GetTransactions(Cmp, cust)), "Status"));
        }

        [Fact]
        public void verifyTXNResendOTP_ReplacesTheTransfersOtp()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            DataTable t = Remit(cust, bene, "15300");
            long txn = long.Parse(V(t, "transactionId"));
            var req = new FetchResendOTPTxnRequest { CompanyCode = Cmp, txnRefNo = txn };
            // The resend answers a new OTP and the earlier one then fails; after verification a
            // second resend answers no rows.
            DataTable re = T(H.verifyTXNResendOTP(req));
            Assert.Equal("Usman Iqbal", V(re, "BeneName"));
            Assert.Equal("0", Who(H.verifyOTP(cust, txn, Cmp, int.Parse(V(t, "OTP")))));
            Assert.Equal(cust.ToString(), Who(H.verifyOTP(cust, txn, Cmp, int.Parse(V(re, "OTP")))));
            Assert.Equal(0, T(H.verifyTXNResendOTP(req)).Rows.Count);
        }

        [Fact]
        public void UpdatePayment_PaysOrFailsTheTransferAndAnswersItsReceipt()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            long txn = VerifiedTxn(cust, bene, "76500");
            // Compares an amount with the transfer's net: 1000 matches and gives 1, 1010 does not
            // and gives 0.
            Assert.Equal(1, Dal.GetTransactionValidityAmt(Cmp, txn, 1000));
            Assert.Equal(0, Dal.GetTransactionValidityAmt(Cmp, txn, 1010));
            // Response code 000 pays the transfer, and its payment id is kept and shown in the
            // details.
            DataTable r = T(H.UpdatePayment(Cmp, txn, "000", "Approved", 880011));
            Assert.Equal("Paid - In Process", V(r, "RM_STATUSNAME"));
            Assert.Equal("1000.00", V(r, "RM_AMTRECEIVED"));
            Assert.Equal("880011", V(Dal.GetTransactionDetails(Cmp, cust, txn.ToString()).Tables[0], "RM_PAYMENTID"));
            long other = VerifiedTxn(cust, bene, "7650");
            // A decline code marks the transfer Failed.
            Assert.Equal("Failed", V(T(H.UpdatePayment(Cmp, other, "51", "Declined", 880012)), "RM_STATUSNAME"));
        }

        [Fact]
        public void FILLLPLIST_ShowsThePointsOfPaidTransfersAndWhatWasRedeemed()
        {
            int cust = NewCustomer().Item1, bene = ActiveBene(cust);
            // Paying the 1000 QAR transfer collects 1000 points.
            H.UpdatePayment(Cmp, VerifiedTxn(cust, bene, "76500"), "0", "Approved", 880021);
            // A 10 QAR transfer that redeems 4 is accepted; points then show 4.00 redeemed and
            // 6.00 left, so 1000 points are worth 10.00 here.
            Assert.Equal("1", V(Remit(cust, bene, "765", 4), "TempResponseStatus"));
            string lp = H.FILLLPLIST(cust, Cmp);
            Assert.Equal("1000", V(T(lp, 0), "TotalPts"));
            Assert.Equal("4.00", V(T(lp, 0), "RedeemedAmt"));
            Assert.Equal("6.00", V(T(lp, 0), "BalAmt"));
            // The point history lists the redemption before the collection.
            Assert.Equal(new[] { "Redeemed", "Collected" }, R(T(lp, 1)).Select(r => r["LPTYPE"].ToString()));
        }

        [Fact]
        public void AddPromotion_InvitesAMobileOnceAndGetExistReferalListListsIt()
        {
            int cust = NewCustomer().Item1;
            string friend = "974" + Rnd(10000000, 99999999);
            // 1 invites the mobile; 2 means another customer already invited it; 3 means it
            // already belongs to a customer.
            Assert.Equal("1", H.AddPromotion(Cmp, cust, friend, "Join IXBE", "127.0.0.1"));
            Assert.Equal("2", H.AddPromotion(Cmp, NewCustomer().Item1, friend, "again", "127.0.0.1"));
            Assert.Equal("3", H.AddPromotion(Cmp, cust, NewCustomer().Item2, "a customer already", "127.0.0.1"));
            DataTable list = T(H.GetExistReferalList(cust, Cmp));
            Assert.Equal(1, list.Rows.Count);
            Assert.Equal(friend, V(list, "Mobile"));
            Assert.Equal("0", V(list, "ReferalStatus"));
        }

        [Fact]
        public void PromotionConfirmed_TheInvitedFriendConfirmsWhoReferredThem()
        {
            int cust = NewCustomer().Item1;
            string mobile = "974" + Rnd(10000000, 99999999);
            H.AddPromotion(Cmp, cust, mobile, "Join IXBE", "127.0.0.1");
            // The invited mobile registers as a customer, and PromotionReferalFriendList finds who
            // invited it.
            var friend = NewCustomer(mobile);
            DataTable who = T(H.PromotionReferalFriendList(Cmp, friend.Item2));
            Assert.Equal(cust.ToString(), V(who, "CustomerID"));
            Assert.Equal("Hina Raza", V(who, "CustomerName"));
            Assert.Equal("1", H.PromotionConfirmed(Cmp, cust, friend.Item1, friend.Item2, "WEB"));
            // Confirming twice answers 0, and afterwards the pending list is empty.
            Assert.Equal("0", H.PromotionConfirmed(Cmp, cust, friend.Item1, friend.Item2, "WEB"));
            Assert.Equal(0, T(H.PromotionReferalFriendList(Cmp, friend.Item2)).Rows.Count);
            DataTable mine = T(H.GetExistReferalList(cust, Cmp));
            // The referrer's list now shows the friend's customer id with status 1.
            Assert.Equal("1", V(mine, "ReferalStatus"));
            Assert.Equal(friend.Item1.ToString(), V(mine, "CustomerID"));
        }

        [Fact]
        public void SchoolLists_AnswerSchoolsFeesAndPayments()
        {
            Assert.Contains(R(T(H.FetchSchoolList_DLL(Cmp))), r => r["sclNameEng"].ToString() == "Al Noor Pakistani School");
            // For school 2 the first table holds the application fee rows and the second its two
            // fee lines.
            string fee = H.FetchApplSchFee(Cmp, 2);
            Assert.Equal("Quarterly", V(T(fee, 0), "ApplFee", 1));
            Assert.Equal(2, T(fee, 1).Rows.Count);
            int cust = NewCustomer().Item1;
            string regNo = "R" + Rnd(100000, 999999);
            string stud = V(Dal.StudentInsert(Cmp, 2, regNo, cust, "Sana Raza", "Grade 3", "B", 420, 2).Tables[0], "studSlNo");
            // The same registration number again reports DUPLICATE 1 in the second table.
            Assert.Equal("1", V(Dal.StudentInsert(Cmp, 2, regNo, cust, "Other", "Grade 3", "B", 420, 2).Tables[1], "DUPLICATE"));
            Assert.Equal("Al Noor Pakistani School", V(Dal.BindStudent(Cmp, cust), "schName"));
            DataTable items = new DataTable();
            // Each fee item pairs a student serial number with its fee.
            items.Columns.Add("slNo"); items.Columns.Add("Fees");
            items.Rows.Add(stud, "420");
            // 425 is what the payment later records as received, 5 above the 420 fee.
            long refNo = Dal.Insert_SCLFEETRANSACTION(Cmp, 0, "SCL", "2025", "WEB", 1, 0, DateTime.Now, 0, 2, 0, cust, cust,
                1, 0, 0, 4, 4, 425, 5, "April", 1, "insert", items, "PK", 1, "", "");
            // School fee references start at 5000000001.
            Assert.True(refNo >= 5000000001);
            DataTable grid = T(H.FetchSchFeeGrid(Cmp, 2));
            DataRow row = R(grid).First(r => r["refNo"].ToString() == refNo.ToString());
            Assert.Equal("Sana Raza", row["studName"].ToString());
            Assert.Equal("April", row["Period"].ToString());
            Assert.Equal("Pending", row["Status"].ToString());
            // UpdatePayment also settles school fee references, answering the amount received and
            // the registration number as BNAME.
            string paid = H.UpdatePayment(Cmp, refNo, "000", "Approved", 880031);
            Assert.Equal("425.00", V(T(paid, 0), "RM_AMTRECEIVED"));
            Assert.Equal(regNo, V(T(paid, 1), "BNAME"));
        }

        [Fact]
        public void DalMethodsNoHelperCalls_AnswerFromTheTables()
        {
            var c = NewCustomer();
            // A search by mobile alone finds the customer.
            DataTable found = Dal.SearchCustomer(Cmp, 0, "", "", "", "", c.Item2, "", "", "");
            Assert.Equal(c.Item1.ToString(), V(found, "REM_CODE"));
            string idNo = V(found, "REM_IDNO");
            // The duplicate check counts the ID number on insert but ignores the customer's own
            // record on update.
            Assert.Equal(1, Dal.CheckCustDup(Cmp, 1, idNo, "insert", 0));
            Assert.Equal(0, Dal.CheckCustDup(Cmp, 1, idNo, "update", c.Item1));
            Assert.Equal("SBIN0070001", V(Dal.FillBranch(Cmp, "21", 2001, "211"), "ROUTECODE"));
            DataTable ctl = Dal.GetBeneficiaryControls(Cmp, "PH", "PHP", 2, 302, 0, 0);
            // For PH with PHP and delivery type 2, the account number field is hidden.
            Assert.Equal("0", R(ctl).First(r => r["CONTROL"].ToString() == "BEN_DDACCNO")["VISIBLE"].ToString());
            Assert.Equal(1, Dal.InsertPromoDetail(Cmp, c.Item1.ToString(), "WEB", "127.0.0.1", "Firefox", "Linux"));
            // returnPwd answers eight letters or digits.
            Assert.Matches("^[A-Za-z0-9]{8}$", V(Dal.returnPwd(), "PASSWORD"));
            int bene = ActiveBene(c.Item1);
            // 22950 / 76.5 = 300 QAR.
            long txn = VerifiedTxn(c.Item1, bene, "22950");
            DataTable receipt = Dal.GetTransactionDetailsOT(Cmp, c.Item1, txn);
            Assert.Equal("22950.00", V(receipt, "RM_FCAMT"));
            // Verified but not paid.
            Assert.Equal("Awaiting Payment", V(receipt, "RM_STATUSNAME"));
        }
    }
}
