/*
 * Asks for contact details with only the signature, service name, UTC time stamp, company code and
 * device ID, so it names no customer.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchContactus Request

    public class FetchContactusRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
    }
    #endregion

}
