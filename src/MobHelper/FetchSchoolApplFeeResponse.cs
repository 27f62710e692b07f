/*
 * Defines the school application-fee lookup and related row shapes. FetchSchoolApplFeeRequest
 * names one school by schoolCode, and FetchSchoolApplFeeResponse returns its SchoolApplFee rows.
 * SchoolCharge, SchoolData and the four month-list types describe charges, per-standard fees and
 * selectable periods. All values are strings.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class SchoolApplFee
    {
        public string ApplFee { get; set; }
        public string ApplFeeId { get; set; }
    }


    public class SchoolCharge
    {
        public string SchCharge { get; set; }
        public string SchChargeType { get; set; }
    }


    /// <summary>
    /// SchoolFeeMonths, SchoolFeeQutr, SchoolFeeHalfYrly and SchoolFeeYrly share the same MonID and
    /// MonName pair but are distinct types, so a list of one can't be passed where another is
    /// expected.
    /// </summary>
    public class SchoolFeeMonths
    {
        public string MonID { get; set; }
        public string MonName { get; set; }

    }

    public class SchoolFeeQutr
    {
        public string MonID { get; set; }
        public string MonName { get; set; }

    }
    public class SchoolFeeHalfYrly
    {
        public string MonID { get; set; }
        public string MonName { get; set; }

    }
    public class SchoolFeeYrly
    {
        public string MonID { get; set; }
        public string MonName { get; set; }

    }
    /// <summary>
    /// schMonthFee and schAnnuFee are independent strings; nothing here derives one from the other.
    /// </summary>
    public class SchoolData
    {
        public string schDetId { get; set; }
        public string schCode { get; set; }
        public string schSTD { get; set; }
        public string schMonthFee { get; set; }
        public string schAnnuFee { get; set; }
        public string SchCmpy { get; set; }

    }

    public class FetchSchoolApplFeeRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string schoolCode { get; set; }
    }
    public class FetchSchoolApplFeeResponse
    {
        public List<SchoolApplFee> SchoolApplFee { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchSchoolApplFeeResponse()
        {
        }
    }
}
