/*
 * Sends identity documents for a pre-registered customer: front, back and selfie images as
 * strings, with mobile number, IDMCode, ID number and name, inside the signature, service, time
 * stamp, company and device fields.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region DocUploadRequest


    public class DocUploadRequest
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
        /// <summary>
        /// CompanyCode and DeviceId are Pascal-cased here while several requests use companyCode
        /// and deviceId; a serializer writes each name as declared.
        /// </summary>
        public string CompanyCode { get; set; }

        public string DeviceId { get; set; }
        public string customerPreRegID { get; set; }
        public string idFrontBase64 { get; set; }
        public string idBackBase64 { get; set; }
        public string idSelfieBase64 { get; set; }
        public string MobileNo { get; set; }
        public string IDMCode { get; set; }
        public string IDNo { get; set; }
        public string Name { get; set; }


    }
    #endregion

}
