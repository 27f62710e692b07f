/*
 * Uploads several documents for one customer in one call. CustDoc lists DocUploads entries, each a
 * name, type and content string, alongside docUploadpath and the usual signature, service, time
 * stamp, company and device fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region DocuploadsRequest

    public class DocUploads
    {
        public string CustDocName { get; set; }
        public string CustDocType { get; set; }
        public string CustDocBaseString { get; set; }
    }

    public class DocuploadsRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        /// <summary>
        /// custid is a long and reads as 0 when unset.
        /// </summary>
        public long custid { get; set; }
        public string docUploadpath { get; set; }
        public List<DocUploads> CustDoc { get; set; }
    }

    #endregion
}
