/*
 * Walks a newly registered customer through the mobile login steps over the service: activation by
 * OTP, setting the PIN, logging in by PIN or password, recovering and changing the PIN, and
 * editing the profile. Helpers sign each request the way the service checks it, mostly with
 * Api.SourceKey over any OTP or PIN, then date, mobile, device, method and company. Active chains
 * Registered, ActivateUserAccount, VerifyOTP and ActivateMPINAccount to give a customer ready to
 * log in. A Cust object carries mobile, ID number, device and PIN between the calls of a test.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile group 3 (login, account activation, PIN, profile) through the running service.</summary>
    public class MobLoginTests
    {
        /// <summary>
        /// Company code sent with every request; ForgetPINWithOTP and UpdatePIN sign the literal
        /// "100" rather than this constant.
        /// </summary>
        const string Co = "100";
        // A customer registered through the onboarding jobs
        static Cust Registered() { return NewCustomer("Sara", "Login"); }

        /// <summary>
        /// Serves both ActivateUserAccount and FetchDeviceId. The ID number can be overridden to
        /// test a mismatch while mobile and device stay those of c. An empty string is the last
        /// signed value, and the IP address is not signed, so a different address still carries a
        /// valid signature and is refused on the address alone.
        /// </summary>
        static JObject Account(string method, Cust c, string idNo = null, string ip = "127.0.0.1")
        {
            string id = idNo ?? c.IdNo;
            return Api.Call(method, "ActivateAccount", new
            {
                signature = Api.Sign(Api.SourceKey, id, Api.Today, c.Mobile, c.Device, method, Co, ""),
                serviceName = method, dateStamp = Api.Today, cprno = id, Phone = c.Mobile, DeviceId = c.Device, CompanyCode = Co, IPAddress = ip
            });
        }

        // ResendOTP / ResendOTPWithMPIN, VerifyOTP / VerifyOTPWithMPIN: same request shapes and key chains
        static JObject Resend(string method, Cust c)
        {
            return Api.Call(method, "resendOTP", new { signature = Api.Sign(Api.SourceKey, Api.Today, c.Mobile, c.Device, method, Co),
                serviceName = method, dateStamp = Api.Today, Phone = c.Mobile, DeviceId = c.Device, CompanyCode = Co });
        }

        /// <summary>
        /// Unlike Resend, the OTP is the first signed value, so a wrong OTP arrives with a matching
        /// signature and is refused by the OTP check, with code 3.
        /// </summary>
        static JObject Verify(string method, Cust c, string otp)
        {
            return Api.Call(method, "verifyOTP", new { signature = Api.Sign(Api.SourceKey, otp, Api.Today, c.Mobile, c.Device, method, Co),
                serviceName = method, dateStamp = Api.Today, Phone = c.Mobile, DeviceId = c.Device, CompanyCode = Co, OTP = otp });
        }

        static JObject SetPin(Cust c, string pin)
        {
            // The PIN itself is not part of the signature.
            return Api.Call("ActivateMPINAccount", "ActivateMPIN", new { signature = Api.Sign(Api.SourceKey, Api.Today, c.Mobile, c.Device, "ActivateMPINAccount", Co),
                serviceName = "ActivateMPINAccount", dateStamp = Api.Today, Phone = c.Mobile, DeviceId = c.Device, CompanyCode = Co, MPIN = pin });
        }

        // Registered, device verified by OTP, PIN set
        static Cust Active()
        {
            Cust c = Registered();
            // The OTP answered by activation goes straight into VerifyOTP; asserting code 1 makes
            // a setup failure show here rather than later in the test.
            Assert.Equal(1, Code(Verify("VerifyOTP", c, Otp(Account("ActivateUserAccount", c)))));
            // Kept on c so that later logins and PIN changes can use it.
            c.Pin = Rnd(1000, 10000).ToString();
            Assert.Equal(1, Code(SetPin(c, c.Pin)));
            return c;
        }

        static JObject PinLogin(Cust c, string pin, string ip = "127.0.0.1", string device = null)
        {
            // Signed only over PIN, date and the literal Login, with no mobile or device, so the
            // service must find the customer from deviceUID and the PIN. fcmcode is built from the
            // mobile so that a test can check it comes back.
            return Api.Call("AuthenticateAndFetchCustomerDetailsWithPIN", "signatureDataWithPIN", new
            {
                signature = Api.Sign(Api.SourceKey, pin, Api.Today, "Login"), serviceName = "Login", dateStamp = Api.Today, mPIN = pin,
                deviceUID = device ?? c.Device, companyCode = Co, IPAddress = ip, CountryCode = "QA", fcmcode = "FCM" + c.Mobile,
                platform = "ANDROID", mobileModel = "Pixel 8", mobileVer = "14", appVersion = "1.2.0"
            });
        }

        static JObject PwdLogin(string method, Cust c, string password, string device = null)
        {
            // The password is only signed, never sent as a field, so a wrong password shows up as
            // a signature mismatch.
            return Api.Call(method, "signatureData", new { signature = Api.Sign(Api.SourceKey, c.Mobile, Api.Today, password, "Login"),
                serviceName = "Login", dateStamp = Api.Today, UserName = c.Mobile, deviceUID = device ?? c.Device, companyCode = Co });
        }

        static JObject Forget(Cust c, string idNo)
        {
            // Signed over date, mobile, device, method and company; the ID number is sent but not
            // signed.
            return Api.Call("ForgetPINWithOTP", "forgetPIN", new { signature = Api.Sign(Api.SourceKey, Api.Today, c.Mobile, c.Device, "ForgetPINWithOTP", "100"),
                serviceName = "ForgetPINWithOTP", dateStamp = Api.Today, IDType = "1", IDNo = idNo, Phone = c.Mobile, DeviceId = c.Device, CompanyCode = Co });
        }

        [Fact]
        public void ActivateUserAccount_SendsAnOtpForTheIdAndMobile()
        {
            Cust c = Registered();
            JObject d = Account("ActivateUserAccount", c);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["customerId"]);
            Assert.Matches("^[1-9][0-9]{5}$", Otp(d));
            // A wrong ID number is answered with customerId 0 rather than an error.
            Assert.Equal("0", (string)Account("ActivateUserAccount", c, "999" + c.IdNo)["customerId"]);
            // The IP refusal is carried in Message, not Details.
            Assert.Equal("IPADDRESSINCORRECT", (string)Account("ActivateUserAccount", c, null, "10.20.30.40")["ApiResponse"]["Message"]);
        }

        [Fact]
        public void VerifyOTP_TakesTheLiveOtpOnce()
        {
            Cust c = Registered();
            string otp = Otp(Account("ActivateUserAccount", c));
            Assert.Equal(3, Code(Verify("VerifyOTP", c, otp == "123456" ? "654321" : "123456")));
            JObject d = Verify("VerifyOTP", c, otp);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["customerId"]);
            // An OTP already accepted cannot be used again.
            Assert.Equal(3, Code(Verify("VerifyOTP", c, otp)));
        }

        [Fact]
        public void ResendOTP_ReplacesThePendingActivationOtp()
        {
            Cust c = Registered();
            // Before any activation there is no pending OTP to resend.
            Assert.NotEqual(1, Code(Resend("ResendOTP", c)));
            string first = Otp(Account("ActivateUserAccount", c));
            JObject d = Resend("ResendOTP", c);
            Assert.Equal(1, Code(d));
            string second = Otp(d);
            // Only when the two OTPs differ can the first be checked as replaced.
            if (second != first) Assert.Equal(3, Code(Verify("VerifyOTP", c, first)));
            Assert.Equal(1, Code(Verify("VerifyOTP", c, second)));
        }

        [Fact]
        public void FetchDeviceId_AnswersTheVerifiedDevice()
        {
            Cust c = Active();
            JObject d = Account("FetchDeviceId", c);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Device, (string)d["UID"]);
            Assert.Equal(c.Id, (string)d["customerId"]);
            // Same ID number and device but a new random mobile must not find the device.
            Assert.NotEqual(1, Code(Account("FetchDeviceId", new Cust { Mobile = Digits(8), IdNo = c.IdNo, Device = c.Device })));
        }

        [Fact]
        public void ActivateMPINAccount_SetsThePinOfTheVerifiedDevice()
        {
            Cust c = Registered();
            // Setting a PIN before the device is verified must fail.
            Assert.NotEqual(1, Code(SetPin(c, "2468")));
            Assert.Equal(1, Code(Verify("VerifyOTP", c, Otp(Account("ActivateUserAccount", c)))));
            // The device is verified but has no PIN yet, so PIN login answers 3.
            Assert.Equal(3, Code(PinLogin(c, "2468")));
            JObject d = SetPin(c, "2468");
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["customerId"]);
            Assert.Equal(1, Code(PinLogin(c, "2468")));
            // A second PIN set on the same device answers 2.
            Assert.Equal(2, Code(SetPin(c, "1357")));
        }

        [Fact]
        public void AuthenticateUser_ChecksUserDeviceAndPassword()
        {
            Cust c = Active();
            // The value GetDataValue gives for the PIN is what the password login is expected to
            // accept.
            string password = CryptorEngine.GetDataValue(c.Pin);
            Assert.Equal("Authentication verified successfully", Details(PwdLogin("AuthenticateUser", c, password)));
            Assert.Equal("Authentication is failed", Details(PwdLogin("AuthenticateUser", c, CryptorEngine.GetDataValue("0000"))));
            // An unknown device is answered as a user that does not exist.
            Assert.Equal("User doesnot exist", Details(PwdLogin("AuthenticateUser", c, password, "DEV" + Digits(10))));
        }

        [Fact]
        public void AuthenticateUserWithPIN_ChecksPinAndDevice()
        {
            Cust c = Active();
            // Signed like PinLogin, but sent with the signatureData parameter and fewer fields.
            Func<string, JObject> call = pin => Api.Call("AuthenticateUserWithPIN", "signatureData", new { signature = Api.Sign(Api.SourceKey, pin, Api.Today, "Login"),
                serviceName = "Login", dateStamp = Api.Today, mPIN = pin, deviceUID = c.Device, companyCode = Co, IPAddress = "127.0.0.1" });
            Assert.Equal(1, Code(call(c.Pin)));
            // A wrong PIN here answers "User doesnot exist", unlike PinLogin's "Invalid Pin".
            Assert.Equal("User doesnot exist", Details(call(c.Pin == "1111" ? "2222" : "1111")));
            // the developer log keeps the request without the PIN
            string[] logged = System.IO.Directory.GetFiles(System.Configuration.ConfigurationManager.AppSettings["SummaryLogPath"] + "\\")
                .SelectMany(System.IO.File.ReadAllLines).Where(l => l.Contains("\"deviceUID\":\"" + c.Device + "\"")).ToArray();
            // Log lines are matched by this test's own device, and at least one must exist,
            // otherwise the absence of the PIN would prove nothing.
            Assert.NotEmpty(logged);
            Assert.DoesNotContain(logged, l => l.Contains("\"mPIN\":\"" + c.Pin + "\""));
        }

        [Fact]
        public void AuthenticateAndFetchCustomerDetails_AnswersTheCustomer()
        {
            Cust c = Active();
            JObject d = PwdLogin("AuthenticateAndFetchCustomerDetails", c, CryptorEngine.GetDataValue(c.Pin));
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["fetchCustomer"]["REM_CODE"]);
            Assert.Equal(c.IdNo, (string)d["fetchCustomer"]["IDNO"]);
            Assert.Equal("Sara Login", (string)d["fetchCustomer"]["REM_FULLNAME"]);
            Cust n = Registered();
            Assert.Equal(1, Code(Verify("VerifyOTP", n, Otp(Account("ActivateUserAccount", n)))));
            // n has verified its device but set no PIN, and is expected to be refused as not
            // activated.
            Assert.Equal("User is not Activated", Details(PwdLogin("AuthenticateAndFetchCustomerDetails", n, "")));
        }

        [Fact]
        public void AuthenticateAndFetchCustomerDetailsWithPIN_LogsInAndStoresTheLogin()
        {
            Cust c = Active();
            JObject d = PinLogin(c, c.Pin);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["fetchCustomer"]["REM_CODE"]);
            Assert.Equal(c.Mobile, (string)d["fetchCustomer"]["REM_LMOBILE"]);
            // IsFirstLog is 1 on the first PIN login and 0 on the next one, when LastLogInDateTime
            // is also filled.
            Assert.Equal("1", (string)d["fetchCustomer"]["IsFirstLog"]);
            d = PinLogin(c, c.Pin);
            Assert.Equal("0", (string)d["fetchCustomer"]["IsFirstLog"]);
            Assert.NotEqual("", (string)d["fetchCustomer"]["LastLogInDateTime"]);
            Assert.Equal("FCM" + c.Mobile, (string)d["fetchCustomer"]["fcmcode"]);
        }

        [Fact]
        public void PinLogin_RejectsWrongPinAddressAndDevice()
        {
            Cust c = Active();
            JObject d = PinLogin(c, c.Pin == "1111" ? "2222" : "1111");
            Assert.Equal("Invalid Pin", Details(d));
            // On a wrong PIN, fetchCustomer is still present but carries no name.
            Assert.Null((string)d["fetchCustomer"]["REM_FULLNAME"]);
            Assert.Equal("IPADDRESSINCORRECT", (string)PinLogin(c, c.Pin, "10.20.30.40")["ApiResponse"]["Message"]);
            // An empty IP address is refused as an authentication failure rather than as a wrong
            // address.
            Assert.Equal("Authentication is failed", Details(PinLogin(c, c.Pin, "")));
            Assert.Equal("We can't find you. Please activate your account.", Details(PinLogin(c, c.Pin, "127.0.0.1", "DEV" + Digits(10))));
        }

        [Fact]
        public void ForgetPINWithOTP_SendsAnOtpForTheIdAndMobile()
        {
            Cust c = Active();
            JObject d = Forget(c, c.IdNo);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Id, (string)d["customerId"]);
            Assert.Matches("^[1-9][0-9]{5}$", Otp(d));
            // An ID number that does not match the mobile is refused with code 3.
            Assert.Equal(3, Code(Forget(c, "999" + c.IdNo)));
            Cust n = Registered();
            // A customer who has registered but not set a PIN cannot recover one.
            Assert.Equal("User not Activated", Details(Forget(n, n.IdNo)));
        }

        [Fact]
        public void ResendOTPWithMPIN_ReplacesThePendingPinOtp()
        {
            Cust c = Active();
            // Before ForgetPINWithOTP there is no PIN OTP to resend.
            Assert.NotEqual(1, Code(Resend("ResendOTPWithMPIN", c)));
            string first = Otp(Forget(c, c.IdNo));
            JObject d = Resend("ResendOTPWithMPIN", c);
            Assert.Equal(1, Code(d));
            string second = Otp(d);
            if (second != first) Assert.Equal(3, Code(Verify("VerifyOTPWithMPIN", c, first)));
            Assert.Equal(1, Code(Verify("VerifyOTPWithMPIN", c, second)));
        }

        [Fact]
        public void VerifyOTPWithMPIN_TakesTheLiveOtpOnce()
        {
            Cust c = Active();
            string otp = Otp(Forget(c, c.IdNo));
            Assert.Equal(3, Code(Verify("VerifyOTPWithMPIN", c, otp == "123456" ? "654321" : "123456")));
            Assert.Equal(c.Id, (string)Verify("VerifyOTPWithMPIN", c, otp)["customerId"]);
            Assert.Equal(3, Code(Verify("VerifyOTPWithMPIN", c, otp)));
        }

        [Fact]
        public void UpdatePIN_SetsTheNewPinOnTheVerifiedDevice()
        {
            Cust c = Active();
            // The same customer on a new, unverified device; the first update from it must be
            // refused.
            Cust phone = new Cust { Mobile = c.Mobile, IdNo = c.IdNo, Id = c.Id, Device = "DEV" + Digits(10) };
            // Signed over customer id, date, device, method and "100"; the new PIN is sent but not
            // signed.
            Func<Cust, JObject> update = x => Api.Call("UpdatePIN", "updatePIN", new { signature = Api.Sign(Api.SourceKey, x.Id, Api.Today, x.Device, "UpdatePIN", "100"),
                serviceName = "UpdatePIN", dateStamp = Api.Today, CompanyCode = Co, DeviceID = x.Device, newPIN = "8642", custID = x.Id });
            Assert.Equal("MPIN update failed", Details(update(phone)));
            // Verifying the forget-PIN OTP for this device is what lets the second update pass.
            Assert.Equal(1, Code(Verify("VerifyOTPWithMPIN", phone, Otp(Forget(phone, c.IdNo)))));
            JObject d = update(phone);
            Assert.Equal(1, Code(d));
            Assert.Equal("Sucess", (string)d["flag"]);
            Assert.Equal(1, Code(PinLogin(phone, "8642")));
            // Skipped when the random PIN happens to equal the new one.
            if (c.Pin != "8642") Assert.Equal("Invalid Pin", Details(PinLogin(phone, c.Pin)));
            Assert.Equal("Authentication verified successfully", Details(PwdLogin("AuthenticateUser", phone, CryptorEngine.GetDataValue("8642"))));
        }

        [Fact]
        public void ChangePassword_ChangesThePinFromTheOldOne()
        {
            Cust c = Active();
            // A PIN sure to differ from the current one.
            string other = c.Pin == "1357" ? "7531" : "1357";
            // Signed with Api.Key over date, company, method, customer and device; neither PIN is
            // signed.
            Func<string, string, JObject> change = (oldPin, newPin) => Api.Call("ChangePassword", "objUser", new
            {
                signature = Api.Sign(Api.Key, Api.Today, Co, "ChangePassword", c.Id, c.Device), serviceName = "ChangePassword", dateStamp = Api.Today,
                companyCode = Co, customerID = c.Id, DeviceId = c.Device, Passwrd = newPin, OldPwd = oldPin
            });
            // A wrong old PIN answers 3, and the same PIN as old and new answers 2.
            Assert.Equal(3, Code(change(other, "9999")));
            Assert.Equal(2, Code(change(c.Pin, c.Pin)));
            JObject d = change(c.Pin, other);
            Assert.Equal(1, Code(d));
            Assert.Equal(c.Mobile, (string)d["CustomerMail"][0]["Mobile"]);
            Assert.Equal(1, Code(PinLogin(c, other)));
            Assert.Equal("Invalid Pin", Details(PinLogin(c, c.Pin)));
            // The change also holds for password login through GetDataValue of the new PIN.
            Assert.Equal("Authentication verified successfully", Details(PwdLogin("AuthenticateUser", c, CryptorEngine.GetDataValue(other))));
        }

        /// <summary>
        /// The base fields are signed with Api.Key over date, method, custid, company and device,
        /// and Merge then adds the operation's own fields. Because custid is a parameter, a test
        /// can sign and send someone else's id from this device.
        /// </summary>
        static JObject Profile(string method, string param, Cust c, long custid, object fields)
        {
            JObject req = JObject.FromObject(new { signature = Api.Sign(Api.Key, Api.Today, method, custid.ToString(), Co, c.Device), serviceName = method,
                dateStamp = Api.Today, companyCode = Co, deviceId = c.Device, custid = custid });
            req.Merge(JObject.FromObject(fields));
            return Api.Call(method, param, req);
        }

        [Fact]
        public void EditProfile_UpdatesTheCustomer()
        {
            Cust c = Active();
            var fields = new { Profession = 2, Sponser = "Doha Trading", MonthlyIncome = 3, DualNationality = "", Address = "Zone 25, Doha", OtherProfession = "" };
            JObject d = Profile("EditProfile", "EditProfile", c, long.Parse(c.Id), fields);
            Assert.Equal(1, Code(d));
            Assert.Equal("Sucess", (string)d["flag"]);
            // custid 1 is signed correctly, yet it is expected to be refused with code 3 from this
            // customer's device.
            Assert.Equal(3, Code(Profile("EditProfile", "EditProfile", c, 1, fields)));
        }

        [Fact]
        public void AddProfilePic_StoresThePictureShownAtLogin()
        {
            Cust c = Active();
            string pic = "PROFILE_" + c.Id + ".jpg";
            JObject d = Profile("AddProfilePic", "ProfilePic", c, long.Parse(c.Id), new { profilepicName = pic });
            Assert.Equal(1, Code(d));
            Assert.Equal(pic, (string)d["imgName"]);
            // The stored picture name comes back as IMG_FILEPATH at the next PIN login.
            Assert.Equal(pic, (string)PinLogin(c, c.Pin)["fetchCustomer"]["IMG_FILEPATH"]);
            Assert.Equal(3, Code(Profile("AddProfilePic", "ProfilePic", c, 1, new { profilepicName = pic })));
        }
    }
}
