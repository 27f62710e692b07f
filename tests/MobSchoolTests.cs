/*
 * Exercises the school fee jobs over HTTP for a freshly onboarded parent. Children are added with
 * InsertStudent, fees are paid with InsertSchoolFeeTxn, and the payments are read back through
 * SchoolFeeList and FetchTXNSchoolReceipt. Call fills in the common fields and the signature,
 * using the field spellings each job expects, so tests give only the job's own fields. Payments
 * use school 2 and class 201 at 550 a month with an added charge of 5, so three months come to
 * 1650 + 5 = 1655.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile school fee jobs (group 7) over HTTP, for a parent registered through the onboarding jobs.</summary>
    public class MobSchoolTests
    {
        const string Co = "100", Dev = "DEV-SCHOOL";
        // A school job: the request r signed over dateStamp, company, method, customer, device
        static JObject Call(string method, string param, string custId, JObject r, string deviceField = "DeviceId")
        {
            // This signature puts the company before the method, unlike Receipt below, which signs
            // method, customer, company, device.
            r["signature"] = Api.Sign(Api.Key, Api.Today, Co, method, custId, Dev);
            r["serviceName"] = method; r["dateStamp"] = Api.Today; r[deviceField] = Dev;
            // InsertSchoolFeeTxn takes capitalised CompanyCode and CustomerID, while the other
            // school jobs take camel case.
            r[method == "InsertSchoolFeeTxn" ? "CompanyCode" : "companyCode"] = Co;
            r[method == "InsertSchoolFeeTxn" ? "CustomerID" : "customerID"] = custId;
            return Api.Call(method, param, r);
        }

        /// <summary>
        /// slNo "0" with no action adds a child. The InsertStudent tests show that an existing slNo
        /// updates that child and action "D" deletes it. The device field is sent as deviceId for
        /// this job.
        /// </summary>
        static JObject Student(string custId, string regNo, string name, string school = "2", string classId = "201",
                               string slNo = "0", string action = null)
        {
            return Call("InsertStudent", "objAddStud", custId, new JObject
            {
                ["regNo"] = regNo, ["studName"] = name, ["studStd"] = "Grade 1", ["studDiv"] = "B", ["fee"] = "550",
                ["schId"] = school, ["studstdID"] = classId, ["studSLNO"] = slNo, ["DBaction"] = action
            }, "deviceId");
        }

        static string NewStudent(string custId, string name)
        {
            // A random admission number keeps repeated runs from hitting the duplicate refusal.
            // studList holds all the parent's children, and the newest is taken as the last entry.
            return (string)Student(custId, "ADM" + Rnd(1000000, 9999999), name)["studList"].Last["studSlNo"];
        }

        static JObject Pay(string custId, string studId, int from, int to, string fees, string total)
        {
            // fees is the child's share, and total is fees plus the addCharge of 5. fromMonth and
            // toMonth are both included, so 1 to 3 is three months.
            return Call("InsertSchoolFeeTxn", "objSchoolTxn", custId, new JObject
            {
                ["schoolCode"] = "2", ["applfeeStrct"] = "2", ["applyfeeType"] = "0", ["annualfeeCheck"] = "0",
                ["fromMonth"] = from.ToString(), ["toMonth"] = to.ToString(), ["totalAmount"] = total, ["addCharge"] = "5",
                ["RefNo"] = "0", ["idType"] = "1",
                ["jsonString"] = new JArray(new JObject { ["slNo"] = studId, ["admNo"] = "", ["sName"] = "", ["Fees"] = fees, ["isCheck"] = "true" })
            });
        }

        static JObject Receipt(string custId, string refNo)
        {
            // Signs method, customer, company, device and sends cmpyCode, so it calls the service
            // directly instead of going through Call.
            return Api.Call("FetchTXNSchoolReceipt", "objReceipt", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "FetchTXNSchoolReceipt", custId, Co, Dev),
                serviceName = "FetchTXNSchoolReceipt", dateStamp = Api.Today, cmpyCode = Co, customerID = custId, DeviceId = Dev, txnRefNo = refNo
            });
        }

        [Fact]
        public void SchoolList_ListsTheSchools_AndRefusesABadSignature()
        {
            // Lists schools under customer 10001, which is not created in this test.
            JObject d = Call("SchoolList", "objSchool", "10001", new JObject());
            Assert.Equal(1, Code(d));
            JToken school = d["SchoolList"].Single(s => (string)s["schoolId"] == "1");
            Assert.Equal("Doha Pearl Indian School", (string)school["sclNameEng"]);
            Assert.Equal("Mr. Thomas Mathew", (string)school["sclContPerson"]);

            JObject bad = new JObject { ["signature"] = "x", ["serviceName"] = "SchoolList", ["dateStamp"] = Api.Today, ["companyCode"] = Co, ["customerID"] = "10001", ["DeviceId"] = Dev };
            // The same request with a wrong signature gives code 2.
            Assert.Equal(2, Code(Api.Call("SchoolList", "objSchool", bad)));
        }

        [Fact]
        public void SchoolApplFee_GivesStructuresChildrenClassesChargeAndPeriods()
        {
            string custId = NewCustomer().Id, studId = NewStudent(custId, "Meera");
            JObject d = Call("SchoolApplFee", "objSclAppFee", custId, new JObject { ["schoolCode"] = "2" });
            Assert.Equal(1, Code(d));
            Assert.Equal(new[] { "Monthly", "Quarterly", "Half Yearly", "Yearly" }, d["applFee"].Select(f => (string)f["ApplFee"]));
            Assert.Equal("Meera", (string)d["studData"].Single()["studName"]);
            Assert.Equal(studId, (string)d["studData"][0]["studSlNo"]);
            // Pairs each class id of school 2 with its monthly fee.
            Assert.Equal(new[] { "201:550.00", "202:650.00" }, d["schData"].Select(c => c["schDetId"] + ":" + c["schMonthFee"]));
            Assert.Equal("5.00", (string)d["schCharge"][0]["SchCharge"]);
            Assert.Equal(12, d["schFeeMonth"].Count());
            // Each quarter's MonID is its first month, so April to June is 4.
            Assert.Equal("4:April - June", d["schFeeQutr"][1]["MonID"] + ":" + d["schFeeQutr"][1]["MonName"]);
            Assert.Equal("July - December", (string)d["schFeeHalfyrly"][1]["MonName"]);
            Assert.Equal("January - December", (string)d["schFeeyrly"].Single()["MonName"]);
        }

        [Fact]
        public void InsertStudent_StoresTheChild()
        {
            string custId = NewCustomer().Id, regNo = "ADM" + Rnd(1000000, 9999999);
            JObject d = Student(custId, regNo, "Arjun");
            Assert.Equal(1, Code(d));
            Assert.Equal("0", (string)d["IsDuplicate"]);
            JToken child = d["studList"].Single();
            Assert.Equal(new[] { regNo, custId, "Arjun", "550.00", "201" },
                new[] { "studRegNo", "studParentId", "studName", "fee", "studStdId" }.Select(f => (string)child[f]));
        }

        [Fact]
        public void InsertStudent_RefusesADuplicateAdmissionNo_UpdatesAndDeletes()
        {
            string custId = NewCustomer().Id, regNo = "ADM" + Rnd(1000000, 9999999);
            string studId = (string)Student(custId, regNo, "Arjun")["studList"][0]["studSlNo"];
            // The same admission number under another name is flagged as a duplicate, and the list
            // still holds only the original child.
            JObject dup = Student(custId, regNo, "Other");
            Assert.Equal("1", (string)dup["IsDuplicate"]);
            Assert.Equal("Arjun", (string)dup["studList"].Single()["studName"]);

            Assert.Equal("Arjun K", (string)Student(custId, regNo, "Arjun K", slNo: studId)["studList"].Single()["studName"]);
            Student(custId, regNo, "Arjun K", slNo: studId, action: "D");
            JObject d = Call("SchoolApplFee", "objSclAppFee", custId, new JObject { ["schoolCode"] = "2" });
            // After the only child is deleted, studData comes back null, not an empty array.
            Assert.Equal(JTokenType.Null, d["studData"].Type);
        }

        [Fact]
        public void InsertSchoolFeeTxn_StoresThePaymentAndAnswersItsNumber()
        {
            string custId = NewCustomer().Id, studId = NewStudent(custId, "Zara");
            JObject d = Pay(custId, studId, 1, 3, "1650", "1655");
            Assert.Equal(1, Code(d));
            Assert.True(long.Parse((string)d["schoolFeeTxnNo"]) > 5000000000);
        }

        [Fact]
        public void InsertSchoolFeeTxn_RefusesAChildPaidForTheSameMonths()
        {
            string custId = NewCustomer().Id, studId = NewStudent(custId, "Zara");
            string first = (string)Pay(custId, studId, 1, 3, "1650", "1655")["schoolFeeTxnNo"];
            // Month 3 overlaps the paid 1 to 3, so the payment is refused with code 3, and the
            // answer names the earlier payment. Months 4 to 6 do not overlap and are accepted.
            JObject again = Pay(custId, studId, 3, 3, "550", "555");
            Assert.Equal(3, Code(again));
            Assert.Equal(first, (string)again["schoolFeeTxnNo"]);
            Assert.Equal(1, Code(Pay(custId, studId, 4, 6, "1650", "1655")));
        }

        [Fact]
        public void SchoolFeeList_ListsThePaymentsToTheSchool()
        {
            string custId = NewCustomer().Id, studId = NewStudent(custId, "Kabir");
            string refNo = (string)Pay(custId, studId, 7, 9, "1650", "1655")["schoolFeeTxnNo"];
            JObject d = Call("SchoolFeeList", "objSclFeeList", custId, new JObject { ["schoolCode"] = "2" });
            Assert.Equal(1, Code(d));
            // The list may also hold other parents' payments to school 2, so the row is picked by
            // its reference.
            JToken row = d["SchoolFeeList"].Single(r => (string)r["refNo"] == refNo);
            Assert.Equal(new[] { "Kabir", "Quarterly", "July - September", "1650.00" },
                new[] { "studName", "feeType", "Period", "Fees" }.Select(f => (string)row[f]));
        }

        [Fact]
        public void FetchTXNSchoolReceipt_ShowsThePayment_OnlyToItsParent()
        {
            string custId = NewCustomer().Id, studId = NewStudent(custId, "Isha");
            string refNo = (string)Pay(custId, studId, 10, 12, "1650", "1655")["schoolFeeTxnNo"];
            // Months 10 to 12 give 1650 in fees plus the 5 charge, for 1655.
            JObject d = Receipt(custId, refNo);
            Assert.Equal(1, Code(d));
            JToken r = d["TxnReceipt"].Single();
            Assert.Equal(new[] { refNo, "Al Noor Pakistani School", "10", "12", "1655.00", "5.00", "1650.00" },
                new[] { "refNo", "schName", "fromMonth", "toMonth", "totalAmount", "charge", "totalAmtNOCharge" }.Select(f => (string)r[f]));
            // jsonString lists each child covered by the payment with their share.
            Assert.Equal(studId + ":Isha:1650.00", string.Join(":", new[] { "studSlNo", "studName", "fee" }.Select(f => (string)d["jsonString"].Single()[f])));

            // The payment asked for by another parent, or an unknown reference, gives -1 rather
            // than a receipt.
            Assert.Equal(-1, Code(Receipt(NewCustomer().Id, refNo)));
            Assert.Equal(-1, Code(Receipt(custId, "1")));
        }
    }
}
