/*
 * Groups the data shapes for student and school fee exchanges. AddStudentRequest sends one
 * student's registration, standard, division and fee with the envelope fields, and
 * AddStudentResponse returns a list of AddStudentList rows plus an IsDuplicate value.
 * FetchSchoolFeeGridRequest names one school by schoolCode, and FetchSchoolFeeGridResponse returns
 * SchoolFeeGrid rows. Every value, fees included, is a string, so callers must parse it before any
 * arithmetic.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    /// <summary>
    /// Has the same nine properties as StudFeeGrid, and all of AddStudentList's except cmpCode.
    /// FetchTxnSchReceiptResponse returns a list of this type in jsonString.
    /// </summary>
    public class StudFeeSumry
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string studStdId { get; set; }
    }

    /// <summary>
    /// Has the same property set as StudFeeSumry but is a separate type, so a value of one type
    /// can't be assigned to the other without copying each field.
    /// </summary>
    public class StudFeeGrid
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string studStdId { get; set; }
    }


    /// <summary>
    /// One row of a school fee grid. Fees is a string, so a value such as "250" must be parsed
    /// before rows are totalled.
    /// </summary>
    public class SchoolFeeGrid
    {
        public string refNo { get; set; }
        public string sclRefNo { get; set; }
        public string studName { get; set; }
        public string stdard { get; set; }
        public string div { get; set; }
        public string feeType { get; set; }
        public string Period { get; set; }
        public string Fees { get; set; }

    }


    public class FetchSchoolFeeGridRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string schoolCode { get; set; }
    }
    public class FetchSchoolFeeGridResponse
    {
        public List<SchoolFeeGrid> SchoolFeeList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchSchoolFeeGridResponse()
        {
        }
    }
    /// <summary>
    /// Row type of AddStudentResponse.studList, adding cmpCode to the fields that StudFeeSumry
    /// carries.
    /// </summary>
    public class AddStudentList
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string cmpCode { get; set; }
        public string studStdId { get; set; }
    }
    public class AddStudentRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }

        public string regNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string schId { get; set; }
        /// <summary>
        /// DBaction is passed as free text; nothing in this class checks or limits its value.
        /// </summary>
        public string DBaction { get; set; }
        public string studstdID { get; set; }
        public string studSLNO { get; set; }
    }
    public class AddStudentResponse
    {
        public List<AddStudentList> studList { get; set; }

        public string latestDataFetchTime { get; set; }

        /// <summary>
        /// IsDuplicate is a string, not a bool, so callers compare its text.
        /// </summary>
        public string IsDuplicate { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddStudentResponse()
        {
        }
    }
}
