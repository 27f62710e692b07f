/*
 * Asks for a check on RemitterID and BenSerialNO, both strings, inside the device, company,
 * signature, service name and UTC time stamp fields.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region PKRRebCheckRequest


    public class PKRRebCheckRequest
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

        public string RemitterID { get; set; }

        public string BenSerialNO { get; set; }

    }
    #endregion

}
