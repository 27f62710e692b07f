/*
 * A plain mutable holder with no logic; every member except the decimal one is a string, and each
 * defaults to null until set.
 */
namespace IXBENEX.OnlineHelper
{
    public class AddTransactionRequest
    {
        public string CustomerID { get; set; }
        /// <summary>
        /// A string here, whereas the other request types declare CompanyCode as int.
        /// </summary>
        public string CompanyCode { get; set; }
        public string RMFCAmount { get; set; }
        public string REMITTERID { get; set; }
        public string POT { get; set; }
        public string SrcIncome { get; set; }
        public decimal RedeemAmt { get; set; }
    }
}
