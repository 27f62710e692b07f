/*
 * Sends an OTP with the phone, ID number and ID expiry, inside the device, company, signature,
 * service name and UTC time stamp fields. It matches KYCOTPRequest field for field apart from the
 * added IDExpiry.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region PreRegistrationOTPRequest


    public class PreRegistrationOTPRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string Phone { get; set; }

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

        public string OTP { get; set; }

        public string IDNO { get; set; }

        public string IDExpiry { get; set; }


    }
    #endregion

}
