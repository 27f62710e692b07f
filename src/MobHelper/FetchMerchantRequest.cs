/*
 * Asks for merchant records by merchantID and customerID, inside the signature, service name, UTC
 * time stamp, company and device fields.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchMerchant Request

    public class FetchMerchantRequest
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
        /// <summary>
        /// merchantID is a string here, while AddMerchantRedeemRequest holds merchantid as an int.
        /// </summary>
        public string merchantID { get; set; }
        public string customerID { get; set; }

    }
    #endregion

}
