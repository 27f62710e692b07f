/*
 * Defines two replies, one for redeeming at a merchant and one for fetching a merchant approval
 * list, each with an ApiResponseData value and latestDataFetchTime. The redeem reply adds a flag
 * and MerAppLtMail entries. The fetch reply adds LPMerchantApproveList rows whose values, numbers
 * and dates included, are all strings.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region AddMerchantRedeemResponse 

    public class AddMerchantRedeemResponse
    {

        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }  
        public List<MerAppLtMail> MerAppLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call these protected internal constructors.
        /// </summary>
        protected internal AddMerchantRedeemResponse()
        {
        }

    }


    public class LPMerchantApproveList
    {
        public string refno { get; set; }
        public string txnDate { get; set; }
        public string custid { get; set; }
        public string madeon { get; set; }
        public string approvedby { get; set; }
        public string approveddate { get; set; }
        public string points { get; set; }
        public string amount { get; set; }
        public string merchantid { get; set; }
        public string customer { get; set; }
        public string status { get; set; }



    }

    public class FetchMerchantResponse
    {
        public List<LPMerchantApproveList> LpMerchantApproveList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; } 

        protected internal FetchMerchantResponse()
        {
        }
    }
    #endregion
}
