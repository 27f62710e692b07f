/*
 * Drives the mobile remittance jobs over HTTP. Each test makes a fresh customer with one
 * beneficiary, sends transfers through Remit, and reads the results back through the listing,
 * receipt and status jobs. Requests share company code 100 and the customer's device, and most are
 * signed over date, method, customer, company and device in that order. The usual chain is Remit,
 * then ResendTxn for an OTP, then VerifyTxn with it, then UpdateTxn, each step using the reference
 * Txn took from the earlier answer. The amounts checked below follow from the 76.50 rate and the
 * 10 or 15 QAR charge.
 */
using System;
using System.Data;
using System.Linq;
using IXBENEX.MobDAL;
using IXBENEX.MobHelper;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile rates and remittances (group 5) over HTTP, for a customer and a Pakistan bank-transfer
    /// beneficiary (product 101, PKR 76.50, charge 10 QAR up to 1000, 15 above) made through the
    /// onboarding and beneficiary jobs.</summary>
    public class MobRemittanceTests
    {
        const string Cmp = "100";

        // A customer and its beneficiary c.Bene (the helper checks no signature for Remittance, FetchBeneficiaryRate, APIRate)
        static Cust NewCustomer(bool verifyBene = true)
        {
            // Passing verifyBene false leaves a beneficiary that Remit refuses with "Beneficiary
            // not found", as the limits test shows.
            Cust c = Api.NewCustomer();
            c.Bene = NewBene(c, verify: verifyBene);
            return c;
        }

        // The receipt-style requests: key chain dateStamp, serviceName, customerID, companyCode, deviceId
        static object Listing(string method, Cust c)
        {
            // The property names are the wire field names, so DeviceId keeps its capital D here
            // while other jobs use other spellings.
            return new
            {
                signature = Api.Sign(Api.Key, Api.Today, method, c.Id, Cmp, c.Device), serviceName = method, dateStamp = Api.Today,
                customerID = c.Id, companyCode = Cmp, DeviceId = c.Device
            };
        }

        static JArray Transactions(Cust c)
        {
            // The DisplayTransactionStatus test shows the newest transfer comes first, so index 0
            // is the customer's latest transfer.
            return (JArray)Api.Call("DisplayTransactionStatus", "objTransactionStatus", Listing("DisplayTransactionStatus", c))["Transactions"];
        }

        [Fact]
        public void DisplayRate_ListsTheStoredRates()
        {
            // The customer id and device are made up here rather than created through onboarding,
            // and the call still answers code 1.
            var c = new Cust { Id = "10001", Device = "DEV-RATE" };
            JObject d = Api.Call("DisplayRate", "objRate", Listing("DisplayRate", c));
            Assert.Equal(1, Code(d));
            JToken pkr = d["Rate"].Single(r => (string)r["BC"] == "PKR");
            Assert.Equal(76.5m, (decimal)pkr["Normal"]);
            // 76.9 is 0.4 above the normal 76.5, the same margin APIRate reports for the
            // beneficiary.
            Assert.Equal(76.9m, (decimal)pkr["IBRRate"]);
            Assert.Equal("*", (string)pkr["Opr"]);
            // A wrong signature comes back as code 2 in the answer rather than as an HTTP failure.
            Assert.Equal(2, Code(Api.Call("DisplayRate", "objRate", new { signature = "bad", serviceName = "DisplayRate", dateStamp = Api.Today,
                customerID = "1", companyCode = Cmp, DeviceId = "x" })));
        }

        [Fact]
        public void FetchBeneficiaryRate_QuotesTheSlabChargeAndThePkrRebate()
        {
            Cust c = NewCustomer();
            // Quotes by local amount only, with FCAmount "0", and sends a signature that is not
            // computed.
            Func<string, JToken> quote = lc => Api.Call("FetchBeneficiaryRate", "objbeneRate", new
            {
                signature = "unchecked", serviceName = "FetchBeneficiaryRate", dateStamp = Api.Today, customerID = c.Id,
                companyCode = Cmp, DeviceId = c.Device, beneficiaryID = c.Bene, LCAmount = lc, FCAmount = "0"
            });
            // The two amounts sit either side of the 1000 QAR boundary between the two charge
            // slabs.
            JToken small = quote("500"), big = quote("1200");
            Assert.Equal(76.5m, (decimal)small["BeneRate"][0]["TellerRate"]);
            Assert.Equal(10m, (decimal)small["BeneRate"][0]["CustChg"]);
            // The rebate flag is 0 at 500 and 1 at 1200, and the FetchTXNReceipt test shows the
            // effect: the 15 charge is matched by a 15 discount.
            Assert.Equal(0, (int)small["BeneRate"][0]["REBSTS"]);
            Assert.Equal(15m, (decimal)big["BeneRate"][0]["CustChg"]);
            Assert.Equal(1, (int)big["BeneRate"][0]["REBSTS"]);
            Assert.Equal(2, ((JArray)big["SlabCharge"]).Count);
            Assert.Equal(4, ((JArray)big["Purpose"]).Count);
        }

        [Fact]
        public void APIRate_GivesTheRateInputsForTheBeneficiary()
        {
            Cust c = NewCustomer();
            JObject d = Api.Call("APIRate", "objAPIRaterequest", new
            {
                signature = "unchecked", serviceName = "APIRate", dateStamp = Api.Today, companyCode = Cmp, remCode = c.Id,
                deviceUID = c.Device, correspondent = "1", product = "101", beneSLNo = c.Bene
            });
            Assert.Equal(1, Code(d));
            JToken input = d["rateInput"][0];
            Assert.Equal("PK", (string)input["DestCountry"]);
            Assert.Equal("PKR", (string)input["PayCurName"]);
            Assert.Equal("UBL", (string)input["BankAssCodeValue"]);
            Assert.Equal(76.5m, (decimal)input["offlineRate"]);
            Assert.Equal(0.4m, (decimal)input["margin"]);
        }

        [Fact]
        public void Remittance_StoresTheTransferAtTheStoredRateAwaitingItsOtp()
        {
            Cust c = NewCustomer();
            // 500 QAR at 76.50 gives 500 × 76.5 = 38250.00 PKR as Amount, while LCAmnt keeps the
            // 500 that was sent.
            JObject d = Remit(c, "500");
            string txn = Txn(d);
            // Right after Remit the status is "0", which the listing shows as Awaiting OTP.
            Assert.Equal("0", (string)d["TxnDetail"][0]["TxnStatus"]);
            JToken t = Transactions(c).Single();
            Assert.Equal(txn, (string)t["txnRefNo"]);
            Assert.Equal("38250.00", (string)t["Amount"]);
            Assert.Equal("500.00", (string)t["LCAmnt"]);
            Assert.Equal("Awaiting OTP", (string)t["StatusDesc"]);
        }

        [Fact]
        public void ResendOTPWithTXN_AnswersANewOtpForTheTransfer()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "300"));
            JObject d = ResendTxn(c, txn);
            Assert.Equal(1, Code(d));
            Assert.Equal(txn, (string)d["txnId"]);
            // Six digits with no leading zero.
            Assert.Matches("^[1-9][0-9]{5}$", Otp(d));
            Assert.Equal("Sara Khan", (string)d["CustomerMail"][0]["BeneName"]);
            Assert.Equal("Bilal Ahmed", (string)d["CustomerMail"][0]["REM_FULLNAME"]);
        }

        [Fact]
        public void VerifyOTPWithTXN_ConfirmsTheTransfer()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "300"));
            // The OTP comes from a resend, because only the resend answer carries the code.
            JObject d = VerifyTxn(c, txn, Otp(ResendTxn(c, txn)));
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["customerId"]);
            // Verification moves the listed status from Awaiting OTP to Awaiting Payment.
            Assert.Equal("Awaiting Payment", (string)Transactions(c)[0]["StatusDesc"]);
        }

        [Fact]
        public void RemittanceUpdateStatus_SetsTheStatusOfTheConfirmedTransfer()
        {
            Cust c = NewCustomer();
            string txn = Confirmed(c, "300");
            // Status "2" on a confirmed transfer reads back in the listing as "Paid - In Process".
            JObject d = UpdateTxn(c, txn, "2");
            Assert.Equal(1, Code(d));
            Assert.Equal(txn, (string)d["transactionId"]);
            Assert.Equal("Paid - In Process", (string)Transactions(c)[0]["StatusDesc"]);
        }

        [Fact]
        public void FetchTXNReceipt_ShowsTheTransferWithItsChargeAndRebate()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "1200"));
            // The envelope is built by hand so that ip and BrowserAgent sit at top level beside
            // objReceipt. The receipt object spells the company field cmpyCode.
            var body = new JObject
            {
                ["objReceipt"] = JObject.FromObject(new
                {
                    signature = Api.Sign(Api.Key, Api.Today, "FetchTXNReceipt", c.Id, Cmp, c.Device), serviceName = "FetchTXNReceipt",
                    dateStamp = Api.Today, customerID = c.Id, cmpyCode = Cmp, DeviceId = c.Device, txnRefNo = txn
                }),
                ["ip"] = "127.0.0.1", ["BrowserAgent"] = "xunit"
            };
            JToken r = Post("FetchTXNReceipt", body)["TxnReceipt"].Single();
            Assert.Equal(txn, (string)r["txnRefNo"]);
            // 1200 × 76.5 = 91800.00 PKR. Above 1000 the charge is 15, and the rebate adds a 15
            // discount, so NetAmount stays at the 1200.00 sent.
            Assert.Equal("91800.00", (string)r["PayoutAmt"]);
            Assert.Equal("15.00", (string)r["Charge"]);
            Assert.Equal("15.00", (string)r["Discount"]);
            Assert.Equal("1200.00", (string)r["NetAmount"]);
            Assert.Equal("United Bank Limited", (string)r["BeneBank"]);
            Assert.Equal("Education", (string)r["PurposeOfTran"]);
        }

        [Fact]
        public void AddTransReceipt_AnswersTheReceiptData()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "500"));
            // This signature adds the transaction reference as a last element, and custid goes as
            // a number.
            Func<string, JObject> receipt = id => Api.Call("AddTransReceipt", "TransReceipt", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "AddTransReceipt", c.Id, Cmp, c.Device, id), serviceName = "AddTransReceipt",
                dateStamp = Api.Today, companyCode = Cmp, deviceId = c.Device, custid = long.Parse(c.Id), transrefno = id
            });
            JObject d = receipt(txn);
            Assert.Equal(1, Code(d));
            Assert.Equal("Receipt_" + txn + ".pdf", (string)d["Pdfname"]);
            // DtValues is a JSON string inside the JSON answer, so it is parsed a second time.
            JToken row = JArray.Parse((string)d["DtValues"]).Single();
            // 500 plus the 10 QAR charge gives 510, with no rebate at this amount.
            Assert.Equal(510m, (decimal)row["RM_NETAMOUNT"]);
            Assert.Equal("Sara Khan", (string)row["RM_BENNAME"]);
            // An unknown reference gives code 3.
            Assert.Equal(3, Code(receipt("1")));
        }

        [Fact]
        public void DisplayTransactionStatus_ListsTheCustomersTransfersNewestFirst()
        {
            Cust c = NewCustomer();
            string first = Txn(Remit(c, "100")), second = Txn(Remit(c, "200"));
            JArray list = Transactions(c);
            Assert.Equal(new[] { second, first }, list.Select(t => (string)t["txnRefNo"]));
            Assert.Equal("PKR", (string)list[0]["Currency"]);
            Assert.Equal("Pakistan", (string)list[0]["Destination"]);
        }

        [Fact]
        public void PKRRebateCheck_AnswersForTheCustomersBeneficiary()
        {
            Cust c = NewCustomer();
            // Calls the data layer directly instead of going through HTTP.
            Func<string, DataTable> check = bene => new Mobile_TORNENO_DAL().PKRRebateCheck(new PKRRebCheckRequest
                { CompanyCode = Cmp, RemitterID = c.Id, BenSerialNO = bene, DeviceId = c.Device });
            DataRow row = check(c.Bene).Rows[0];
            Assert.Equal("1", row["ISPKRAPPLICABLE"]);
            Assert.Equal(750m, Convert.ToDecimal(row["PKRLIMITLC"]));
            // 57375 is the 750 QAR limit times the 76.5 rate.
            Assert.Equal(57375m, Convert.ToDecimal(row["HIGHERLIMITFC"]));
            // A beneficiary number that is not this customer's gives no rows at all rather than a
            // row marked not applicable.
            Assert.Equal(0, check("1").Rows.Count);
        }

        [Fact]
        public void VerifyOTPWithTXN_RefusesAWrongReplacedOrSpentOtp()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "300"));
            // The second resend replaces the first, so only live should verify.
            string replaced = Otp(ResendTxn(c, txn)), live = Otp(ResendTxn(c, txn));
            // If the two resends happened to give the same code, a fixed code is sent instead of
            // the replaced one.
            Assert.Equal(3, Code(VerifyTxn(c, txn, replaced == live ? "100000" : replaced)));
            // 999999 is a wrong code unless it is the live one, in which case 999998 is used.
            Assert.Equal(3, Code(VerifyTxn(c, txn, live == "999999" ? "999998" : "999999")));
            Assert.Equal(1, Code(VerifyTxn(c, txn, live)));
            // A code that has already verified is refused the second time.
            Assert.Equal(3, Code(VerifyTxn(c, txn, live)));
            // Once the transfer is confirmed, a further resend fails.
            Assert.Equal("Resent OTP is failed", Details(ResendTxn(c, txn)));
        }

        [Fact]
        public void ResendOTPWithTXN_OnlyForAKnownTransferFromTheCustomersDevice()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "300"));
            // The right transfer asked for from a device other than the customer's is refused,
            // with the same text as an unknown reference.
            Assert.Equal("Resent OTP is failed", Details(ResendTxn(c, txn, "DEV-OTHER")));
            Assert.Equal("Resent OTP is failed", Details(ResendTxn(c, "1")));
            Assert.Equal("Authentication is failed", Details(Api.Call("ResendOTPWithTXN", "resendOTP", new
            {
                signature = "bad", serviceName = "ResendOTPWithTXN", dateStamp = Api.Today, CompanyCode = Cmp, DeviceId = c.Device, txnRefNo = txn
            })));
        }

        [Fact]
        public void Remittance_RefusesAMissingOrUnverifiedBeneficiaryAndAmountsOverTheLimits()
        {
            Cust c = NewCustomer(false);
            Func<JObject, string> refused = d =>
            {
                Assert.Equal("Transaction failed", Details(d));
                // Joins status and message, so a refusal reads like "0:Beneficiary not found".
                return (string)d["TxnDetail"][0]["AmtExceedStatus"] + ":" + (string)d["TxnDetail"][0]["AmtExceedStatusMsg"];
            };
            Assert.Equal("0:Beneficiary not found", refused(Remit(c, "300")));
            Assert.Equal("0:Beneficiary not found", refused(Remit(c, "300", "1")));
            // Switches to a customer with a verified beneficiary so the amount checks are reached.
            c = NewCustomer();
            // 10001 in one transfer is refused with status 1, while 9000 below is accepted.
            Assert.StartsWith("1:", refused(Remit(c, "10001")));
            Txn(Remit(c, "9000"));
            Txn(Remit(c, "9000"));
            // 9000 + 9000 = 18000 is accepted, and 2500 more would make 20500, over the 20000
            // daily limit, so status 2.
            Assert.Equal("2:Daily limit of 20000 QAR exceeded", refused(Remit(c, "2500")));
        }

        [Fact]
        public void RemittanceUpdateStatus_RefusesMissingFinalOrUnconfirmedTransfers()
        {
            Cust c = NewCustomer();
            string txn = Txn(Remit(c, "300"));
            // On a transfer still awaiting its OTP, status 2 is refused but status 4 is taken.
            // After that, a change to 1 is refused, as is any change to unknown reference "1".
            Assert.Equal(2, Code(UpdateTxn(c, txn, "2")));
            Assert.Equal(1, Code(UpdateTxn(c, txn, "4")));
            Assert.Equal(2, Code(UpdateTxn(c, txn, "1")));
            Assert.Equal(2, Code(UpdateTxn(c, "1", "4")));
            // The fourth argument replaces the signature, and this job's refusal text differs from
            // the "Authentication is failed" of other jobs.
            Assert.Equal("Signature verification failed", Details(UpdateTxn(c, Confirmed(c, "300"), "2", "bad")));
        }
    }
}
