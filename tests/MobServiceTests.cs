/*
 * Runs the customer service jobs against the service: contact and feedback requests, notices and
 * their read flags, inquiry threads, live chat, and a template mail. Each test makes its own
 * unverified customer, so its lists start empty. The helpers sign in different ways. Contact uses
 * Api.Key over the mobile number, Notices and Chat use Api.SourceKey with their own element
 * orders, and CustList and Inquiry send a dash. The notice tests produce notices by calling
 * AddContactUs first.
 */
using System;
using System.Linq;
using IXBENEX.MobHelper;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Mobile jobs group 8: customer service and notices, through the running service.</summary>
    public class MobServiceTests
    {
        static readonly string Date = Api.Today;

        /// <summary>A new customer of our own, made by the onboarding job AddNewCustomer (not verified).</summary>
        static Cust NewCustomer() { return Api.NewCustomer("Sara", "Malik", verify: false); }

        static JObject Contact(string method, string param, Cust c, string text, string signature = null)
        {
            // These jobs are signed over the customer's mobile number, not the customer id.
            return Api.Call(method, param, new { serviceName = method, dateStamp = Date, companyCode = "100", deviceId = c.Device,
                name = "Sara", mobile = c.Mobile, idno = c.IdNo, reasonType = "2", description = text,
                signature = signature ?? Api.Sign(Api.Key, Date, method, c.Mobile, "100", c.Device) });
        }

        static JObject Notices(string method, string param, Cust c, string noticeId = null, string signature = null)
        {
            // noticeId stays null when listing and names the notice to mark when calling
            // NotificationIsRead.
            return Api.Call(method, param, new { serviceName = method, dateStamp = Date, CompanyCode = "100", DeviceId = c.Device,
                custId = c.Id, noticeId, signature = signature ?? Api.Sign(Api.SourceKey, Date, c.Device, method, "100", c.Id) });
        }

        static JObject CustList(string method, string param, Cust c)
        {
            return Api.Call(method, param, new { serviceName = method, dateStamp = Date, companyCode = "100", deviceId = c.Device,
                customerID = c.Id, signature = "-" });
        }

        static JObject Inquiry(string device, string mainRef, string message, string file = null)
        {
            return Api.Call("AddInquiry", "AddInquiryReq", new { serviceName = "AddInquiry", dateStamp = Date, companyCode = "100",
                deviceId = device, Mrefno = mainRef, FileName = file, Message = message, signature = "-" });
        }

        static JObject Chat(Cust c, string msg, string signature = null)
        {
            return Api.Call("LiveChatOpr", "LiveChat", new { serviceName = "LiveChatOpr", dateStamp = Date, companyCode = "100",
                deviceUID = c.Device, RemCode = c.Id, ChatMsg = msg,
                signature = signature ?? Api.Sign(Api.SourceKey, Date, "LiveChatOpr", "100", c.Device, c.Id) });
        }

        [Fact]
        public void AddContactUs_StoresTheRequestOfTheCustomer()
        {
            Cust c = NewCustomer();
            JObject d = Contact("AddContactUs", "contactUsReq", c, "My transfer has not arrived");
            Assert.Equal(1, Code(d));
            // flag is the number of the stored request, and the Notification test finds the same
            // number in the notice text.
            Assert.True(int.Parse((string)d["flag"]) > 0);
            Assert.Equal("Sara Malik", (string)d["CustName"]);
            Assert.Equal(c.Email, (string)d["Email"]);
        }

        [Fact]
        public void Notification_ListsTheAcknowledgementOfARequest()
        {
            Cust c = NewCustomer();
            // With no notices yet, Notice is null rather than an empty array.
            Assert.True(Notices("Notification", "notice", c)["Notice"].Type == JTokenType.Null);
            string flag = (string)Contact("AddContactUs", "contactUsReq", c, "Please call me")["flag"];
            JObject d = Notices("Notification", "notice", c);
            Assert.Equal(1, Code(d));
            JToken n = d["Notice"].Single();
            Assert.Contains("request " + flag + ".", (string)n["msg"]);
            Assert.Equal("0", (string)n["isRead"]);
            Assert.Equal("1", (string)n["NotificationCount"]);
        }

        [Fact]
        public void NotificationIsRead_MarksOnlyTheCustomersOwnNotice()
        {
            Cust c = NewCustomer(), other = NewCustomer();
            Contact("AddContactUs", "contactUsReq", c, "First");
            Contact("AddContactUs", "contactUsReq", c, "Second");
            Contact("AddContactUs", "contactUsReq", other, "Other");
            // After c's notice at index 1 is marked read, the flags come back "0","1", so the
            // marked one stays second. In both tests NotificationCount equals the number still
            // unread.
            string mine = (string)Notices("Notification", "notice", c)["Notice"][1]["slno"];
            string theirs = (string)Notices("Notification", "notice", other)["Notice"][0]["slno"];
            JObject d = Notices("NotificationIsRead", "noticeIsRead", c, mine);
            Assert.Equal(1, Code(d));
            Assert.Equal(new[] { "0", "1" }, d["Notice"].Select(n => (string)n["isRead"]).ToArray());
            Assert.Equal("1", (string)d["Notice"][0]["NotificationCount"]);
            // Marking another customer's notice has no effect, so theirs stays unread.
            Notices("NotificationIsRead", "noticeIsRead", c, theirs);
            Assert.Equal("0", (string)Notices("Notification", "notice", other)["Notice"][0]["isRead"]);
            // the signature binds the customer: c's signed request with another customer id is refused
            string signedByC = Api.Sign(Api.SourceKey, Date, c.Device, "Notification", "100", c.Id);
            Assert.Equal("Authentication is failed", Details(Notices("Notification", "notice", new Cust { Id = other.Id, Device = c.Device }, null, signedByC)));
        }

        [Fact]
        public void AddFeedback_IsListedByFetchfeedbackList()
        {
            Cust c = NewCustomer();
            // Unlike Notice, an empty feedback list comes back as an empty array.
            JObject empty = CustList("FetchfeedbackList", "reqfeedbackList", c);
            Assert.Equal(1, Code(empty));
            Assert.Empty(empty["FeedBackList"]);
            JObject d = Contact("AddFeedback", "FeedbackReq", c, "Please add evening branch hours");
            Assert.Equal(1, Code(d));
            JToken f = CustList("FetchfeedbackList", "reqfeedbackList", c)["FeedBackList"].Single();
            Assert.Equal(c.Id, (string)f["CustomerID"]);
            Assert.Equal("Please add evening branch hours", (string)f["FeedbackQuestion"]);
            Assert.Equal("Open", (string)f["FeedbackStatus"]);
        }

        [Fact]
        public void AddInquiry_StartsAndContinuesAThread_ListedByFetchInquiryList()
        {
            Cust c = NewCustomer();
            Assert.Empty(CustList("FetchInquiryList", "InquiryList", c)["Inquiry"]);
            // Mrefno "0" starts a new thread. The MainRef in the answer is sent back to continue
            // it, and the answer then lists the whole thread in order.
            JObject first = Inquiry(c.Device, "0", "Here is my salary slip", "salary.pdf");
            Assert.Equal(1, Code(first));
            string main = (string)first["Inquiry"].Single()["MainRef"];
            JObject next = Inquiry(c.Device, main, "And my ID copy");
            Assert.Equal(new[] { "Here is my salary slip", "And my ID copy" }, next["Inquiry"].Select(i => (string)i["Message"]).ToArray());
            // A different customer's device cannot add to this thread.
            Assert.Equal("Error Occured", Details(Inquiry(NewCustomer().Device, main, "Not my thread")));
            JObject list = CustList("FetchInquiryList", "InquiryList", c);
            Assert.Equal(1, Code(list));
            Assert.Equal(new[] { main, main }, list["Inquiry"].Select(i => (string)i["MainRef"]).ToArray());
            // Only the first message carried a file, and the list keeps it on that entry.
            Assert.Equal("salary.pdf", (string)list["Inquiry"][0]["FileName"]);
            Assert.All(list["Inquiry"], i => Assert.Equal(c.Id, (string)i["CustomerID"]));
        }

        [Fact]
        public void AddInquiry_ToNoThreadOrFromAnUnknownDevice_Fails()
        {
            JObject d = Inquiry("no-such-device-" + Guid.NewGuid(), "0", "Hello");
            Assert.Equal("Error Occured", Details(d));
            // An unknown thread number is refused, here from a device that is also unknown.
            Assert.Equal("Error Occured", Details(Inquiry("any", "999999999", "Hello")));
        }

        [Fact]
        public void LiveChatOpr_StoresTheMessageAndAnswersTheConversation()
        {
            Cust c = NewCustomer();
            Chat(c, "Hello, is anyone there?");
            JObject d = Chat(c, "I need help with a transfer");
            Assert.Equal(1, Code(d));
            Assert.Equal(new[] { "Hello, is anyone there?", "I need help with a transfer" },
                d["ChatDetails"].Select(m => (string)m["CustMsg"]).ToArray());
            Assert.Equal("Sara Malik", (string)d["ChatDetails"][0]["Customer"]);
            Assert.Equal("Customer", (string)d["ChatDetails"][1]["Specify"]);
            // An empty message returns the conversation without adding to it.
            Assert.Equal(2, Chat(c, "")["ChatDetails"].Count());
        }

        [Fact]
        public void Requests_WithAWrongSignature_AreRefusedAndStoreNothing()
        {
            Cust c = NewCustomer();
            // Signs input other than what any job here expects, so every check below fails.
            string bad = Api.Sign("x");
            Assert.Equal("Authentication is failed", Details(Contact("AddContactUs", "contactUsReq", c, "x", bad)));
            Assert.Equal("Authentication is failed", Details(Contact("AddFeedback", "FeedbackReq", c, "x", bad)));
            Assert.Equal("Authentication is failed", Details(Notices("Notification", "notice", c, signature: bad)));
            Assert.Equal("Authentication is failed", Details(Chat(c, "x", bad)));
            // After the refusals, nothing was stored: the feedback list is empty, there is no
            // notice, and there is no chat.
            Assert.Empty(CustList("FetchfeedbackList", "reqfeedbackList", c)["FeedBackList"]);
            Assert.True(Notices("Notification", "notice", c)["Notice"].Type == JTokenType.Null);
            Assert.True(Chat(c, null)["ChatDetails"].Type == JTokenType.Null);
        }

        [Fact]
        public void SendMail_MailsTheFilledTemplate()
        {
            // A unique name lets WaitFor pick out this mail among others.
            string name = "Mail " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(new MobHelperClass().SendMail("sara@example.test", name, "482913", "CustomerMobileRegOTP", "Welcome aboard."));
            string mail = Api.WaitFor("mail/new", name);
            Assert.Contains("Subject: Verify your registration", mail);
            Assert.Contains("To: \"" + name + "\" <sara@example.test>", mail);
            // The template is filled with the name, the OTP and the extra text, in that order.
            Assert.Contains("<p>Dear " + name + ",</p><p>Your OTP to verify your registration is 482913. Welcome aboard.</p>", mail);
        }
    }
}
