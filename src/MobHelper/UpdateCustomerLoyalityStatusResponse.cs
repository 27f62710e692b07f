/*
 * Returns a flag, latestDataFetchTime and an ApiResponseData value for a loyality status update,
 * with a CustCancelLtMail list. Three mail-detail shapes here share transaction date, customer
 * contact, merchant contact and reference fields. CustLtMail adds imagescanpath and
 * CustCancelLtMail adds nothing. MerAppLtMail adds points and amounts, and
 * AddMerchantRedeemResponse uses it.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region UpdateCustomerLoyalityStatus 

    public class UpdateCustomerLoyalityStatusResponse
    {

        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustCancelLtMail> CustCancelLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call this protected internal constructor.
        /// </summary>
        protected internal UpdateCustomerLoyalityStatusResponse()
        {
        }

    }


    public class CustLtMail
    {

        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }
        public string imagescanpath { get; set; }

    }

    public class CustCancelLtMail
    {

        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }


    }

    public class MerAppLtMail
    {

        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }
        /// <summary>
        /// lppoints and lpamounts are strings, so any sum over them needs parsing first.
        /// </summary>
        public string lppoints { get; set; }
        public string lpamounts { get; set; }

    }
    #endregion
}
