/*
 * Returns LPHistory rows in LpHistoryList, with the fetch time and an ApiResponseData.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class FetchLPHistoryResponse
    {
        public List<LPHistory> LpHistoryList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchLPHistoryResponse()
        {
        }
    }
}
