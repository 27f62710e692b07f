/*
 * Carries rate data for one beneficiary as lists of BeneRateCharge, BeneSlabCharge, POTOT and
 * BeneBackendSlabCharge, with fetch time and ApiResponseData. The constructor sets nothing, so any
 * list the sender omits stays null.
 */
using System.Collections.Generic;
namespace IXBENEX.MobHelper
{
    public class FetchBeneRateResponse
    {


        public List<BeneRateCharge> BeneRate { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BeneSlabCharge> SlabCharge { get; set; }
        public List<POTOT> Purpose { get; set; }

        public List<BeneBackendSlabCharge> BeneBackendSlabCharge { get; set; }

        protected internal FetchBeneRateResponse()
        {
        }

    }
}
