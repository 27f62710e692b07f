/*
 * Returns schools as SchoolList rows of string fields, keyed by schoolId, together with fetch time
 * and ApiResponseData. The list stays null unless it is set.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    public class SchoolList
    {
        public string schoolId { get; set; }
        public string sclNameEng { get; set; }
        public string sclNameArb { get; set; }
        public string sclAddr { get; set; }
        public string sclContPerson { get; set; }
    }
    public class FetchSchoolListResponse
    {
        
        public List<SchoolList> SchoolList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchSchoolListResponse()
        {
        }
    }
}
