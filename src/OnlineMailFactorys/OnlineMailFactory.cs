/*
 * Builds a System.Net.Mail message from an OnlineMail and sends it over SMTP, reading sender,
 * host, port, login and SSL settings from the application configuration on every call. SendEmail
 * copies the recipients, content, attachments and priority into the message, and isLiveURL decides
 * whether recipients are kept or redirected to one test address. Any failure inside the send block
 * is logged through AppLog and reported as false rather than thrown.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using IXBENEX.OnlineMails;

namespace IXBENEX.OnlineMailFactorys
{
    public class OnlineMailFactory
    {
        public OnlineMailFactory() { }
        /// <summary>
        /// Returns true only when Send completes; the message and client are disposed on every path
        /// through the try.
        /// </summary>
        public bool SendEmail(OnlineMail pcsEmailMessage)
        {
            bool _isSent = false;
            MailMessage _clrsMessage = new MailMessage();
            SmtpClient _clrSMTPClient = new SmtpClient();
            string _FromAddress = "";
            string _FromAddressFriendlyName = "";
            string _SMTPHost = "";
            int _SMTPPort = 0;
            string _SMTPEmailID = "";
            string _SMTPPassword = "";
            // Defaults to "true" so SSL stays on when EnableSSL is empty; the text is parsed later
            // with Convert.ToBoolean.
            string _enableSSL = "true";
            /* Retirve user configuration variables */
            if (ConfigurationManager.AppSettings["FromAddress"] != "")
            {
                _FromAddress = ConfigurationManager.AppSettings["FromAddress"];
            }
            if (ConfigurationManager.AppSettings["FromAddressFriendlyName"] != "")
            {
                _FromAddressFriendlyName = ConfigurationManager.AppSettings["FromAddressFriendlyName"];
            }
            if (ConfigurationManager.AppSettings["SMTPHost"] != "")
            {
                _SMTPHost = ConfigurationManager.AppSettings["SMTPHost"];
            }
            if (ConfigurationManager.AppSettings["SMTPPort"] != "")
            {
                // A port text such as "587" becomes 587 here, is turned back into a string below
                // and parsed again for the client.
                _SMTPPort = Convert.ToInt32(ConfigurationManager.AppSettings["SMTPPort"]);
            }
            if (ConfigurationManager.AppSettings["SMTPEmailId"] != "")
            {
                _SMTPEmailID = ConfigurationManager.AppSettings["SMTPEmailId"];
            }
            if (ConfigurationManager.AppSettings["SMTPPassword"] != "")
            {
                _SMTPPassword = ConfigurationManager.AppSettings["SMTPPassword"];
            }
            if (ConfigurationManager.AppSettings["EnableSSL"] != "")
            {
                _enableSSL = ConfigurationManager.AppSettings["EnableSSL"];
            }
            /* From Address*/
            MailAddress _clrsFromAddress = new MailAddress(_FromAddress, _FromAddressFriendlyName);

            try
            {
                _clrsMessage.From = _clrsFromAddress;

                if (isLiveURL())
                {
                    if (pcsEmailMessage.To.Count > 0)
                    {
                        // Items come from an untyped ArrayList and are cast to MailAddress by the
                        // foreach; any other item type throws and is caught below.
                        foreach (MailAddress _ToMail in pcsEmailMessage.To)
                        {
                            _clrsMessage.To.Add(_ToMail);
                        }
                    }
                    if (pcsEmailMessage.CC.Count > 0)
                    {
                        foreach (MailAddress _CcMail in pcsEmailMessage.CC)
                        {
                            _clrsMessage.CC.Add(_CcMail);
                        }
                    }
                    if (pcsEmailMessage.BCC.Count > 0)
                    {
                        foreach (MailAddress _BccMail in pcsEmailMessage.BCC)
                        {
                            _clrsMessage.Bcc.Add(_BccMail);
                        }
                    }
                }
                else
                //Test URL
                {
                    // Each To entry becomes the configured TestMailAddress with its original
                    // display name, so two recipients give two To entries for the test mailbox; CC
                    // and BCC are not copied.
                    if (pcsEmailMessage.To.Count > 0)
                    {
                        foreach (MailAddress _ToMail in pcsEmailMessage.To)
                        {
                            _clrsMessage.To.Add(new MailAddress(ConfigurationManager.AppSettings["TestMailAddress"], _ToMail.DisplayName));
                        }
                    }
                }
                _clrsMessage.Subject = pcsEmailMessage.Subject;
                _clrsMessage.Body = pcsEmailMessage.Body;
                _clrsMessage.IsBodyHtml = pcsEmailMessage.IsBodyHtml;
                if (pcsEmailMessage.Attachments.Count > 0)
                {
                    // Each entry is treated as a file path; a missing file throws from the
                    // Attachment constructor and the whole send fails.
                    foreach (string _strAttachment in pcsEmailMessage.Attachments)
                    {
                        _clrsMessage.Attachments.Add(new Attachment(_strAttachment));
                    }
                }
                _clrsMessage.Priority = pcsEmailMessage.Priority;

                /* Configure SMTP Client*/
                string host = _SMTPHost;
                string port = _SMTPPort.ToString();
                string enablessl = _enableSSL;
                string username = _SMTPEmailID;
                string password = _SMTPPassword;
                _clrSMTPClient.Host = host;
                // A non-blank login switches to explicit credentials and the configured SSL flag;
                // otherwise default credentials are used and EnableSsl keeps the SmtpClient
                // default.
                if (username.Trim() != string.Empty)
                {
                    _clrSMTPClient.UseDefaultCredentials = false;
                    _clrSMTPClient.Credentials = new NetworkCredential(username, password);
                    _clrSMTPClient.Port = Convert.ToInt32(port);
                    _clrSMTPClient.EnableSsl = Convert.ToBoolean(enablessl);
                }
                else
                {
                    _clrSMTPClient.UseDefaultCredentials = true;
                    _clrSMTPClient.Port = Convert.ToInt32(port);
                }
                _clrSMTPClient.Send(_clrsMessage);
                _isSent = true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so callers only see the false return.
                IXBENEX.AppClasses.AppLog.TraceError("SendEmail", " Service Error :" + ex);
            }
            finally
            {
                // Disposing the message also releases the attachment files opened above.
                _clrsMessage.Dispose();
                _clrSMTPClient.Dispose();
                _clrSMTPClient = null;
            }
            return _isSent;
        }

        /// <summary>
        /// Selects the recipient handling in SendEmail; returning true keeps the real To, CC and
        /// BCC lists.
        /// </summary>
        public bool isLiveURL()
        {
            return true;
        }
    }
}
