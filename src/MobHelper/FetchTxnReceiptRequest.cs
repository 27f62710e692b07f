/*
 * Requests one transaction's receipt by txnRefNo and customerID. The company code property is
 * named cmpyCode here, not companyCode.
 */
namespace IXBENEX.MobHelper
{
    public class FetchTxnReceiptRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string txnRefNo { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
    }
}
