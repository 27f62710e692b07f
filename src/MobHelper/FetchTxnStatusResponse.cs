/*
 * Returns transaction rows as a Txns list in Transactions, with fetch time and ApiResponseData.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class FetchTxnStatusResponse
    {
        public List<Txns> Transactions { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchTxnStatusResponse()
        {
        }
        
    }
}
