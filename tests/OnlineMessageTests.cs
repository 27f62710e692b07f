/*
 * Sends a mail and an SMS through the helper, waits for each to arrive under a random recipient,
 * and checks the text the helper built.
 */
using IXBENEX.OnlineHelper;
using Xunit;

namespace IXBENEX.Tests
{
    /// <summary>Online portal messages: ONLINETORNENO_HELPER's SendMail and SendSMS in-process, read back from the mail and SMS stand-ins.</summary>
    public class OnlineMessageTests
    {
        [Fact]
        public void SendMailFillsTheTemplateAndReachesTheMailServer()
        {
            // The random address lets WaitFor pick out this mail.
            string to = "mail" + System.Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.test";
            Assert.True(new ONLINETORNENO_HELPER().SendMail(to, "Amal Test", "482913", "ForgetPwdOTP", ""));
            string mail = Api.WaitFor("mail/new", to);
            Assert.Contains("Subject: Forgot password", mail);
            Assert.Contains("Dear Amal Test", mail);
            Assert.Contains("482913", mail);
        }

        [Fact]
        public void SendSMSReachesTheGatewayWithTheMessageTheCodeBuilds()
        {
            string mobile = "5" + Api.Rnd(1000000, 9999999);
            // Message type 4 yields the forgot-password text with the name and OTP filled in.
            Assert.Equal("success", new ONLINETORNENO_HELPER().SendSMS(mobile, "771204", "Amal", "", 4));
            string sms = Api.WaitFor("sms", mobile);
            Assert.Contains("Dear Amal, You have initiated forgot password request from CONTOSO. OTP to verify the same is: 771204", sms);
        }
    }
}
