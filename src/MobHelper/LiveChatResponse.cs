/*
 * Returns a chat thread as ChatDetails rows, each a reference number, customer, message, date,
 * time and Specify held as separate strings, with an ApiResponseData value and
 * latestDataFetchTime.
 */
using System.Collections.Generic;

namespace IXBENEX.MobHelper
{
    #region LiveChatResponse 

    public class LiveChatResponse
    {

        public ApiResponseData ApiResponse { get; set; }
        public List<ChatDetails> ChatDetails { get; set; } 
       public string latestDataFetchTime { get; set; } 

        protected internal LiveChatResponse()
        {
        }
    }


    public class ChatDetails
    {
       public string Refno { get; set; }
       public string Customer { get; set; }
       public string CustMsg { get; set; }
       public string chatDate { get; set; }
       public string chatTime { get; set; }
        public string Specify { get; set; } 
    }


    #endregion
}
