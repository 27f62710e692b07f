/*
 * A plain mutable holder of two values with no logic; txnRefNo is a long, while CompanyCode is an
 * int.
 */
namespace IXBENEX.OnlineHelper
{
    public class FetchResendOTPTxnRequest
    {
        public int CompanyCode { get; set; }
        public long txnRefNo { get; set; }
    }
}
