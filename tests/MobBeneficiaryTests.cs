/*
 * Drives the beneficiary operations over HTTP for customers newly made by NewCustomer. Bene builds
 * the body shared by add and update and signs it with Api.Key over date, method, customer, company
 * and device, appending the beneficiary id only for updates. Add, List, Verify, Resend and Delete
 * each wrap one operation, Listed re-reads the stored list, and Status reads ApiResponse.Message.
 * Tests chain these calls: add, verify or resend the OTP that the add answered, then read back or
 * delete. The order of calls within a test therefore matters.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile beneficiary jobs (group 4) over HTTP, on a customer registered through the onboarding jobs.</summary>
    public class MobBeneficiaryTests
    {
        /// <summary>
        /// Company and device used by Bene, List, Verify and Delete; Resend takes the device as an
        /// argument so a foreign device can be tried.
        /// </summary>
        const string Cmp = "100", Device = "DEV-BENE-1";
        /// <summary>
        /// A null beneId means an add: the signature leaves out the id, and BeneID is sent as null.
        /// With an id, the id is signed last, which is the update shape. Only the first name and
        /// account vary, so the duplicate check can be hit or avoided.
        /// </summary>
        static object Bene(string custId, string method, string beneId, string first, string account)
        {
            return new
            {
                signature = beneId == null ? Api.Sign(Api.Key, Api.Today, method, custId, Cmp, Device)
                                           : Api.Sign(Api.Key, Api.Today, method, custId, Cmp, Device, beneId),
                serviceName = method, dateStamp = Api.Today, CompanyCode = Cmp, CustomerID = custId, DeviceId = Device,
                BeneID = beneId, destinationCountry = "PK", product = "101", BeneCurrency = "PKR", BeneDeliveryType = "1",
                BeneMobileNo = "923001234567", BeneBeneficiaryBank = "1002", BeneBeneficiaryBranch = "100201",
                BeneAcIBANNo = account, BeneFirstName = first, BeneLastName = "Khan", BeneAcctype = "1",
                BeneCustRelCode = "5", BeneCustRel = "Sister", BeneNationality = "PK", BeneDOB = "1995-03-14",
                BeneIdtype = "3", BeneIdNo = "35202-1234567-1", BeneAdrs = "Gulberg III", BeneCity = "Lahore",
                Email = "sara@mail.example"
            };
        }

        static JObject Add(string custId, string first, string account)
        {
            // The answer carries the BenID and OTP that later steps of a test reuse.
            return Api.Call("AddBeneficiary", "addBeneficiaryRequest", Bene(custId, "AddBeneficiary", null, first, account));
        }

        static JObject List(string custId)
        {
            return Api.Call("FetchBeneficiaryList", "fetchBeneficiaryRequest", new
            {
                signature = Api.Sign(Api.Key, Api.Today, Cmp, "FetchBeneficiaryList", custId),
                serviceName = "FetchBeneficiaryList", dateStamp = Api.Today, CustomerID = custId, CompanyCode = Cmp, DeviceID = Device
            });
        }

        static JToken Listed(string custId, string beneId)
        {
            // Returns null when beneData is not an array, for example when the list is null or
            // refused, or when no row has that BENESERIALNO; the as cast avoids an exception in
            // that case.
            return (List(custId)["beneData"] as JArray ?? new JArray()).FirstOrDefault(b => (string)b["BENESERIALNO"] == beneId);
        }

        static JObject Verify(string custId, string beneId, string otp)
        {
            return Api.Call("VerifyOTPWithBene", "verifyOTP", new
            {
                signature = Api.Sign(Api.SourceKey, otp, Api.Today, Device, "VerifyOTPWithBene", Cmp, beneId, custId),
                serviceName = "VerifyOTPWithBene", dateStamp = Api.Today, DeviceId = Device, CompanyCode = Cmp,
                OTP = otp, BeneficiaryID = beneId, CustomerID = custId
            });
        }

        static JObject Resend(string custId, string beneId, string device)
        {
            return Api.Call("ResendOTPWithBene", "resendOTP", new
            {
                signature = Api.Sign(Api.SourceKey, Api.Today, device, "ResendOTPWithBene", Cmp),
                serviceName = "ResendOTPWithBene", dateStamp = Api.Today, DeviceId = device, CompanyCode = Cmp,
                BeneficiaryID = beneId, CustomerID = custId
            });
        }

        static JObject Delete(string custId, string beneId)
        {
            // Reuses the addBeneficiaryRequest parameter name; the beneficiary goes as BeneSlNo
            // and is also the last signed value.
            return Api.Call("DeleteBeneficiary", "addBeneficiaryRequest", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "DeleteBeneficiary", custId, Cmp, Device, beneId),
                serviceName = "DeleteBeneficiary", dateStamp = Api.Today, CompanyCode = Cmp, CustomerID = custId,
                DeviceId = Device, BeneSlNo = beneId
            });
        }

        static string Status(JObject answer)
        {
            // These tests expect SUCCESS or FAILURE here; where the reason matters, they read
            // Details instead.
            return (string)answer["ApiResponse"]["Message"];
        }

        [Fact]
        public void AddBeneficiary_StoresItForTheCustomerWithAnOtp()
        {
            string cust = NewCustomer().Id;
            JObject res = Add(cust, "Sara", "100200300400");
            Assert.Equal("SUCCESS", Status(res));
            Assert.Equal("1", (string)res["SucessFlag"]);
            Assert.Equal("Sara Khan", (string)res["BenName"]);
            Assert.Equal("Bilal Ahmed", (string)res["CustName"]);
            // Six digits without a leading zero.
            Assert.Matches("^[1-9][0-9]{5}$", (string)res["OTP"]);
            JToken listed = Listed(cust, (string)res["BenID"]);
            // A new beneficiary is stored with BEN_STATUS 0; the verify test expects 1 after the
            // OTP is accepted.
            Assert.Equal("0", (string)listed["BEN_STATUS"]);
            Assert.Equal("100200300400", (string)listed["ACCNO"]);
        }

        [Fact]
        public void FetchBeneficiaryList_ShowsTheCustomersBeneficiariesAndTheLists()
        {
            string cust = NewCustomer().Id;
            string beneId = (string)Add(cust, "Ayesha", "555566667777")["BenID"];
            JObject res = List(cust);
            Assert.Equal("SUCCESS", Status(res));
            // Single requires that a new customer with one add has exactly one beneficiary listed.
            JToken bene = ((JArray)res["beneData"]).Single();
            Assert.Equal(beneId, (string)bene["BENESERIALNO"]);
            Assert.Equal("Ayesha", (string)bene["FIRSTNAME"]);
            Assert.Equal("United Bank Limited", (string)bene["BENEFICIARYBANK"]);
            Assert.Equal("Lahore Gulberg Branch", (string)bene["BRANCHNAME"]);
            Assert.Equal("Pakistan", (string)bene["DESTINATIONCOUNTRY"]);
            Assert.Contains(res["DestinationCountry"], c => (string)c["CODE"] == "PK");
            // The rate is compared as a string, so its six-decimal format is part of the check.
            Assert.Contains(res["rateandcharge"], r => (string)r["BC"] == "PKR" && (string)r["Normal"] == "76.500000");
            Assert.Equal("20000", (string)res["TransactionLimit"][0]["DayLimit"]);
            Assert.Equal("0", (string)res["BeneTrans"][0]["TransactionCount"]);
            Assert.Equal("FAILURE", Status(List("C" + cust)));   // a customer id that is not a number
        }

        [Fact]
        public void UpdateBeneficiary_ChangesTheStoredBeneficiary()
        {
            string cust = NewCustomer().Id;
            string beneId = (string)Add(cust, "Hina", "111122223333")["BenID"];
            // Same body as the add but with beneId, so the signature gains the id; only the
            // account number changes.
            JObject res = Api.Call("UpdateBeneficiary", "updateBeneRequest", Bene(cust, "UpdateBeneficiary", beneId, "Hina", "999988887777"));
            Assert.Equal("SUCCESS", Status(res));
            Assert.Equal("999988887777", (string)Listed(cust, beneId)["ACCNO"]);
        }

        [Fact]
        public void DeleteBeneficiary_TakesItOffTheList_Once()
        {
            string cust = NewCustomer().Id;
            string beneId = (string)Add(cust, "Zara", "444455556666")["BenID"];
            JObject res = Delete(cust, beneId);
            Assert.Equal("SUCCESS", Status(res));
            Assert.Equal("1", (string)res["SucessFlag"]);
            Assert.Null(Listed(cust, beneId));
            // Deleting the same id a second time must fail.
            Assert.Equal("FAILURE", Status(Delete(cust, beneId)));
        }

        [Fact]
        public void VerifyOTPWithBene_ActivatesTheBeneficiary_AndTheOtpIsSpent()
        {
            string cust = NewCustomer().Id;
            JObject added = Add(cust, "Maryam", "777788889999");
            string beneId = (string)added["BenID"], otp = (string)added["OTP"];
            // Picks a value that is sure to differ from the real OTP.
            string wrong = otp == "123456" ? "654321" : "123456";
            Assert.Equal("OTP is Failed", (string)Verify(cust, beneId, wrong)["ApiResponse"]["Details"]);
            JObject res = Verify(cust, beneId, otp);
            Assert.Equal("SUCCESS", Status(res));
            Assert.Equal(cust, (string)res["customerId"]);
            Assert.Equal("1", (string)Listed(cust, beneId)["BEN_STATUS"]);
            // The OTP is spent once accepted, so using it again must fail.
            Assert.Equal("FAILURE", Status(Verify(cust, beneId, otp)));
        }

        [Fact]
        public void ResendOTPWithBene_GivesANewOtpThatReplacesTheOldOne()
        {
            Cust c = NewCustomer();
            string cust = c.Id;
            JObject added = Add(cust, "Nadia", "123123123123");
            string beneId = (string)added["BenID"], first = (string)added["OTP"];
            // Signed correctly for another customer's device, so the refusal shows the device must
            // belong to the beneficiary's customer.
            Assert.Equal("FAILURE", Status(Resend(cust, beneId, NewCustomer().Device)));
            JObject res = Resend(cust, beneId, c.Device);
            Assert.Equal("SUCCESS", Status(res));
            Assert.Equal(cust, (string)res["customerId"]);
            // A resent OTP comes inside CustomerMail[0], not at the top level as it does from Add.
            string second = (string)res["CustomerMail"][0]["OTP"];
            Assert.Matches("^[1-9][0-9]{5}$", second);
            // The two OTPs can coincide by chance; only when they differ can the old one be
            // checked as void.
            if (second != first)
                Assert.Equal("FAILURE", Status(Verify(cust, beneId, first)));
            Assert.Equal("SUCCESS", Status(Verify(cust, beneId, second)));
            // Once the OTP is verified none is pending, so a further resend fails.
            Assert.Equal("FAILURE", Status(Resend(cust, beneId, c.Device)));
        }

        [Fact]
        public void Beneficiary_DuplicatesForeignRecordsAndBadSignaturesAreRefused()
        {
            Cust o = NewCustomer();
            string cust = NewCustomer().Id, other = o.Id;
            string beneId = (string)Add(cust, "Fatima", "246824682468")["BenID"];
            // The same name and account again; SucessFlag 3 marks the duplicate.
            JObject dup = Add(cust, "Fatima", "246824682468");
            Assert.Equal("Beneficiary already exist.", (string)dup["ApiResponse"]["Details"]);
            Assert.Equal("3", (string)dup["SucessFlag"]);
            Assert.Equal("FAILURE", Status(Delete(other, beneId)));
            Assert.Equal("FAILURE", Status(Resend(other, beneId, o.Device)));
            // The refused requests from the other customer must leave the beneficiary in place.
            Assert.NotNull(Listed(cust, beneId));
            JObject forged = JObject.FromObject(Bene(cust, "AddBeneficiary", null, "Omar", "135713571357"));
            // Only the signature is replaced, so the refusal can come only from authentication.
            forged["signature"] = "x";
            JObject bad = Api.Call("AddBeneficiary", "addBeneficiaryRequest", forged);
            Assert.Equal("Authentication is failed", (string)bad["ApiResponse"]["Details"]);
        }
    }
}
