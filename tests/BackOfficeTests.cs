using System.Data;
using System.Linq;
using IXBENEX.Commonclasses;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>The back office's lookups (CommonUtilClass, group 13), called in-process as the back office calls them.</summary>
    public class BackOfficeTests
    {
        /// <summary>
        /// The company the seeded rows belong to, the same code the web requests send as "100";
        /// company 999 stands for one with no rows at all.
        /// </summary>
        const int Co = 100;
        /// <summary>
        /// Static, so every test in the class uses this one instance; the pool test further down
        /// builds its own.
        /// </summary>
        static readonly CommonUtilClass bo = new CommonUtilClass();

        // Column c of every row, joined with ","
        static string Col(DataTable t, int c = 0)
        {
            // Rows are joined in the order the method answers them, so Equal and StartsWith also
            // check the ordering. A table with no rows gives "", which is what the empty-filter
            // assertions expect. Callers split the result on ',' before Contains so that only
            // whole values match, never part of a longer one.
            return string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[c].ToString()));
        }

        /// <summary>
        /// Covers the company-wide lists; the last part checks that each list is filtered by
        /// company, not just by kind.
        /// </summary>
        [Fact]
        public void ListsAnswerTheRowsStoredForTheCompany()
        {
            // shared reference data (countries, currencies, products, payout banks)
            Assert.Contains("Qatar", Col(bo.FillCountry(Co), 1).Split(','));
            // StartsWith checks the leading rows and their order, but lets further rows follow.
            Assert.StartsWith("IN,PK,PH", Col(bo.FillCountryProd(Co)));
            Assert.StartsWith("201,101,102,301,302", Col(bo.FillCountryProduct(Co), 2));
            Assert.StartsWith("INR,PHP,PKR", Col(bo.FillProductCountry(Co)));
            Assert.Contains("QAR", Col(bo.FillCurrency(Co)).Split(','));
            Assert.Equal("IXBE Exchange W.L.L.", bo.FillCompanyDetails(Co).Rows[0]["NAME"]);
            Assert.StartsWith("101,102,201,301,302", Col(bo.GetAllProduct(Co)));
            Assert.Contains("1002", Col(bo.FillBenBank(Co)).Split(','));
            Assert.Contains("United Bank Limited", Col(bo.FillCOMMISIONBANKDETAILS(Co), 2).Split(','));
            // lookup lists (one kind each)
            Assert.Equal("Family Support,Education,Medical Expenses,Savings", Col(bo.FillPOT(Co), 1));
            Assert.Equal("Salary,Business Income,Savings", Col(bo.FillSOI(Co), 1));
            Assert.Equal("Qatar ID,Passport,National ID Card", Col(bo.GetAllIdType(Co), 1));
            Assert.Equal("Bank Transfer,Cash Pickup", Col(bo.FillDelType(Co), 1));
            Assert.Equal("IFSC,SWIFT", Col(bo.FillRouteType(Co), 1));
            Assert.Equal("Savings,Current", Col(bo.FillAccType(Co), 1));
            Assert.Equal("Administrator,Teller,Compliance", Col(bo.FillUSERGROUP(Co), 1));
            Assert.Equal("GCC,South Asia,South East Asia,North Africa", Col(bo.FillRegion(Co), 1));
            Assert.Equal("Doha,Industrial Area,Northern Qatar", Col(bo.FillArea(Co), 1));
            Assert.Equal("Head Office,Branch", Col(bo.FillEnType(Co), 1));
            Assert.Equal("Doha Branches,Outstation Branches", Col(bo.FillBRANCHGROUP(Co), 1));
            Assert.Equal("Salary Remittance,Family Maintenance,Business", Col(bo.GETACCTPURPOSETYPE(Co), 1));
            Assert.Equal("1,2,3", Col(bo.GetMessage(Co)));
            // the company's staff, entities, banks, accounts, agents and clients
            Assert.Equal("admin,priya,bilal", Col(bo.FillUSER(Co), 1));
            Assert.Equal("Head Office,Industrial Area Branch,Al Khor Branch", Col(bo.FillENTIY(Co), 1));
            Assert.Equal("1", Col(bo.FILLENTITYONLINE(Co)));
            Assert.Equal("1,3", Col(bo.FILLUSERONLINE(Co)));
            Assert.Equal("2", Col(bo.GETCASHIER(Co, 1)));
            Assert.Equal("CBQ,QNB", Col(bo.FillBank(Co)));
            // Only the row count is checked here, not the contents.
            Assert.Equal(12, bo.FillACCOUNT(Co).Rows.Count);
            Assert.Equal("1000,1100,1200,5000", Col(bo.FillMAINACCOUNT(Co)));
            Assert.Equal("5001", Col(bo.GetBankChrgAcc(Co)));
            Assert.Equal("3,1,2", Col(bo.FillCorrespodentBank(Co)));
            Assert.Equal("5,4", Col(bo.GetAgentDet(Co)));
            Assert.Equal("B,B,B,A,A,A,A,A", Col(bo.FillBranchDealAgent(Co)));
            Assert.Equal("Al Noor Trading W.L.L.,Doha Construction Company", Col(bo.GetClientDet(Co), 1));
            Assert.Equal("1,2,3", Col(bo.GetSRC(Co)));
            Assert.Equal(17, bo.FillMenuItem(Co).Rows.Count);
            // another company has none of them
            foreach (DataTable t in new[] { bo.FillPOT(999), bo.FillUSER(999), bo.FillBank(999), bo.FillACCOUNT(999), bo.GetAllProduct(999),
                                            bo.FillCountryProd(999), bo.GetAgentDet(999), bo.FillMenuItem(999), bo.FillENTIY(999) })
                Assert.Equal(0, t.Rows.Count);
        }

        [Fact]
        public void FilteredListsAnswerOnlyTheRowsOfTheirFilter()
        {
            // Each call passes a parent key (country, state, city, region, bank or currency) and
            // must answer only that key's children.
            Assert.Equal("Khyber Pakhtunkhwa,Punjab,Sindh", Col(bo.FillState(Co, "PK"), 1));
            Assert.Equal("Lahore,Rawalpindi", Col(bo.FillDISTRICT(Co, "11"), 1));
            Assert.Equal("Aluva,Kochi,Mumbai", Col(bo.FillCity(Co, "IN"), 1));
            Assert.Equal("Aluva,Kochi", Col(bo.FillDistrictBYCity(Co, "211"), 1));
            Assert.Equal("PH", Col(bo.FillCountryBYReg(Co, "3")));
            Assert.Equal("PKR", Col(bo.FillCurrencyBasedCountry(Co, "PK")));
            Assert.Equal("PHP", Col(bo.GetCurrencyByCntry(Co, "PH")));
            // A country with no currency row answers an empty table, so Col gives "".
            Assert.Equal("", Col(bo.GetCurrencyByCntry(Co, "BD")));
            Assert.Equal("INR", Col(bo.GetSettelmentCurrency(Co, "IN")));
            Assert.Equal("5,2", Col(bo.GetSettelmentAgent(Co, "INR")));
            Assert.Equal("1,2", Col(bo.FillDeliveryType(Co, "PH", "PHP")));
            Assert.Equal("1", Col(bo.FillDeliveryType(Co, "IN", "INR")));
            Assert.Equal("3001,3002", Col(bo.FillCurrencyByBank(Co, "PHP")));
            Assert.Equal("INR", Col(bo.GetCurrencyByBank(Co, 2002)));
            Assert.Equal("101,102", Col(bo.FILLPRODUCTBYBANK(Co, 1002)));
            Assert.Equal("1,2", Col(bo.FillAccountType(Co, "IN")));
            Assert.Equal("", Col(bo.FillAccountType(Co, "QA")));
            // accounts and cheques
            Assert.Equal("1101,1102", Col(bo.FillSUBACCOUNT(Co, "1100")));
            Assert.Equal("1202", Col(bo.PDTFILLACCOUNT(Co, "INR")));
            Assert.Equal("INR", Col(bo.FillCurrencyAccount(Co, "1202")));
            // FillCACC answers an int, not a table: 1 for an account that exists, 0 for an unknown
            // number such as 4242.
            Assert.Equal(1, bo.FillCACC(Co, 1201));
            Assert.Equal(0, bo.FillCACC(Co, 4242));
            Assert.Equal("100002,100003", Col(bo.getChequeNo(Co, "QNB")));
            // employees by number or name; for a new user only those without one
            Assert.Equal("502", Col(bo.FillEMPLOYEE(Co, 0, "Nair")));
            Assert.Equal("503", Col(bo.FillEMPLOYEE(Co, 503, null)));
            // FillEMPLOYEEUM lists only employees with no user, so employee 502 answers nothing.
            Assert.Equal("504", Col(bo.FillEMPLOYEEUM(Co, 0, "")));
            Assert.Equal("", Col(bo.FillEMPLOYEEUM(Co, 502, "")));
            // sources by type and status, the next reference of a source at a branch, parameters
            Assert.Equal("1,2", Col(bo.GetSource(Co, "DIGITAL", 1)));
            Assert.Equal("", Col(bo.GetSource(Co, "DIGITAL", 0)));
            // The same source answers a different next reference at each of the two pairs of
            // arguments.
            Assert.Equal("5001", Col(bo.GetRefNo(Co, 1, 3)));
            Assert.Equal("1", Col(bo.GetRefNo(Co, 3, 3)));
            Assert.Equal("10000", Col(bo.GetParameterValue(Co, 1, 1), 2));
            Assert.Equal("", Col(bo.GetParameterValue(Co, 2, 1), 2));
        }

        [Fact]
        public void MenuOfAUserGroupAndOfAUserAtHisBranch()
        {
            // FillMenu answers two tables: the group's menu headings (name in column 1) and the
            // ids of the items under them.
            DataSet teller = bo.FillMenu(Co, 2);
            Assert.Equal("Remittance,Dashboard", Col(teller.Tables[0], 1));
            Assert.Equal("21,22,91,94", Col(teller.Tables[1]));
            // RetreiveMenu also takes the user's branch; at another branch the item table is
            // empty.
            DataSet compliance = bo.RetreiveMenu(Co, 3, 1);
            Assert.Equal("2,3,9", Col(compliance.Tables[0]));
            Assert.Equal("23,31,32,91,92,93", Col(compliance.Tables[1]));
            // not his branch, or no such group: no menu
            Assert.Equal(0, bo.RetreiveMenu(Co, 3, 2).Tables[1].Rows.Count);
            Assert.Equal(0, bo.FillMenu(Co, 7).Tables[1].Rows.Count);
        }

        [Fact]
        public void PrivilegeIsGrantedThroughTheUsersGroupAtHisEntityAndRefusedOtherwise()
        {
            // Arguments run user, menu item, right, company, entity; the answer is 1 for granted
            // and 0 for refused.
            Assert.Equal(1, bo.GetPrivilege(2, 21, 2, Co, 2));   // teller: add on New Remittance at his branch
            Assert.Equal(0, bo.GetPrivilege(2, 21, 3, Co, 2));   // no edit right
            Assert.Equal(0, bo.GetPrivilege(2, 31, 1, Co, 2));   // no right on AML Review
            Assert.Equal(0, bo.GetPrivilege(2, 21, 2, Co, 1));   // not his entity
            Assert.Equal(1, bo.GetPrivilege(1, 14, 4, Co, 1));   // administrator
            Assert.Equal(0, bo.GetPrivilege(9, 21, 1, Co, 1));   // no such user
            // each check gives its connection back: more pages checking than the pool holds
            var pages = Enumerable.Range(0, 101).Select(i => new CommonUtilClass()).ToList();
            Assert.All(pages, p => Assert.Equal(1, p.GetPrivilege(2, 21, 2, Co, 2)));
            // failed logins since the last successful one
            DataSet failed = bo.GETFAILEDLOGIN(Co, 2);
            Assert.Equal("2", Col(failed.Tables[0]));
            Assert.Equal("10.0.2.99,10.0.2.15", Col(failed.Tables[1], 1));
            Assert.Equal("0", Col(bo.GETFAILEDLOGIN(Co, 1).Tables[0]));
        }

        [Fact]
        public void MarketRateIsStoredAndReadBack_RatesAnswerForTheCurrency()
        {
            // Rnd(1, 99) gives 1 to 98, so the rate lies between 15.01 and 15.98 (e.g. 37 gives
            // 15.37), and a rerun most likely writes a value different from the one stored before.
            decimal rate = 15 + Rnd(1, 99) / 100m;
            Assert.Equal(rate, (decimal)bo.MARKETRATEPROCESS(Co, 302, rate, "UPDATE").Rows[0]["PDT_MARKETRATE"]);
            // A SELECT passes rate 0, which is not used; the value read back must be the one just
            // written.
            DataRow read = bo.MARKETRATEPROCESS(Co, 302, 0, "SELECT").Rows[0];
            Assert.Equal(rate, (decimal)read["PDT_MARKETRATE"]);
            Assert.Equal("PHP", read["CUR_CODE"]);
            // An unknown product updates nothing and answers no row.
            Assert.Equal(0, bo.MARKETRATEPROCESS(Co, 999, rate, "UPDATE").Rows.Count);

            DataRow pkr = bo.GetCurrencyRate(Co, "PKR").Rows[0];
            Assert.Equal(76.5m, (decimal)pkr["RATE"]);
            Assert.Equal(76.9m, (decimal)pkr["COST_RATE"]);
            // Column 1 holds the operator for the currency pair; a pair with no stored rule
            // answers no row.
            Assert.Equal("*", Col(bo.GetCurrOperator(Co, "QAR", "INR", "TT", "NORMAL"), 1));
            Assert.Equal(0, bo.GetCurrOperator(Co, "PKR", "INR", "TT", "NORMAL").Rows.Count);

            // Table 0 holds the foreign amount: 500 × 76.5 = 38250. Table 1 holds the charge,
            // which is 10.00 at 500 but 15.00 at 1500, so it depends on the amount.
            DataSet value = bo.GetRateValue(Co, "TT", "NORMAL", "PKR", 1002, 101, 0, 2, 500m);
            Assert.Equal(38250m, (decimal)value.Tables[0].Rows[0]["FC_AMOUNT"]);
            Assert.Equal("10.00", Col(value.Tables[1]));
            Assert.Equal("15.00", Col(bo.GetRateValue(Co, "TT", "NORMAL", "PKR", 1002, 101, 0, 2, 1500m).Tables[1]));
        }

        // A customer registered on the app (AddNewCustomer) with its ID documents in (DocUpload), then verified
        static Cust NewCustomer()
        {
            // verify is false so that the documents go in before the registration OTP is verified;
            // the upload's answer is not checked.
            Cust c = Api.NewCustomer("Joy", "Reyes", verify: false);
            Api.Call("DocUpload", "DocUploadData", new
            {
                signature = Api.Sign(Api.SourceKey, Api.Today, "DocUpload", "100", c.Device, c.Id),
                serviceName = "DocUpload", dateStamp = Api.Today, CompanyCode = "100", DeviceId = c.Device, customerPreRegID = c.Id,
                idFrontBase64 = "RlJPTlQ=", idBackBase64 = "QkFDSw==", idSelfieBase64 = "U0VMRg=="
            });
            // Verification comes last, as in the app, with the OTP AddNewCustomer answered.
            VerifyNewCust(c);
            return c;
        }

        // An active Philippines bank-transfer beneficiary (product 301) of the customer
        static string Bene(Cust c)
        {
            // These fields replace the matching default Pakistan fields in NewBene's request
            // through JObject.Merge; the other defaults stay.
            return NewBene(c, new { destinationCountry = "PH", product = "301", BeneCurrency = "PHP", BeneMobileNo = "639171234567", BeneBeneficiaryBank = "3001",
                BeneBeneficiaryBranch = "300101", BeneAcIBANNo = "001234567890", BeneFirstName = "Ana", BeneLastName = "Reyes", BeneNationality = "PH" });
        }

        [Fact]
        public void DashboardListsTodaysTransactionsAndTheWidgetsOfTheUsersGroup()
        {
            Cust c = NewCustomer();
            c.Bene = Bene(c);
            // Neither remittance gets its OTP confirmed, so both stay awaiting OTP; only the 10000
            // one is large enough to show as an AML hit.
            string big = Txn(Remit(c, "10000")), small = Txn(Remit(c, "100"));
            DataTable today = bo.GETTransForDashboard(Co, 1);
            // DataTable.Select compares the reference unquoted, as a number. REM_CODE holds an
            // int, so the id is parsed before comparing; the string would not equal it.
            Assert.Equal(int.Parse(c.Id), today.Select("TXNREFNO = " + big)[0]["REM_CODE"]);
            Assert.Equal("Ana Reyes", today.Select("TXNREFNO = " + small)[0]["BENE_NAME"]);
            Assert.Equal("Awaiting OTP", today.Select("TXNREFNO = " + small)[0]["STATUS_NAME"]);
            string aml = Col(bo.GETAmlHitTrans(Co, 1));
            Assert.Contains(big, aml.Split(','));
            Assert.DoesNotContain(small, aml.Split(','));
            Assert.DoesNotContain(big, Col(bo.GETFailedTransForDashboard(Co, 1)).Split(','));
            Assert.Equal("BDO Unibank", Col(bo.Fill_CustAgent(Co, int.Parse(c.Id)), 1));

            // The widgets depend on the user's group: group 3 gets three widgets (names in column
            // 1), group 2 two (ids), and the unknown group 9 none.
            Assert.Equal("Today's Transactions,Failed Transactions,AML Hits", Col(bo.GETDASHBOARDWIDGET(Co, 3), 1));
            Assert.Equal("91,94", Col(bo.GETDASHBOARDWIDGET(Co, 2)));
            Assert.Equal(0, bo.GETDASHBOARDWIDGET(Co, 9).Rows.Count);
        }

        [Fact]
        public void CrmListsFollowTheRepresentative_MailReachesTheCustomer()
        {
            Cust c = NewCustomer();
            string id = c.Id;
            // AddContactUs is signed with Key, not SourceKey, and its answer is not checked; the
            // CRM lists below show it was stored.
            Api.Call("AddContactUs", "contactUsReq", new
            {
                serviceName = "AddContactUs", dateStamp = Api.Today, companyCode = "100", deviceId = c.Device, name = "Joy", mobile = c.Mobile,
                reasonType = "3", description = "Please call me back", signature = Api.Sign(Api.Key, Api.Today, "AddContactUs", c.Mobile, "100", c.Device)
            });
            Assert.Contains(id, Col(bo.GetCustomer(Co)).Split(','));
            Assert.Equal("Please call me back", bo.CRMRESPONSE(Co).Select("REM_CODE = " + id)[0]["DESCRIPTION"]);
            // documents in, call-back asked: on every user's lists until someone represents the customer
            Assert.Contains(id, Col(bo.GETCUST_COPYID_CONFIRM(Co, 1)).Split(','));
            Assert.Contains(id, Col(bo.GETCALLBACKCUST(Co, 1).Tables[0], 1).Split(','));
            Assert.Equal(0, bo.FILLRELATEDSTAFF(Co, int.Parse(id)).Rows.Count);
            // The call both assigns the representative and answers the message naming him; an
            // unknown user 9 gets no row and no assignment.
            Assert.Contains("Bilal Khan", (string)bo.NOTIFYREPRESENTATIVE(Co, 3, int.Parse(id)).Rows[0]["MESSAGE"]);
            Assert.Equal("3", Col(bo.FILLRELATEDSTAFF(Co, int.Parse(id))));
            Assert.Contains(id, Col(bo.GETCUST_COPYID_CONFIRM(Co, 3)).Split(','));
            Assert.Contains(id, Col(bo.GETCALLBACKCUST(Co, 3).Tables[0], 1).Split(','));
            Assert.DoesNotContain(id, Col(bo.GETCUST_COPYID_CONFIRM(Co, 1)).Split(','));
            Assert.DoesNotContain(id, Col(bo.GETCALLBACKCUST(Co, 1).Tables[0], 1).Split(','));
            Assert.DoesNotContain(id, Col(bo.GETKOCCUSTOMER(Co, 3)).Split(','));   // his ID has no expiry date
            Assert.Equal(0, bo.NOTIFYREPRESENTATIVE(Co, 9, int.Parse(id)).Rows.Count);

            // mail: the customer's address, the bulk-mail list, and a mail sent through the mail server
            Assert.Equal(c.Email, bo.GetRemMailDet(Co, int.Parse(id)).Rows[0]["EMAIL"]);
            Assert.Contains(c.Email, Col(bo.GETMAILDETAILS(), 3).Split(','));
            // GetMailStatus answers a status text instead of throwing; a bad address answers the
            // failure text checked below.
            Assert.Equal("Mail Sent Successfully", bo.GetMailStatus(c.Email, "Your representative", "<p>Dear Joy Reyes (" + id + "), meet Bilal Khan.</p>"));
            // The customer id inside the body makes the match unique among mails sent by other
            // tests; WaitFor gives up after 60 polls of 500 ms.
            string mail = Api.WaitFor("mail/new", "(" + id + "), meet");
            Assert.Contains("Subject: Your representative", mail);
            Assert.Contains("To: " + c.Email, mail);
            Assert.Equal("Mail Failure,Please check Account", bo.GetMailStatus("not an address", "x", "x"));
        }
    }
}
