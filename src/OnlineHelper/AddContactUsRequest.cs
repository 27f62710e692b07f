/*
 * A plain mutable holder of seven public auto-properties with no logic; unset strings stay null
 * and unset ints stay 0.
 */
namespace IXBENEX.OnlineHelper
{
    public class AddContactUsRequest
    {
        public int companyCode { get; set; }
        public string deviceId { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public int reasonType { get; set; }
        public string description { get; set; }
    }

}
