/*
 * Sends an FCM code with a remitter code and device, inside the signature, service name, UTC time
 * stamp and company code fields.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchFCMCheck Request

    public class FetchFCMCheckRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// serviceName
        /// </summary>
        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }
        public string RemCode { get; set; }

        /// <summary>
        /// FcmCode and RemCode are strings, so any leading zeros are kept.
        /// </summary>
        public string FcmCode { get; set; }

    }
    #endregion

}
