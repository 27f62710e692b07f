/*
 * Sends one chat message, ChatMsg, for RemCode, identifying the device through deviceUID rather
 * than the deviceId that other requests use. The usual signature, service, time stamp and company
 * fields wrap it.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region LiveChatRequest
    public class LiveChatRequest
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

        public string deviceUID { get; set; }
        public string companyCode { get; set; }

        public string RemCode { get; set; }

        public string ChatMsg { get; set; }


    }
    #endregion
}
