/*
 * Defines the notification request and its row type. FetchNotificRequest names a Phone, custId and
 * noticeId alongside the envelope fields, spelling CompanyCode with a capital C. Notification
 * holds one message with isRead, creation date and time, msgType, a count and a sort order, all as
 * strings.
 */
namespace IXBENEX.MobHelper
{
    public class FetchNotificRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string noticeId { get; set; }
        public string custId { get; set; }
    }

    public class Notification
    {
        public string slno { get; set; }
        public string isRead { get; set; }
        public string createdON { get; set; }
        public string createdTime { get; set; }
        public string msgType { get; set; }
        public string msg { get; set; }
        public string NotificationCount { get; set; }
        public string SortOrder { get; set; }

    }

}
