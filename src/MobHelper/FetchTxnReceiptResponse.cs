/*
 * Returns transaction receipt data as a list of TxnReceipt rows, with fetch time and
 * ApiResponseData. Each row joins beneficiary, bank and purpose details with the amounts, rate,
 * charge, discount and net amount, all as strings.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class TxnReceipt
    {

        public string txnRefNo { get; set; }
        public string CurrName { get; set; }
        public string BenMobileNo { get; set; }
        public string BenDelvrTypeID { get; set; }
        public string RMStatus { get; set; }
        public string BenNicKName { get; set; }
        public string BeneAccountName { get; set; }
        public string BeneAccountNo { get; set; } 
        public string BeneBank { get; set; }
        public string BeneBranch { get; set; }
        public string IFSCCode { get; set; }
        public string SourceOfIncome { get; set; }
        public string PurposeOfTran { get; set; }
        /// <summary>
        /// PayoutAmt, PayInAmt, Rate, Charge, Discount, NetAmount, MarketRate and SaveAmount are
        /// stored as received. Nothing here derives one from another, so they agree only if the
        /// sender made them agree.
        /// </summary>
        public string PayoutAmt { get; set; }
        public string PayInAmt { get; set; }
        public string Rate { get; set; }
        public string Charge { get; set; }
        public string Discount { get; set; }
        public string NetAmount { get; set; }

        public string BeneAccountType { get; set; }
        public string MarketRate { get; set; }
        public string SaveAmount { get; set; }
    }
    public class FetchTxnReceiptResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<TxnReceipt> TxnReceipt { get; set; }

        protected internal FetchTxnReceiptResponse()
        {
        }
    }
}
