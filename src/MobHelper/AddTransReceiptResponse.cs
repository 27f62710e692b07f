/*
 * Returns a transaction receipt: a flag, an ApiResponseData value and latestDataFetchTime, with
 * the receipt values in DtValues and the PDF name and link name as strings.
 */
namespace IXBENEX.MobHelper
{
    #region AddTransReceiptResponse 

    public class AddTransReceiptResponse
    { 
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; } 
        public ApiResponseData ApiResponse { get; set; }
        public string DtValues { get; set; }
        public string Pdfname { get; set; }
        public string Pdflinkname { get; set; }

        protected internal AddTransReceiptResponse()
        {
        }
    }




    #endregion
}
