/*
 * Holds two exchanges. SpnosorRequest and SpnosorResponse fetch Sponsorlist rows of code and name,
 * while FetchTermCondResponse returns one Description and Type. TermCondition pairs Content with
 * Languages.
 */
using System;
using System.Collections.Generic;


namespace IXBENEX.MobHelper
{
    public class SpnosorResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<Sponsorlist> Sponsor { get; set; }

        protected internal SpnosorResponse()
        {
        }
      
    }
    public class Sponsorlist
    {
        public string sponsorCode { get; set; }
        public string sponsorName { get; set; }
      

    }

    public class SpnosorRequest
    {
        public string signature { get; set; }
      
        public string deviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        /// <summary>
        /// CompanyCode and Type are int here, unlike the string codes in the other requests, so an
        /// unset value is sent as 0 rather than null.
        /// </summary>
        public int CompanyCode { get; set; }
        public int Type { get; set; }
        public string SponsorName { get; set; }
    }
    public class TermCondition
    {
        public string Content { get; set; }
        public string Languages { get; set; }
    }
    public class FetchTermCondResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string Description { get; set; }

        public string Type { get; set; }

        protected internal FetchTermCondResponse()
        {
        }
        
    }
}
