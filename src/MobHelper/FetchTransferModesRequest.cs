/*
 * Pairs a transfer-mode lookup with its reply. The request gives company, cou, device, customer ID
 * and bank code, signed through signatureReceived and cmpyCode. The reply lists TransferMode
 * entries, each holding one string CODE.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region FetchTransferModeResponse 
    public class FetchTransferModeResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<TransferMode> TransferModes { get; set; }

        /// <summary>
        /// Only code in this assembly or a subclass can call this protected internal constructor.
        /// </summary>
        protected internal FetchTransferModeResponse()
        {
        }
    }

    public class TransferMode
    {
        public string CODE { get; set; }
    }
    #endregion

    #region FetchTransferModeRequest 
    public class FetchTransferModeRequest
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
        public string cou { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
        public string BankCode { get; set; }


    }
    #endregion
}
