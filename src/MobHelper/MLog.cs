/*
 * Holds one service log entry as strings: tableName, serviceName, request and response values,
 * device, user, status and reqFrom.
 */
namespace IXBENEX.MobHelper
{
    public class MLog
    {
        public string tableName { get; set; }
        public string serviceName { get; set; }
        public string reqValue { get; set; }
        public string resValue { get; set; }
        public string deviceID { get; set; }
        public string userID { get; set; }
        public string serviceStatus { get; set; }
        public string reqFrom { get; set; }
    }
}
