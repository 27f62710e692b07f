using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using IXBENEX.OnlineHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IXBENEX.Tests
{
    /// <summary>
    /// Calls the running service as the app does: JSON POST to WS_MobileAPI.asmx/METHOD, signed with
    /// the HMAC-SHA256 key chain of the helper's get...SignatureKey methods; and what several test files share
    /// (answer readers, random numbers, customers, beneficiaries and remittances made through the jobs).
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// One client serves every test so connections are reused; a call taking longer than two
        /// minutes fails the test.
        /// </summary>
        public const string Url = "http://127.0.0.1:8080/WS_MobileAPI.asmx/";
        public const string Key = "SIGNATURE_KEY_PLACEHOLDER";
        public const string SourceKey = "YOUR_SECRET_KEY";
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

        /// <summary>Posts {paramName: request} to the web method and answers the "d" object.</summary>
        public static JObject Call(string method, string paramName, object request)
        {
            // The cast throws when "d" is not an object, so web methods that answer a string
            // (DataSet XML) go through Post instead.
            return (JObject)Post(method, new JObject { [paramName] = JObject.FromObject(request) });
        }

        /// <summary>Posts the JSON body (all the web method's parameters) and answers "d".</summary>
        public static JToken Post(string method, JObject body)
        {
            // ASP.NET script services wrap every answer in "d"; a body that is not a JSON object
            // makes Parse throw.
            return JObject.Parse(Send(Url + method, body.ToString(Formatting.None)))["d"];
        }

        /// <summary>Posts the body (with a SOAPAction header where given) and answers the text; HTTP errors throw.</summary>
        public static string Send(string url, string body, string type = "application/json", string soapAction = null)
        {
            var msg = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body, Encoding.UTF8, type) };
            if (soapAction != null) msg.Headers.Add("SOAPAction", soapAction);
            HttpResponseMessage res = client.SendAsync(msg).Result;
            // The body is read before the status check so that the exception carries the service's
            // own error text.
            string text = res.Content.ReadAsStringAsync().Result;
            if (!res.IsSuccessStatusCode)
                throw new Exception(url + ": HTTP " + (int)res.StatusCode + " " + text);
            return text;
        }

        public static int Code(JObject d) { return (int)d["ApiResponse"]["StatusCode"]; }
        public static string Details(JObject d) { return (string)d["ApiResponse"]["Details"]; }
        public static string Otp(JObject d) { return (string)d["CustomerMail"][0]["OTP"]; }

        /// <summary>The table (the first unless given) of a DataSet's XML, as the helpers answer it.</summary>
        public static DataTable T(string xml, int table = 0)
        {
            var ds = new DataSet();
            ds.ReadXml(new StringReader(xml));
            // A table index beyond those the XML holds throws rather than answering an empty
            // table.
            return ds.Tables[table];
        }

        static readonly Random random = new Random();

        /// <summary>A random number from min to max - 1 (one generator for the test classes that run in parallel).</summary>
        public static int Rnd(int min, int max)
        {
            // Random is not thread-safe, so every draw takes the lock; max is exclusive, so Rnd(3,
            // 8) answers 3 to 7.
            lock (random) return random.Next(min, max);
        }

        /// <summary>n random digits, the first 3 to 7 (mobiles, ID numbers).</summary>
        public static string Digits(int n)
        {
            // Digits(8), for example, gives one digit from 3 to 7 and seven from 0 to 9, eight
            // characters in all; n of 0 makes Range throw on a count of -1.
            return Rnd(3, 8) + string.Concat(Enumerable.Range(1, n - 1).Select(i => Rnd(0, 10)));
        }

        /// <summary>Base64 of the key chain: HMAC over each part in turn, then "SignatureVersion4".</summary>
        public static string Sign(string key, params string[] parts)
        {
            // Each part's HMAC becomes the key for the next, so a signature matches only with its
            // parts in the order the service chains them: Sign(k, a, b) = Base64(HMAC(HMAC(HMAC(k,
            // a), b), "SignatureVersion4")), 32 bytes, 44 Base64 characters.
            byte[] k = Encoding.UTF8.GetBytes(key);
            foreach (string part in parts)
                k = Hmac(part, k);
            return Convert.ToBase64String(Hmac("SignatureVersion4", k));
        }

        static byte[] Hmac(string data, byte[] key)
        {
            using (HMACSHA256 h = new HMACSHA256(key))
                return h.ComputeHash(Encoding.UTF8.GetBytes(data ?? ""));
        }

        /// <summary>The folder where start.sh keeps what the stand-ins received (mail/, sms/).</summary>
        public static readonly string Run = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run"));

        /// <summary>Waits for a message holding the text in a stand-in's folder ("mail/new" or "sms") and answers it.</summary>
        public static string WaitFor(string folder, string text)
        {
            // 60 rounds of 500 ms, about 30 seconds before giving up. Every file is reread each
            // round and the first holding the text wins, so the text should be unique to the test,
            // such as a new customer's id.
            for (int i = 0; i < 60; i++)
            {
                string dir = System.IO.Path.Combine(Run, folder);
                // The folder may not exist until the first message arrives.
                if (System.IO.Directory.Exists(dir))
                    foreach (string file in System.IO.Directory.GetFiles(dir))
                    {
                        string message = System.IO.File.ReadAllText(file);
                        if (message.Contains(text))
                            return message;
                    }
                System.Threading.Thread.Sleep(500);
            }
            throw new Exception("no message in " + folder + " holds " + text);
        }

        public static string Today
        {
            // Each read takes the clock anew and formats it in UTC.
            get { return DateTime.UtcNow.ToString("yyyyMMdd"); }
        }

        public class Cust { public string Id, Mobile, IdNo, Device, Email, Otp, Bene, Pin; }

        /// <summary>A new customer through the onboarding jobs: AddNewCustomer (random mobile unless given, ID number and
        /// device), then, unless verify is false, VerifyNewCustOTP with the OTP it answers.</summary>
        public static Cust NewCustomer(string first = "Bilal", string last = "Ahmed", string mobile = null, bool verify = true)
        {
            // Random mobile and ID number make a clash with an earlier customer unlikely; the
            // email follows the mobile.
            var c = new Cust { Mobile = mobile ?? Digits(8), IdNo = Digits(11), Device = "DEV" + Digits(10) };
            c.Email = c.Mobile + "@mail.test";
            // The chain covers date, method, mobile, company, device, nationality, ID number and
            // first name, in that order.
            JObject d = Call("AddNewCustomer", "addCustomerRequest", new
            {
                signature = Sign(Key, Today, "AddNewCustomer", c.Mobile, "100", c.Device, "PK", c.IdNo, first),
                serviceName = "AddNewCustomer", dateStamp = Today, CompanyCode = "100", DeviceId = c.Device, SubmittedBy = "APP",
                CustomerNationality = "PK", CustomerMobileNo = c.Mobile, CustomerIDType = "1", CustomerIDNo = c.IdNo,
                CustomerFirstName = first, CustomerLastName = last, CustomerLanguage = "1", CustomerEmail = c.Email
            });
            // Checked first: without success the id and OTP read below are not in the answer.
            Assert.Equal(1, Code(d));
            c.Id = (string)d["SucessFlag"];
            c.Otp = Otp(d);
            // Callers passing verify false call VerifyNewCust themselves, for example after
            // uploading documents.
            if (verify)
                VerifyNewCust(c);
            return c;
        }

        /// <summary>VerifyNewCustOTP with the customer's registration OTP.</summary>
        public static void VerifyNewCust(Cust c)
        {
            Assert.Equal(1, Code(Call("VerifyNewCustOTP", "custOTPData", new
            {
                signature = Sign(Key, Today, "VerifyNewCustOTP", "100", c.Otp),
                serviceName = "VerifyNewCustOTP", dateStamp = Today, CompanyCode = "100", OTP = c.Otp, CustomerID = c.Id
            })));
        }

        /// <summary>A beneficiary of the customer (AddBeneficiary): Sara Khan, a Pakistan bank transfer (product 101),
        /// or as the fields given say; unless verify is false, made active by VerifyOTPWithBene. Answers its id.</summary>
        public static string NewBene(Cust c, object fields = null, bool verify = true)
        {
            JObject r = JObject.FromObject(new
            {
                signature = Sign(Key, Today, "AddBeneficiary", c.Id, "100", c.Device),
                serviceName = "AddBeneficiary", dateStamp = Today, CompanyCode = "100", CustomerID = c.Id, DeviceId = c.Device,
                destinationCountry = "PK", product = "101", BeneCurrency = "PKR", BeneDeliveryType = "1", BeneMobileNo = "923001234567",
                BeneBeneficiaryBank = "1002", BeneBeneficiaryBranch = "100201", BeneAcIBANNo = "100200300400", BeneFirstName = "Sara",
                BeneLastName = "Khan", BeneAcctype = "1", BeneCustRelCode = "5", BeneCustRel = "Sister", BeneNationality = "PK"
            });
            // Given fields replace the defaults of the same name; the signature covers only
            // customer, company and device, so overriding needs no new signature.
            if (fields != null) r.Merge(JObject.FromObject(fields));
            JObject bene = Call("AddBeneficiary", "addBeneficiaryRequest", r);
            // The OTP comes back in the AddBeneficiary answer itself, so no message has to be
            // waited for.
            string id = (string)bene["BenID"], otp = (string)bene["OTP"];
            // VerifyOTPWithBene is signed with SourceKey, the OTP first in the chain.
            if (verify)
                Assert.Equal(1, Code(Call("VerifyOTPWithBene", "verifyOTP", new
                {
                    signature = Sign(SourceKey, otp, Today, c.Device, "VerifyOTPWithBene", "100", id, c.Id),
                    serviceName = "VerifyOTPWithBene", dateStamp = Today, DeviceId = c.Device, CompanyCode = "100",
                    OTP = otp, BeneficiaryID = id, CustomerID = c.Id
                })));
            return id;
        }

        /// <summary>Remittance to the customer's beneficiary (c.Bene unless given); the helper checks no signature.</summary>
        public static JObject Remit(Cust c, string lc, string bene = null)
        {
            // REMITTERID carries the beneficiary id.
            return Call("Remittance", "RemittanceRequest", new
            {
                signature = "unchecked", serviceName = "Remittance", dateStamp = Today, CompanyCode = "100", CustomerID = c.Id,
                DeviceId = c.Device, REMITTERID = bene ?? c.Bene, RMLCAmt = lc, RMFCAmount = "0", RMRate = "80", REMSRCINCOME = "1",
                REMPOT = "2", txnStatus = "0"
            });
        }

        public static string Txn(JObject remit)
        {
            Assert.Equal(1, Code(remit));
            // Only the first TxnDetail entry is read.
            return (string)remit["TxnDetail"][0]["transactionId"];
        }

        public static JObject ResendTxn(Cust c, string txn, string device = null)
        {
            // Another device lets a test ask the resend from a device that is not the customer's;
            // the signature is made over that same device.
            string dev = device ?? c.Device;
            return Call("ResendOTPWithTXN", "resendOTP", new
            {
                signature = Sign(SourceKey, Today, dev, "ResendOTPWithTXN", "100", txn),
                serviceName = "ResendOTPWithTXN", dateStamp = Today, CompanyCode = "100", DeviceId = dev, txnRefNo = txn
            });
        }

        public static JObject VerifyTxn(Cust c, string txn, string otp)
        {
            return Call("VerifyOTPWithTXN", "verifyOTP", new
            {
                signature = Sign(SourceKey, otp, Today, c.Device, "VerifyOTPWithTXN", "100", txn, c.Id),
                serviceName = "VerifyOTPWithTXN", dateStamp = Today, CompanyCode = "100", DeviceId = c.Device, OTP = otp,
                TXNRefNO = txn, CustomerID = c.Id
            });
        }

        /// <summary>A remittance confirmed by its OTP (ResendOTPWithTXN, VerifyOTPWithTXN): its reference.</summary>
        public static string Confirmed(Cust c, string lc)
        {
            string txn = Txn(Remit(c, lc));
            // The OTP is taken from the ResendOTPWithTXN answer, not from a message.
            Assert.Equal(1, Code(VerifyTxn(c, txn, Otp(ResendTxn(c, txn)))));
            return txn;
        }

        public static JObject UpdateTxn(Cust c, string txn, string status, string signature = null)
        {
            return Call("RemittanceUpdateStatus", "reqconfirmRemittance", new
            {
                signature = signature ?? Sign(Key, Today, "100", "RemittanceUpdateStatus", c.Id, c.Device, c.Bene, status, txn),
                serviceName = "RemittanceUpdateStatus", dateStamp = Today, CompanyCode = "100", CustomerID = c.Id, DeviceId = c.Device,
                REMITTERID = c.Bene, Status = status, txnRefNo = txn
            });
        }

        /// <summary>A customer registered through the portal (ONLINETORNENO_HELPER.OnlineUserInsert; random mobile and ID number
        /// unless given): the row it answers (custID, OTP, existCheck...); when verify, its OTP confirmed by verifyCustOTP.</summary>
        public static DataRow PortalCustomer(string first, string last, bool verify, string mobile = null, string idNo = null)
        {
            var h = new ONLINETORNENO_HELPER();
            DataRow r = T(h.OnlineUserInsert(new OnlineUser { cCode = 100, fName = first, lName = last, lang = 1, nationality = "PK", idType = 1,
                idNo = idNo ?? Digits(11), mobile = mobile ?? Digits(8), source = 2, subBy = 1, operation = "insert", useOnlineApp = "Y", useMobileApp = "N" })).Rows[0];
            if (verify)
                Assert.Equal("1", T(h.verifyCustOTP(int.Parse(r["custID"].ToString()), 100, int.Parse(r["OTP"].ToString()))).Rows[0]["Status"]);
            return r;
        }
    }
}
