/*
 * Returns LPCmpy rows in LpCmpyList, together with the fetch time and an ApiResponseData.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class FetchLPCmpyResponse
    {


        public List<LPCmpy> LpCmpyList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchLPCmpyResponse()
        {
        }

    }
}
