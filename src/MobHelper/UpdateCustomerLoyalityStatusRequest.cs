/*
 * Updates loyality status for one customer and reference, inside the signature, service, time
 * stamp, company and device fields; custid and refno are longs, so both read as 0 when unset.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region UpdateCustomerLoyalityStatusRequest
    public class UpdateCustomerLoyalityStatusRequest
    {

        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        /// <summary>
        /// serviceName
        /// </summary>
        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string companyCode { get; set; }

        public string deviceId { get; set; }

        public long custid { get; set; }

        public long refno { get; set; }


    }
    #endregion
}
