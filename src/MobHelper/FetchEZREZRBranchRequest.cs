/*
 * Pairs a branch lookup request with its reply. The request filters by company, branch name,
 * country, currency, transfer mode and bank code, signed through signatureReceived and cmpyCode
 * rather than the signature and companyCode names that other requests use. The reply lists
 * EZRBranch rows, each holding a bank's name and codes with one branch's name, code, state and
 * district.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchEZREZRBranchResponse 
    public class FetchEZREZRBranchResponse
    {
        public List<EZRBranch> branch { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call this protected internal constructor.
        /// </summary>
        protected internal FetchEZREZRBranchResponse()
        {
        }
    }

    public class EZRBranch
    {
        public string BANKNAME { get; set; }
        public string BANKCODE { get; set; }
        public string BANKASSIGNCODE { get; set; }
        public string BRNAME { get; set; }
        public string BRCODE { get; set; }
        public string BRSTATE { get; set; }
        public string BRDISTRICT { get; set; }
    }
    #endregion

    #region FetchEZREZRBranchRequest 
    public class FetchEZREZRBranchRequest
    {
        /// <summary>
        /// Authkey
        /// </summary>
        public string signatureReceived { get; set; }

        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string cmpyCode { get; set; }
        public string branchName { get; set; }
        public string DeviceId { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public string transfermode { get; set; }
        public string beneBankCode { get; set; }
    }
    #endregion
}
