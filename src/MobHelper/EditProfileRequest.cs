/*
 * Updates a customer's profile: profession, sponsor, monthly income, dual nationality, address and
 * free-text other profession, inside the signature, service, time stamp, company and device
 * fields.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace IXBENEX.MobHelper
{
    #region EditProfileRequest
    public class EditProfileRequest
    {

        /// <summary>
        /// Authkey
        /// </summary>
        public string signature { get; set; }

        /// <summary>
        /// serviceName
        /// </summary>
        public string serviceName { get; set; }

        /// <summary>
        /// UTC time
        /// </summary>
        public string dateStamp { get; set; }

        public string companyCode { get; set; }

        public string deviceId { get; set; }

        public long custid { get; set; }

        /// <summary>
        /// Profession and MonthlyIncome are ints, so they hold whole numbers and read as 0 when
        /// left unset; OtherProfession holds text.
        /// </summary>
        public int Profession { get; set; }
        public string Sponser { get; set; }
        public int  MonthlyIncome { get; set; }
        public string DualNationality { get; set; }
        public string Address { get; set; }
        public string OtherProfession { get; set; }



    }
    #endregion
}
