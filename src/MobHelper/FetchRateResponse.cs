/*
 * Collects several row shapes next to the rate reply. FetchRateResponse returns a list of Rate
 * rows. ReferalFriendList, LPHistory, Txns and LPCmpy also live here; they serve as the row types
 * of FetchReferalPromoResponse, FetchLPHistoryResponse, FetchTxnStatusResponse and
 * FetchLPCmpyResponse. Every field is a string, so rates, points, amounts and dates need parsing
 * before use.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    /// <summary>
    /// One rate row. RateLow, RateMin, Normal, RateMax, HighRate and IBRRate are strings, so
    /// comparing "9.5" with "10.2" as text puts "10.2" first.
    /// </summary>
    public class Rate
    {
        public string BC { get; set; }
        public string Grp { get; set; }
        public string Name { get; set; }
        public string Typ { get; set; }
        public string RateLow { get; set; }
        public string RateMin { get; set; }
         public string Normal { get; set; }
        public string RateMax { get; set; }
        public string HighRate { get; set; }
        public string IBRRate { get; set; }
        public string Opr { get; set; }
        public string Status { get; set; }
    }

    public class FetchRateResponse
    {
        public List<Rate> Rate { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchRateResponse()
        {
        }
    }

    public class ReferalFriendList
    {
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string Mobile { get; set; }
        public string ReferalStatus { get; set; }

    }

    /// <summary>
    /// One loyalty history row. Collected and redeemed points and amounts are separate string
    /// fields, so a row's net effect needs all four parsed.
    /// </summary>
    public class LPHistory
    {
        public string code { get; set; }
        public string customerID { get; set; }
        public string txtSrc { get; set; }
        public string txnRefNo { get; set; }
        public string collPts { get; set; }
        public string collAmt { get; set; }
        public string redemPts { get; set; }
        public string redemAmt { get; set; }
        public string lpName { get; set; }
        public string txnDate { get; set; }
        public string statsvalue { get; set; }
        public string merchantid { get; set; }
        public string lpcode { get; set; }
        public string scannerimg { get; set; }
        
    }

    /// <summary>
    /// One transaction status row. Amount and LCAmnt are both strings and are not related to each
    /// other by any code here.
    /// </summary>
    public class Txns
    {
        public string txnRefNo { get; set; }
        public string BeneName { get; set; }
        public string Amount { get; set; }
        public string Status { get; set; }
        public string StatusDesc { get; set; }
        public string SubmitedDate { get; set; }
        public string SuccessStatus { get; set; }
        public string Currency { get; set; }
        public string Destination { get; set; }
        public string LCAmnt { get; set; }
        public string PTCNO { get; set; }
    }

   
    /// <summary>
    /// Property names such as Vaildality and Longti are used exactly as spelled; renaming one
    /// changes the key that a name-based serializer reads and writes.
    /// </summary>
    public class LPCmpy
    {
        public string LPID { get; set; }
        public string ImgPath { get; set; }
        public string LPCode { get; set; }
        public string Lati { get; set; }
        public string Longti { get; set; }
        public string LpCmpyName { get; set; }
        public string LpCmpyAddr { get; set; }
        public string LPDescp { get; set; }
        public string Vaildality { get; set; }
        public string Location { get; set; }
        public string HtmlDetails { get; set; }
        public string URLs { get; set; }
        public string statusvalue { get; set; }
    }
}
