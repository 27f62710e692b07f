/*
 * Carries a file name, ImageName, for the pre-registration in customerPreRegID, inside the
 * signature, service name, UTC time stamp, company and device fields; unlike ImageUploadRequest it
 * has no content string.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region VideoUploadRequest


    public class VideoUploadRequest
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
        public string CompanyCode { get; set; }

        public string DeviceId { get; set; }
        public string ImageName { get; set; }
        public string customerPreRegID { get; set; }

    }
    #endregion

}
