/*
 * Drives the onboarding services along two routes. In direct registration a customer is added and
 * confirmed by OTP. In the KYC route an applicant is pre-registered, verified by OTP, completed
 * with details, given documents and approved. Most helpers go through one Call that stamps the
 * service name and date and signs a chain of request fields, so each service's field order lives
 * in its helper's argument list. Kyc runs the KYC steps up to a chosen stage, asserting each, and
 * FetchRejectKycData serves to read stored applicant data back.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile group 2 (onboarding and KYC) through the running service.</summary>
    public class MobOnboardingTests
    {
        /// <summary>
        /// Company code and device id used by the onboarding requests.
        /// </summary>
        const string Co = "100", Dev = "DEV-ONB";

        /// <summary>
        /// Id is the pre-registration id the service returns, and Otp is the code from the
        /// pre-registration reply.
        /// </summary>
        class App { public string Id, Mobile, IdNo, Otp; }

        // Calls METHOD with {param: r} after adding serviceName, dateStamp and the signature over the
        // chain (field names of r; "=x" is the literal x); key null = the method checks no signature
        static JObject Call(string method, string param, string key, JObject r, params string[] chain)
        {
            // Name and date are set before signing because most chains list dateStamp and
            // serviceName by field name.
            r["serviceName"] = method;
            r["dateStamp"] = Api.Today;
            // Each chain entry is looked up in r by exact key, or taken literally after "=", and a
            // missing field signs as "". For PreReg the chain ends with "=100" and "=", signing
            // the text 100 and then an empty value. Services that check no signature get the text
            // "none".
            r["signature"] = key == null ? "none" : Api.Sign(key, chain.Select(f => f.StartsWith("=") ? f.Substring(1) : (string)r[f] ?? "").ToArray());
            return Api.Call(method, param, r);
        }

        // AddNewCustomer: a new customer and its registration OTP
        static JObject Add(string mobile, string idNo, string key = Api.Key)
        {
            // Signed with Api.Key by default, while the KYC helpers use Api.SourceKey. The
            // bad-signature test passes SourceKey here to get a refusal. The reply's SucessFlag
            // carries the new customer id.
            return Call("AddNewCustomer", "addCustomerRequest", key, new JObject
            {
                ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["SubmittedBy"] = "APP", ["CustomerNationality"] = "PK",
                ["CustomerMobileNo"] = mobile, ["CustomerIDType"] = "1", ["CustomerIDNo"] = idNo, ["CustomerFirstName"] = "Omar",
                ["CustomerLastName"] = "Onboard", ["CustomerLanguage"] = "1", ["CustomerEmail"] = mobile + "@mail.test"
            }, "dateStamp", "serviceName", "CustomerMobileNo", "CompanyCode", "DeviceId", "CustomerNationality", "CustomerIDNo", "CustomerFirstName");
        }

        static JObject Verify(string id, string otp)
        {
            // Built by hand instead of through Call. The request is wrapped in custOTPData next to
            // ip and userAgent and posted directly, and its chain signs literal values rather than
            // field names.
            var r = new JObject { ["CompanyCode"] = Co, ["OTP"] = otp, ["CustomerID"] = id, ["serviceName"] = "VerifyNewCustOTP", ["dateStamp"] = Api.Today };
            r["signature"] = Api.Sign(Api.Key, Api.Today, "VerifyNewCustOTP", Co, otp);
            return (JObject)Post("VerifyNewCustOTP", new JObject { ["custOTPData"] = r, ["ip"] = "127.0.0.1", ["userAgent"] = "xunit" });
        }

        static JObject Resend(string id)
        {
            return Call("ResendCustRegOTP", "custResendOTP", Api.Key, new JObject { ["CompanyCode"] = Co, ["CustomerID"] = id },
                "dateStamp", "serviceName", "CompanyCode", "CustomerID");
        }

        static JObject PreReg(App a, string ip = "127.0.0.1")
        {
            return Call("PreRegistration", "PreRegistrationData", Api.SourceKey, new JObject
            {
                ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["IDNo"] = a.IdNo, ["Phone"] = a.Mobile, ["CustomerName"] = "Fatima Kyc",
                ["Dob"] = "1991-03-04", ["IDExpiry"] = "2031-01-01", ["IPAddress"] = ip
            }, "IDNo", "dateStamp", "Phone", "DeviceId", "serviceName", "=100", "=");
        }

        static JObject PreVerify(App a, string otp)
        {
            return Call("PreRegVerifyOTP", "PreRegVerify", Api.SourceKey, new JObject
            { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["Phone"] = a.Mobile, ["IDNO"] = a.IdNo, ["OTP"] = otp },
                "OTP", "dateStamp", "Phone", "DeviceId", "serviceName", "CompanyCode");
        }

        static JObject Upload(string method, string param, string field, string value, string id)
        {
            // The uploaded field's name is a parameter and also the last link of the chain, so its
            // value is signed whichever field is used.
            return Call(method, param, Api.SourceKey, new JObject { ["CompanyCode"] = Co, ["DeviceId"] = Dev, [field] = value, ["customerPreRegID"] = id },
                "dateStamp", "serviceName", "CompanyCode", "DeviceId", field);
        }

        static JObject Approve(App a)
        {
            return Call("KycApprove", "KycApproveData", Api.SourceKey, new JObject
            { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["CustMobileNo"] = a.Mobile, ["CustIIDNo"] = a.IdNo, ["customerPreRegID"] = a.Id },
                "dateStamp", "serviceName", "CompanyCode", "DeviceId", "CustMobileNo", "CustIIDNo");
        }

        // The KYC flow up to a step: 1 pre-registered, 2 OTP verified, 3 details, 4 documents, 5 approved
        static App Kyc(int upto)
        {
            // Fresh random mobile and ID numbers per applicant, since the service refuses an ID
            // number it already knows.
            var a = new App { Mobile = Digits(8), IdNo = Digits(11) };
            JObject d = PreReg(a);
            a.Id = (string)d["customerId"];
            a.Otp = (string)d["CustomerMail"][0]["OTP"];
            // Each stage asserts success before the next runs. For example, Kyc(4) pre-registers,
            // verifies the OTP, registers and uploads documents, but does not approve.
            if (upto >= 2) Assert.Equal(1, Code(PreVerify(a, a.Otp)));
            if (upto >= 3) Assert.Equal(a.Id, (string)Register(a)["customerPreRegID"]);
            if (upto >= 4) Assert.Equal(1, Code(Docs(a.Id)));
            if (upto >= 5) Assert.Equal(1, Code(Approve(a)));
            return a;
        }

        static JObject Register(App a)
        {
            // RegCode ties this registration to the pre-registration by its numeric id. DOB is
            // sent as 04/03/1991 here, but FetchRejectKycData reads it back as 1991-03-04.
            return Call("NewCustomerRegistration", "CustomerRegistration", Api.SourceKey, new JObject
            {
                ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["SubmittedBy"] = "APP", ["RegCode"] = long.Parse(a.Id), ["CustomerFirstName"] = "Fatima",
                ["CustomerLastName"] = "Kyc", ["DOB"] = "04/03/1991", ["CountryBirth"] = "IN", ["Nationality"] = "IN", ["CustomerEmail"] = a.Mobile + "@mail.test",
                ["CustomerMobileNo"] = a.Mobile, ["CustomerIDType"] = "1", ["CustomerIDNo"] = a.IdNo, ["IDExpDate"] = "2031-01-01", ["IDPlaceOfIssue"] = "Doha",
                ["IDCountryOfIssue"] = "QA", ["Profession"] = "3", ["SourceOfIncome"] = "1", ["AnnualIncome"] = "2", ["Gender"] = "F", ["Sponsor"] = "1"
            }, "dateStamp", "serviceName", "CustomerMobileNo", "CompanyCode", "DeviceId", "Nationality", "CustomerIDNo", "CustomerFirstName");
        }

        static JObject Docs(string id)
        {
            // The three images travel inline as base64 text, and the chain signs only the ids, not
            // the images.
            return Call("DocUpload", "DocUploadData", Api.SourceKey, new JObject
            { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["customerPreRegID"] = id, ["idFrontBase64"] = "RlJPTlQ=", ["idBackBase64"] = "QkFDSw==", ["idSelfieBase64"] = "U0VMRg==" },
                "dateStamp", "serviceName", "CompanyCode", "DeviceId", "customerPreRegID");
        }

        static JObject Rejected(string id)
        {
            // Sent unsigned. Tests call it at several KYC stages to read stored applicant data
            // from RejectKycData, not only after a rejection.
            return Call("FetchRejectKycData", "objFetchRejectKycReq", null, new JObject { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["PreRegID"] = id });
        }

        // The back office's rejection of the DOB (the back office is not part of this program): set in the database
        static void BackOfficeReject(string id)
        {
            // Runs psql against the local ixbenex database to set kyc_status to 'R' for the
            // applicant and add one kyc_reject row for field 4 with its message.
            var psql = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("psql", "-h 127.0.0.1 -U postgres -d ixbenex -q -c \"update customer set kyc_status = 'R' where cust_id = "
                + id + "; insert into kyc_reject (ccode, cust_id, field_id, reject_msg) values (100, " + id + ", 4, 'DOB does not match the ID')\"") { UseShellExecute = false });
            // ExitCode can only be read once the process has exited, so the wait comes first. A
            // non-zero exit fails the test before any correction is tried.
            psql.WaitForExit();
            Assert.Equal(0, psql.ExitCode);
        }

        [Fact]
        public void AddNewCustomer_StoresTheCustomerAndAnswersItsOtp()
        {
            string mobile = Digits(8);
            JObject d = Add(mobile, Digits(11));
            Assert.Equal(1, Code(d));
            // SucessFlag holds the new customer id as text, and the check only requires it to be
            // above 10000. The OTP must be six digits with no leading zero.
            Assert.True(int.Parse((string)d["SucessFlag"]) > 10000);
            Assert.Equal("Omar Onboard", (string)d["CustomerMail"][0]["CustName"]);
            Assert.Equal(mobile, (string)d["CustomerMail"][0]["MobileNo"]);
            Assert.Matches("^[1-9][0-9]{5}$", (string)d["CustomerMail"][0]["OTP"]);
        }

        [Fact]
        public void VerifyNewCustOTP_AcceptsTheRegistrationOtpOnce()
        {
            string mobile = Digits(8);
            JObject add = Add(mobile, Digits(11));
            string id = (string)add["SucessFlag"], otp = (string)add["CustomerMail"][0]["OTP"];
            // The wrong OTP is chosen to differ from the real one: 999999, or 999998 when 999999
            // is the real OTP. After one success, reusing the same OTP answers code 3.
            Assert.Equal("OTP is Failed", Details(Verify(id, otp == "999999" ? "999998" : "999999")));
            JObject d = Verify(id, otp);
            Assert.Equal(1, Code(d));
            Assert.Equal(mobile, (string)d["CustomerMail"][0]["mobile"]);
            Assert.Equal("Omar Onboard", (string)d["CustomerMail"][0]["CustName"]);
            Assert.Equal(3, Code(Verify(id, otp)));
        }

        [Fact]
        public void ResendCustRegOTP_ReplacesTheOtpAndOnlyBeforeVerification()
        {
            JObject add = Add(Digits(8), Digits(11));
            string id = (string)add["SucessFlag"], first = (string)add["CustomerMail"][0]["OTP"];
            JObject d = Resend(id);
            Assert.Equal(1, Code(d));
            Assert.Equal(id, (string)d["customerId"]);
            string second = (string)d["CustomerMail"][0]["OTP"];
            // A resend may produce the same number, so the old OTP is tried only when it changed.
            // Once the customer is verified, a resend fails just as it does for the unknown id
            // "1".
            if (first != second) Assert.Equal(3, Code(Verify(id, first)));
            Assert.Equal(1, Code(Verify(id, second)));
            Assert.Equal("Resent OTP is failed", Details(Resend(id)));
            Assert.Equal("Resent OTP is failed", Details(Resend("1")));
        }

        [Fact]
        public void Registration_RefusesAKnownMobileOrIdAndABadSignature()
        {
            string mobile = Digits(8), idNo = Digits(11);
            Assert.Equal(1, Code(Add(mobile, idNo)));
            // A known mobile gives a details text, a known ID number gives code 3, and a request
            // signed with SourceKey fails authentication.
            Assert.Equal("Record are already exists", Details(Add(mobile, Digits(11))));
            Assert.Equal(3, Code(Add(Digits(8), idNo)));
            Assert.Equal("Authentication is failed", Details(Add(Digits(8), Digits(11), Api.SourceKey)));
        }

        [Fact]
        public void PreRegistration_KeepsTheApplicantAndSendsAnOtp()
        {
            var a = new App { Mobile = Digits(8), IdNo = Digits(11) };
            JObject d = PreReg(a);
            Assert.Equal(1, Code(d));
            // customerId is the pre-registration id, and UID echoes the device id.
            Assert.True(int.Parse((string)d["customerId"]) > 10000);
            Assert.Equal(Dev, (string)d["UID"]);
            Assert.Equal("Fatima Kyc", (string)d["CustomerMail"][0]["FULLNAME"]);
            // Only the client address differs from a normal pre-registration, and the service
            // answers code 4 for it.
            Assert.Equal(4, Code(PreReg(new App { Mobile = Digits(8), IdNo = Digits(11) }, "8.8.8.8")));
        }

        [Fact]
        public void PreRegVerifyOTP_AnswersTheApplicantForTheLiveOtpOnly()
        {
            App a = Kyc(1);
            // Uses the same wrong-OTP choice as the registration test. The successful reply
            // returns the DOB given at pre-registration, and a reused OTP answers code 3.
            Assert.Equal("OTP is Failed", Details(PreVerify(a, a.Otp == "999999" ? "999998" : "999999")));
            JObject d = PreVerify(a, a.Otp);
            Assert.Equal(1, Code(d));
            Assert.Equal(a.Id, (string)d["customerId"]);
            Assert.Equal(a.IdNo, (string)d["IDNO"]);
            Assert.Equal("1991-03-04", (string)d["DOB"]);
            Assert.Equal(3, Code(PreVerify(a, a.Otp)));
        }

        [Fact]
        public void NewCustomerRegistration_CompletesTheApplicant()
        {
            App a = Kyc(2);
            JObject d = Register(a);
            Assert.Equal(1, Code(d));
            Assert.Equal(a.Id, (string)d["customerPreRegID"]);
            // The registration is read back: first name and nationality as sent, and DOB in
            // year-month-day form.
            JObject k = (JObject)Rejected(a.Id)["RejectKycData"][0];
            Assert.Equal("Fatima", (string)k["CustomerFirstName"]);
            Assert.Equal("1991-03-04", (string)k["DOB"]);
            Assert.Equal("IN", (string)k["Nationality"]);
        }

        [Fact]
        public void VideoUploadAndImageUpload_KeepTheirFileNames()
        {
            App a = Kyc(3);
            // The video name is sent as ImageName and read back as Video, while the image name is
            // sent and read back as CustImageUp.
            JObject v = Upload("VideoUpload", "VideoUploadData", "ImageName", "kyc" + a.Id + ".mp4", a.Id);
            Assert.Equal(1, Code(v));
            Assert.Equal(a.Id, (string)v["customerPreRegID"]);
            Assert.Equal(1, Code(Upload("ImageUpload", "ImageUploadData", "CustImageUp", "selfie" + a.Id + ".jpg", a.Id)));
            JObject k = (JObject)Rejected(a.Id)["RejectKycData"][0];
            Assert.Equal("kyc" + a.Id + ".mp4", (string)k["Video"]);
            Assert.Equal("selfie" + a.Id + ".jpg", (string)k["CustImageUp"]);
        }

        [Fact]
        public void DocUpload_AnswersTheApplicantDetails()
        {
            App a = Kyc(3);
            JObject d = Docs(a.Id);
            Assert.Equal(1, Code(d));
            Assert.Equal("Fatima", (string)d["Firstname"]);
            Assert.Equal(a.IdNo, (string)d["QIDNumber"]);
            // Register sent Profession as "3", and it comes back here as a name.
            Assert.Equal("Accountant", (string)d["Profession"]);
        }

        [Fact]
        public void KycApprove_MakesTheApplicantACustomerOnceDocumentsAreIn()
        {
            App a = Kyc(3);
            // Kyc(3) stops before documents, so approval fails first and succeeds only after Docs.
            // RemCode equals the pre-registration id, and a second approval answers code 3.
            Assert.Equal("KYC process failed", Details(Approve(a)));
            Assert.Equal(1, Code(Docs(a.Id)));
            JObject d = Approve(a);
            Assert.Equal(1, Code(d));
            Assert.Equal(a.Id, (string)d["RemCode"]);
            Assert.Equal(3, Code(Approve(a)));
        }

        [Fact]
        public void KycSteps_FailForAnUnknownApplicantOrARegisteredId()
        {
            // The id "1" is expected to match no applicant, so each step answers code 3.
            Assert.Equal(3, Code(Upload("VideoUpload", "VideoUploadData", "ImageName", "x.mp4", "1")));
            Assert.Equal(3, Code(Upload("ImageUpload", "ImageUploadData", "CustImageUp", "x.jpg", "1")));
            Assert.Equal(3, Code(Docs("1")));
            // An ID number already approved through Kyc(5) is refused at pre-registration.
            // Registration under it answers the pre-registration id "0".
            string known = Kyc(5).IdNo;
            Assert.Equal(3, Code(PreReg(new App { Mobile = Digits(8), IdNo = known })));
            Assert.Equal("0", (string)Register(new App { Id = "0", Mobile = Digits(8), IdNo = known })["customerPreRegID"]);
        }

        [Fact]
        public void FetchRejectKycData_AnswersTheApplicationAndItsFields()
        {
            App a = Kyc(4);
            JObject d = Rejected(a.Id);
            Assert.Equal(1, Code(d));
            Assert.Equal(a.Mobile, (string)d["RejectKycData"][0]["CustomerMobileNo"]);
            // Kyc(4) uploads documents without a rejection, so the field list includes DOB while
            // Rejectreason stays empty. An unknown id answers code 2.
            Assert.Contains(d["FieldDescription"], f => (string)f["OrginalFieldName"] == "DOB");
            Assert.Empty(d["Rejectreason"]);
            Assert.Equal(2, Code(Rejected("1")));
        }

        [Fact]
        public void UpdateRejectKycOperation_CorrectsOnlyARejectedApplication()
        {
            App a = Kyc(4);
            BackOfficeReject(a.Id);
            JObject r = new JObject { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["PreRegID"] = a.Id, ["DOB"] = "1991-03-05", ["FrontImage"] = "front" + a.Id + ".jpg", ["Base64FrontImage"] = "TkVX" };
            // Unsigned correction of the DOB and front image. Afterwards the new values are
            // stored, the first name keeps its value, and no reject reason remains.
            Assert.Equal(1, Code(Call("UpdateRejectKycOperation", "objUpdateRejectKyc", null, r)));
            JObject d = Rejected(a.Id), k = (JObject)d["RejectKycData"][0];
            Assert.Equal("1991-03-05", (string)k["DOB"]);
            Assert.Equal("Fatima", (string)k["CustomerFirstName"]);
            Assert.Equal("front" + a.Id + ".jpg", (string)k["FrontImage"]);
            Assert.Empty(d["Rejectreason"]);
            // The same request, now aimed at an approved applicant that was never rejected, is
            // refused.
            r["PreRegID"] = Kyc(5).Id;
            Assert.Equal("Failed to update record.", Details(Call("UpdateRejectKycOperation", "objUpdateRejectKyc", null, r)));
        }

        [Fact]
        public void Rekyc_RenewsTheIdOfARegisteredCustomer()
        {
            App a = Kyc(5);
            // The customer is matched by ID number and mobile together, so changing only the
            // mobile later makes the same request fail. Expiry and front image name are the values
            // read back.
            JObject r = new JObject { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["IDNo"] = a.IdNo, ["MobNo"] = a.Mobile, ["IDExpiry"] = "2033-06-30",
                ["Remarks"] = "renewed", ["base64FrontImage"] = "RjI=", ["DocFrontImageName"] = "f" + a.Id + ".jpg" };
            Assert.Equal(1, Code(Call("Rekyc", "RekycRequest", null, r)));
            JObject k = (JObject)Rejected(a.Id)["RejectKycData"][0];
            Assert.Equal("2033-06-30", (string)k["IDExpDate"]);
            Assert.Equal("f" + a.Id + ".jpg", (string)k["FrontImage"]);
            r["MobNo"] = Digits(8);
            Assert.Equal("Record failed please try again.", Details(Call("Rekyc", "RekycRequest", null, r)));
        }

        [Fact]
        public void Docuploads_KeepsTheDocumentsOfAKnownCustomer()
        {
            App a = Kyc(5);
            // This service uses lowercase companyCode and deviceId, so the chain names them that
            // way, because Call looks fields up by exact key. custid is sent as a number.
            Func<long, JObject> up = id => Call("Docuploads", "objDocuploadrequest", Api.SourceKey, new JObject
            {
                ["companyCode"] = Co, ["deviceId"] = Dev, ["custid"] = id, ["docUploadpath"] = "/tmp/ixbenex/docs",
                ["CustDoc"] = new JArray(new JObject { ["CustDocName"] = "visa.jpg", ["CustDocType"] = "JPG", ["CustDocBaseString"] = "/9j/" },
                                         new JObject { ["CustDocName"] = "salary.pdf", ["CustDocType"] = "PDF", ["CustDocBaseString"] = "JVBERi0=" })
            }, "dateStamp", "serviceName", "companyCode", "deviceId", "custid");
            JObject d = up(long.Parse(a.Id));
            Assert.Equal(1, Code(d));
            // Two documents were sent, and the details text starts with that count.
            Assert.StartsWith("2 document", Details(d));
            Assert.Equal("Customer not found", Details(up(1)));
        }

        [Fact]
        public void FetchFCMCheck_StoresTheTokenOfAKnownCustomer()
        {
            App a = Kyc(5);
            JObject r = new JObject { ["CompanyCode"] = Co, ["DeviceId"] = Dev, ["RemCode"] = a.Id, ["FcmCode"] = "fcm-" + a.Id };
            // A known customer answers code 1, and after switching RemCode to the unknown "1" the
            // same request answers code 2.
            Assert.Equal(1, Code(Call("FetchFCMCheck", "FetchFCMCheckData", null, r)));
            r["RemCode"] = "1";
            Assert.Equal(2, Code(Call("FetchFCMCheck", "FetchFCMCheckData", null, r)));
        }

        [Fact]
        public void KYCIDMISSIONLOG_AnswersTheNewLogNumber()
        {
            // Posted directly without a signature. The reply is read as a number, and each new log
            // entry is expected to get a larger one than the last.
            Func<long> log = () => (long)Post("KYCIDMISSIONLOG", new JObject { ["IDno"] = Digits(11), ["MobileNo"] = Digits(8), ["ErrorDescription"] = "Face match failed", ["Source"] = 1, ["Name"] = "Fatima" });
            long first = log();
            Assert.True(first > 0);
            Assert.True(log() > first);
        }
    }
}
