/*
 * Defines what a document upload returns: a success flag, the pre-registration ID and personal
 * details (names, birth date, QID number, expiry, passport number, profession), all strings, plus
 * an ApiResponseData value. DocList separately holds one document ID, type and content string.
 */
namespace IXBENEX.MobHelper
{
    #region DocUploadResponse

    public class DocList
    {
        public string CustIIDDoc { get; set; }
        public string CustDocType { get; set; }
        public string CustDocBase { get; set; }
    }

    public class DocUploadResponse
    { 
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public string Firstname { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Dateofbirth { get; set; }
        public string QIDNumber { get; set; }
        public string ExpiryDate { get; set; }
        public string Passportno { get; set; }
        public string Profession { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal DocUploadResponse()
        {
        }
    }




    #endregion
}
