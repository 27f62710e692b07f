/*
 * Holds the recipients, attachment paths, content and priority that OnlineMailFactory.SendEmail
 * copies into a MailMessage; the constructor starts with empty lists, an HTML body and normal
 * priority.
 */
using System.Collections;
using System.Net.Mail;

namespace IXBENEX.OnlineMails
{
    public class OnlineMail
    {
        #region attribute
        /// <summary>
        /// SendEmail casts each entry to MailAddress.
        /// </summary>
        public ArrayList To { get; set; }
        public ArrayList BCC { get; set; }
        public ArrayList CC { get; set; }
        /// <summary>
        /// Entries are file paths passed to Attachment.
        /// </summary>
        public ArrayList Attachments { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Header { get; set; }
        public bool IsBodyHtml { get; set; }
        public MailPriority Priority { get; set; }
        #endregion
        public OnlineMail()
        {
            To = new ArrayList();
            BCC = new ArrayList();
            CC = new ArrayList();
            Attachments = new ArrayList();
            IsBodyHtml = true;
            Priority = MailPriority.Normal;
        }
    }
}
