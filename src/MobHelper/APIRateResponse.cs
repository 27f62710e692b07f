/*
 * Carries rate results as one ApiResponseData value, latestDataFetchTime and six lists: rateOutput
 * and rateInput rows, slab charges, Purpose entries of type POTOT and backend slab charges. Most
 * rateOutput amounts are strings that callers must parse.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region APIRateResponse 

    public class APIRateResponse
    {
       
        public ApiResponseData ApiResponse { get; set; } 
        public string latestDataFetchTime { get; set; }

        public List<rateOutput> rateOutput { get; set; }
        public List<rateInput> rateInput { get; set; }

        public List<BeneSlabCharge> SlabCharge { get; set; }


        public List<POTOT> Purpose { get; set; }
        public List<BeneBackendSlabCharge> BeneBackendSlabCharge { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call this protected internal constructor.
        /// </summary>
        protected internal APIRateResponse()
        {
        }
    }

    public class rateOutput
    {
        public string costRate { get; set; }
        public string tellerRate { get; set; }
        public string netAmount { get; set; }
        public string charge { get; set; }
        public string fcAmount { get; set; }
        public string Correspondent { get; set; }
        public string lcAmount { get; set; }
        public string serviceCharge { get; set; }


        public string ISPKRAPPLICABLE { get; set; }
        /// <summary>
        /// PKRLIMITLC and HIGHERLIMITFC are decimals and REBSTS is an int, so an unset value reads
        /// as 0, never null.
        /// </summary>
        public decimal PKRLIMITLC { get; set; }
        public decimal HIGHERLIMITFC { get; set; }
        public int REBSTS { get; set; }
        public string REBMSG { get; set; }
        public string margin { get; set; }


    }

   

    #endregion
}
