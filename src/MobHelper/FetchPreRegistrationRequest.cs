/*
 * Submits pre-registration details: birth date, ID number and expiry, phone, password, customer
 * name, IP address and country, plus device, company, signature, service and time stamp. Every
 * field is a string, so dates travel in whatever text form the caller writes.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchPreRegistrationRequest


    public class FetchPreRegistrationRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        public string Dob { get; set; }

        public string IDNo { get; set; }

        public string Phone { get; set; }

        public string Passwrd { get; set; }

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

        public string CustomerName { get; set; }

        public string IPAddress { get; set; }

        public string country { get; set; }

        public string IDExpiry { get; set; }

    }
    #endregion

}
