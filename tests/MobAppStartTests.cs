/*
 * Exercises the mobile app-start and reference-data operations of the running service over HTTP,
 * with one xUnit test per operation. Most tests build a request through Api.Call and sign it with
 * Api.Sign over the same date stamp, company code, service name and device or customer values that
 * the request carries. They then read the answered lists one column at a time with Col. CustList
 * holds the signing order shared by the bank, state, district and branch lists. The last three
 * tests use Post and a raw SOAP call to Send, and the two Update tests write data and read it back
 * through a fetch, so they rely on what the service has stored.
 */
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile jobs group 1: app start and reference data, through the running service.</summary>
    public class MobAppStartTests
    {
        /// <summary>
        /// Device id sent with the requests of this class; BuildVer uses it as its default, and
        /// CustList always signs and sends it.
        /// </summary>
        const string Dev = "g1-device";
        /// <summary>
        /// Customer id that CustList signs and sends, and that the other requests with a customerID
        /// or CustomerID field carry.
        /// </summary>
        const string Cust = "10001";
        /// <summary>
        /// Read once when the class is initialised, so every request made here carries the same
        /// date stamp, and that is also the value each signature is computed over.
        /// </summary>
        static readonly string Date = Api.Today;
        /// <summary>
        /// Projects one field of each row of the array d[list] into strings, in the order the
        /// service answered them; for example, Col(d, "MobBranch", "BRNAME") gives the branch
        /// names. If the key is absent, d[list] is null and Select throws, so tests call it only
        /// where a list is expected.
        /// </summary>
        static string[] Col(JObject d, string list, string col) { return d[list].Select(r => (string)r[col]).ToArray(); }

        /// <summary>
        /// Calls CheckBuildVersion with parameter name vers. Unless a signature is passed, it signs
        /// with Api.SourceKey over date, device id, service name and company 100, in that order, so
        /// passing deviceId changes both the field sent and what gets signed. An explicit signature
        /// lets a test send one that does not match the fields.
        /// </summary>
        static JObject BuildVer(string build, string signature = null, string deviceId = Dev)
        {
            string sig = signature ?? Api.Sign(Api.SourceKey, Date, deviceId, "CheckBuildVersion", "100");
            return Api.Call("CheckBuildVersion", "vers", new { signature = sig, deviceId, serviceName = "CheckBuildVersion",
                dateStamp = Date, companyCode = "100", buildVer = build, platformVer = "ANDROID", mobileModel = "Pixel 7", mobileVer = "14" });
        }

        /// <summary>The lists signed over dateStamp, cmpyCode, serviceName, customerID, DeviceId (banks, states, districts, branches).</summary>
        static JObject CustList(string method, string param, object fields)
        {
            // Starts from the caller's fields, such as cou and ProductCode, and then sets the
            // shared fields, so a caller field with one of those names would be overwritten.
            JObject req = JObject.FromObject(fields);
            req["serviceName"] = method; req["dateStamp"] = Date; req["cmpyCode"] = "100"; req["customerID"] = Cust; req["DeviceId"] = Dev;
            // Signed with Api.Key rather than SourceKey, over date, company, method, customer and
            // device; this order differs from BuildVer's.
            req["signatureReceived"] = Api.Sign(Api.Key, Date, "100", method, Cust, Dev);
            return Api.Call(method, param, req);
        }

        /// <summary>
        /// Each row pairs a build with the status code and details expected; code 5 is the only
        /// case for which no download URL is checked.
        /// </summary>
        [Theory]
        [InlineData("1.2.0", 1, "Allow")]
        [InlineData("1.1.0", 2, "Allow with partial")]
        [InlineData("1.0.0", 3, "Critical")]
        [InlineData("9.9.9", 5, "Invalid version")]
        public void CheckBuildVersion_AnswersTheBuildsStatus(string build, int code, string details)
        {
            JObject d = BuildVer(build);
            Assert.Equal(code, Code(d));
            Assert.Equal(details, Details(d));
            // An invalid version is not expected to carry a store URL, so the URL prefix is
            // checked only for the other codes.
            if (code != 5)
                Assert.StartsWith("https://play.google.com/", (string)d["BuildVer"]["URL"]);
        }

        [Fact]
        public void Requests_WithAnEmptyRequiredFieldOrAWrongSignature_AreRefused()
        {
            // The empty device id is sent and also signed, so the signature still matches, and the
            // refusal must come from the empty required field rather than from authentication.
            JObject empty = BuildVer("1.2.0", deviceId: "");
            Assert.Equal("INVALID REQUEST", Details(empty));
            // Signs over company 101 while the request still sends 100, so all fields are well
            // formed but the signature does not match them.
            JObject wrong = BuildVer("1.2.0", signature: Api.Sign(Api.SourceKey, Date, Dev, "CheckBuildVersion", "101"));
            Assert.Equal("Authentication is failed", Details(wrong));
            // A refused call answers BuildVer as a JSON null rather than leaving it out.
            Assert.True(wrong["BuildVer"].Type == JTokenType.Null);
        }

        [Fact]
        public void FetchTermCondition_AnswersTheTermsOfTheType()
        {
            // Signed with SourceKey over date, device, service name and company; Phone and type
            // are sent but not signed.
            JObject d = Api.Call("FetchTermCondition", "objReq", new { signature = Api.Sign(Api.SourceKey, Date, Dev, "FetchTermCondition", "100"),
                Phone = "55512345", DeviceId = Dev, serviceName = "FetchTermCondition", dateStamp = Date, CompanyCode = "100", type = "REMIT" });
            Assert.Equal(1, Code(d));
            Assert.Equal("REMIT", (string)d["Type"]);
            Assert.Contains("Transfers are paid out", (string)d["Description"]);
        }

        [Fact]
        public void SpnosorList_FindsSponsorsByName()
        {
            // No signature is sent, and CompanyCode and Type go as numbers; the lower-case search
            // text is expected to find exactly one sponsor.
            JObject d = Api.Call("SpnosorList", "sponsorListReq", new { deviceId = Dev, serviceName = "SpnosorList", dateStamp = Date,
                CompanyCode = 100, Type = 1, SponsorName = "doha" });
            Assert.Equal(new[] { "Doha Construction Company" }, Col(d, "Sponsor", "sponsorName"));
        }

        [Fact]
        public void FetchContactus_AnswersTheCompanysContactDetails()
        {
            // The signature is only a dash, so the test expects this operation to answer without a
            // valid signature.
            JObject d = Api.Call("FetchContactus", "FetchContact", new { signature = "-", serviceName = "FetchContactus", dateStamp = Date,
                CompanyCode = "100", DeviceID = Dev });
            Assert.Contains("IXBE Exchange W.L.L.", (string)d["conatctus"]);
            Assert.Contains("+974 4400 0000", (string)d["conatctus"]);
        }

        [Fact]
        public void FetchRegistrationRequest_AnswersTheRegistrationLists()
        {
            // Signed with Api.Key over date, company, method and device, the same order that
            // FetchMobileBranch uses.
            JObject d = Api.Call("FetchRegistrationRequest", "fetchRegistrationRequest", new { signature = Api.Sign(Api.Key, Date, "100",
                "FetchRegistrationRequest", Dev), serviceName = "FetchRegistrationRequest", dateStamp = Date, CompanyCode = "100", DeviceID = Dev });
            Assert.Equal(1, Code(d));
            Assert.Contains("Pakistani", Col(d, "Nationality", "COUNME"));
            Assert.Contains("Passport", Col(d, "IDType", "IDNAME"));
            Assert.Contains("Salary", Col(d, "SOI", "SOIName"));
            Assert.Contains("Engineer", Col(d, "Profession", "ProfName"));
            Assert.Contains("Manpower Agency", Col(d, "SubSponsor", "SubSponsorName"));
            Assert.Contains("Philippines", Col(d, "CountryOfIssue", "CountryIssueName"));
            Assert.Contains("Spouse", Col(d, "Relation", "relname"));
            // Language is compared in full and in order, while the other lists are checked only
            // for one known entry each.
            Assert.Equal(new[] { "English", "Arabic" }, Col(d, "Language", "LANG"));
        }

        [Fact]
        public void FetchMobileBranch_AnswersTheCompanysBranches()
        {
            JObject d = Api.Call("FetchMobileBranch", "fetchMobBr", new { signature = Api.Sign(Api.Key, Date, "100", "FetchMobileBranch", Dev),
                serviceName = "FetchMobileBranch", dateStamp = Date, CompanyCode = "100", DeviceID = Dev });
            // Exact equality, so both the set of branches and their order are part of what is
            // checked.
            Assert.Equal(new[] { "Head Office", "Industrial Area Branch", "Al Khor Branch" }, Col(d, "MobBranch", "BRNAME"));
        }

        [Fact]
        public void FetchUBLBranchList_FindsUBLBranchesByName()
        {
            // Also sent with a dash as signature; a lower-case part of a branch name is expected
            // to match exactly one branch id.
            JObject d = Api.Call("FetchUBLBranchList", "FetchUBLBranchListData", new { signatureReceived = "-", serviceName = "FetchUBLBranchList",
                dateStamp = Date, cmpyCode = "100", customerID = Cust, DeviceId = Dev, country = "PK", branchName = "lahore" });
            Assert.Equal(new[] { "100201" }, Col(d, "UBLBranchList", "BRANCHID"));
            Assert.Equal("UBL", (string)d["UBLBranchList"][0]["BANKCODE"]);
        }

        [Fact]
        public void FetchParameter_AnswersTheBeneficiaryFieldsOfTheProduct()
        {
            // Nine values after the key, in this order: date, company, method, product, customer,
            // device, currency, delivery type, country. The request carries the same values under
            // its own names, such as PdtCode and ContryCode.
            string sig = Api.Sign(Api.SourceKey, Date, "100", "FetchParameter", "102", Cust, Dev, "PKR", "2", "PK");
            JObject d = Api.Call("FetchParameter", "FetchParameterData", new { signature = sig, serviceName = "FetchParameter", dateStamp = Date,
                CompanyCode = "100", PdtCode = "102", CustomerID = Cust, DeviceID = Dev, CurrCode = "PKR", DeliveryType = "2", ContryCode = "PK" });
            Assert.Equal(1, Code(d));
            // The first BankBranchEdit row echoes the product code sent as PdtCode.
            Assert.Equal("102", (string)d["BankBranchEdit"][0]["Code"]);
            Assert.Contains("FIRSTNAME", Col(d, "PersonalDetails", "FLD_ID"));
            Assert.Contains("IDNO", Col(d, "IDDetails", "FLD_ID"));
            Assert.All(Col(d, "PersonalAccountDetails", "VBEN_FLAG"), v => Assert.Equal("0", v)); // cash pickup: no account
            Assert.Equal(new[] { "Savings", "Current" }, Col(d, "AccType", "NME"));
        }

        [Fact]
        public void FetchProductList_AnswersTheProductsForCountryCurrencyAndDelivery()
        {
            // Signed with Api.Key over date, company and method, then currency, delivery type and
            // destination country, in the same order as the three fields sent.
            JObject d = Api.Call("FetchProductList", "fetchProductRequest", new { signatureReceived = Api.Sign(Api.Key, Date, "100", "FetchProductList",
                "PKR", "2", "PK"), serviceName = "FetchProductList", dateStamp = Date, cmpyCode = "100", currency = "PKR", DeliveryType = "2", DestCountry = "PK" });
            Assert.Equal(new[] { "102" }, Col(d, "product", "prodCode"));
            // The limit is compared as a string, so its two-decimal format is part of the check.
            Assert.Equal("5000.00", (string)d["product"][0]["MaxMobLimit"]);
            Assert.Equal("Cash Pickup", (string)d["product"][0]["devlryType"]);
        }

        [Fact]
        public void FetchBankListByCou_AnswersTheCountrysBanks_OrNoBank()
        {
            JObject d = CustList("FetchBankListByCou", "reqBank", new { cou = "IN", ProductCode = "201" });
            Assert.Equal(new[] { "Federal Bank", "HDFC Bank", "State Bank of India" }, Col(d, "beneBank", "BANKNAME"));
            // No product code is sent here; code 3 together with a null beneBank is the expected
            // answer for a country without banks.
            JObject none = CustList("FetchBankListByCou", "reqBank", new { cou = "QA" });
            Assert.Equal(3, Code(none));
            Assert.True(none["beneBank"].Type == JTokenType.Null);
        }

        [Fact]
        public void FetchStateListByBank_AnswersTheStatesWithBranchesOfTheBank()
        {
            JObject d = CustList("FetchStateListByBank", "reqState", new { bankCode = "1003" });
            Assert.Equal(new[] { "Punjab", "Sindh" }, Col(d, "beneState", "NME"));
        }

        [Fact]
        public void FetchDistListByState_AnswersTheDistrictsWithBranchesOfTheBank()
        {
            // Both the state and the bank are sent, so the districts are narrowed to branches of
            // that bank in that state.
            JObject d = CustList("FetchDistListByState", "reqDist", new { beneStateCode = "11", beneBankCode = "1003" });
            Assert.Equal(new[] { "Rawalpindi" }, Col(d, "beneDistrict", "NME"));
        }

        [Fact]
        public void FetchBranchListByBank_FindsTheBranchByIFSC_OrAnswersNoBranch()
        {
            // The swiftCode field carries the IFSC-style branch code, and a match answers both the
            // branch name and its id.
            JObject d = CustList("FetchBranchListByBank", "reqBranch", new { country = "IN", currency = "INR", deliveryType = "1", swiftCode = "SBIN0070002" });
            Assert.Equal(new[] { "Mumbai Fort" }, Col(d, "branch", "BRNAME"));
            Assert.Equal("200102", (string)d["branch"][0]["BRANCHID"]);
            // This request also leaves out deliveryType, so it differs from the first in two
            // fields, not only in the branch code.
            JObject none = CustList("FetchBranchListByBank", "reqBranch", new { country = "IN", currency = "INR", swiftCode = "SBIN0099999" });
            Assert.Equal("Please enter correct IFSC code or Branch Name", Details(none));
        }

        [Fact]
        public void FetchTransferMode_AnswersTheBanksModes()
        {
            // Sent with a dash as signature; the three modes are expected in exactly this order.
            JObject d = Api.Call("FetchTransferMode", "objTransferModeRequest", new { signatureReceived = "-", serviceName = "FetchTransferMode",
                dateStamp = Date, cmpyCode = "100", cou = "IN", DeviceId = Dev, customerID = Cust, BankCode = "2002" });
            Assert.Equal(new[] { "IMPS", "NEFT", "RTGS" }, Col(d, "TransferModes", "CODE"));
        }

        [Fact]
        public void GetEzeRemitBankData_ListsTheBanksForTheScheduler()
        {
            // Post sends an empty JSON object; Single fails the test unless exactly one row has
            // bank code 3002, so a duplicate stored row would also fail it.
            DataRow bpi = T((string)Post("GetEzeRemitBankData", new JObject())).Select("BankCode = 3002").Single();
            Assert.Equal("BPI", bpi["BankAssignCode"]);
            Assert.Equal("PHP", bpi["Currency"]);
        }

        [Fact]
        public void UpdateEzrTransferModes_StoresTheModes_ThatGetEzeRemitBankTransferModeDataAnswers()
        {
            // The table name and column names become element names in the XML that the service
            // reads as DtEzeRemit.
            var dt = new DataTable("Modes");
            dt.Columns.Add("CODE"); dt.Columns.Add("NAME");
            // CODE and NAME get the same text for each mode.
            foreach (string m in new[] { "INSTAPAY", "PESONET", "QRPH" }) dt.Rows.Add(m, m);
            var sb = new StringBuilder();
            // No XML declaration is written, so the string can be sent as the whole SOAP message.
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // Envelope and Body go in the SOAP envelope namespace; the operation element uses
                // the namespace that the SOAPAction passed to Send repeats.
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", null);
                w.WriteStartElement("UpdateEzrTransferModes", "http://tempuri.org/");
                // The plain parameters become child elements in this order: country, currency,
                // BankCode, BankAssignCode.
                foreach (var p in new[] { new[] { "country", "PH" }, new[] { "currency", "PHP" }, new[] { "BankCode", "3002" }, new[] { "BankAssignCode", "BPI" } })
                    w.WriteElementString(p[0], p[1]);
                w.WriteStartElement("DtEzeRemit");
                ((IXmlSerializable)dt).WriteXml(w);
                // WriteEndDocument closes every element still open, from DtEzeRemit out to
                // Envelope.
                w.WriteEndDocument();
            }
            // Nothing in this answer is checked; the read-back below is what shows the modes were
            // stored.
            Send(Api.Url.TrimEnd('/'), sb.ToString(), "text/xml", "http://tempuri.org/UpdateEzrTransferModes");

            string xml = (string)Post("GetEzeRemitBankTransferModeData", new JObject());
            // The modes of bank 3002 are sorted before the comparison, so stored order does not
            // matter, but any extra stored mode for that bank would fail it.
            Assert.Equal(new[] { "INSTAPAY", "PESONET", "QRPH" }, T(xml).Select("BankCode = 3002").Select(r => (string)r["TransferMode"]).OrderBy(m => m));
        }

        [Fact]
        public void UpdateEzrBranches_StoresTheBranches_ThatFetchEZRBranchListByBankAnswers()
        {
            // A fresh code for each run, prefixed with T; the later one-element equality means the
            // update is expected to leave only this run's branch listed for the bank and mode.
            string code = "T" + Rnd(100000, 999999);
            var branches = new JArray(new JObject { ["BRCODE"] = code, ["BRNAME"] = "Iloilo Branch", ["BRSTATE"] = "Western Visayas", ["BRDISTRICT"] = "Iloilo" });
            // DtBranches goes as a JSON array serialised to a string, not as a nested array, and
            // BankCode is sent as a number.
            Post("UpdateEzrBranches", new JObject { ["country"] = "PH", ["currency"] = "PHP", ["BankCode"] = 3002, ["BankAssignCode"] = "BPI",
                ["TransferMode"] = "QRPH", ["DtBranches"] = branches.ToString() });

            // Sent with an empty branchName, and with country, currency, mode and bank equal to
            // those of the update.
            JObject d = Api.Call("FetchEZRBranchListByBank", "objEZRBranch", new { signatureReceived = "-", serviceName = "FetchEZRBranchListByBank",
                dateStamp = Date, cmpyCode = "100", DeviceId = Dev, country = "PH", currency = "PHP", transfermode = "QRPH", beneBankCode = "3002", branchName = "" });
            Assert.Equal(new[] { code }, Col(d, "branch", "BRCODE"));
            Assert.Equal("Western Visayas", (string)d["branch"][0]["BRSTATE"]);
            // BANKASSIGNCODE in the answer comes from the BankAssignCode sent with the update.
            Assert.Equal("BPI", (string)d["branch"][0]["BANKASSIGNCODE"]);
            // branch data it cannot read is answered as an error
            System.Exception e = Assert.Throws<System.Exception>(() => Post("UpdateEzrBranches", new JObject { ["country"] = "PH", ["currency"] = "PHP", ["BankCode"] = 3002,
                ["BankAssignCode"] = "BPI", ["TransferMode"] = "QRPH", ["DtBranches"] = "Iloilo Branch" }));
            // Post reports the failure as a plain Exception whose message carries the HTTP status.
            Assert.Contains("HTTP 500", e.Message);
        }
    }
}
