/*
 * Defines the school fee receipt reply and the request that submits a school fee transaction.
 * FetchTxnSchReceiptResponse returns SchFeeTxnReceipt rows plus StudFeeSumry rows.
 * AddSchoolFeeTxnRequest sends the chosen children as SchoolChild rows, with period, amount,
 * identity and operation fields. Both types hold a list in a property named jsonString, typed
 * differently in each.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class FetchTxnSchReceiptResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<SchFeeTxnReceipt> TxnReceipt { get; set; }
        /// <summary>
        /// Despite its name, jsonString is a typed List&lt;StudFeeSumry&gt;, so a serializer writes
        /// it as an array of objects, not as a string.
        /// </summary>
        public List<StudFeeSumry> jsonString { get; set; }

        protected internal FetchTxnSchReceiptResponse()
        {
        }
    }

    public class SchFeeTxnReceipt
    {
        public string customerID { get; set; }
        public string refNo { get; set; }
        public string studDate { get; set; }
        public string sstate { get; set; }
        public string sstatus { get; set; }
        public string schoolCode { get; set; }
        public string applfeeStrct { get; set; }
        public string applyfeeType { get; set; }
        public string annualfeeCheck { get; set; }
        public string fromMonth { get; set; }
        public string toMonth { get; set; }
        public string totalAmount { get; set; }
        public string charge { get; set; }
        public string chargeType { get; set; }
        public string schCharge { get; set; }
        public string schName { get; set; }
        /// <summary>
        /// totalAmount, charge, schCharge and totalAmtNOCharge are separate strings; no sum is
        /// computed here.
        /// </summary>
        public string totalAmtNOCharge { get; set; }
    }
    public class SchoolChild
    {
        public string slNo { get; set; }
        public string admNo { get; set; }
        public string sName { get; set; }
        public string std { get; set; }
        public string divs { get; set; }
        public string Fees { get; set; }
        /// <summary>
        /// isCheck is a string, not a bool, so a serializer writes whatever text is set rather than
        /// true or false.
        /// </summary>
        public string isCheck { get; set; }
    }

    public class AddSchoolFeeTxnRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        /// <summary>
        /// The children go here as typed SchoolChild objects; an unset list is null.
        /// </summary>
        public List<SchoolChild> jsonString { get; set; }
        public string schoolCode { get; set; }
        public string parentID { get; set; }
        public string custID { get; set; }
        public string applfeeStrct { get; set; }
        public string addCharge { get; set; }
        public string applyfeeType { get; set; }
        public string annualfeeCheck { get; set; }
        public string fromMonth { get; set; }
        public string toMonth { get; set; }
        public string totalAmount { get; set; }
        public string remarks { get; set; }
        public string userID { get; set; }
        public string operation { get; set; }
        public string nationlity { get; set; }
        public string idType { get; set; }
        public string idNo { get; set; }
        public string mobileNo { get; set; }
        public string RefNo { get; set; }
    }
}
