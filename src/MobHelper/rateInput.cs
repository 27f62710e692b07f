/*
 * Holds rate inputs as settable properties with no logic; most are strings, while two limits are
 * decimals and one status is an int.
 */
namespace IXBENEX.MobHelper
{
    public class rateInput
    {
        public string BM_SHNME { get; set; }
        public string pdt_servicecod { get; set; }
        public string srv_datetime { get; set; }
        public string entity { get; set; }
        public string BbmWeb { get; set; }
        public string OrgCountryCode { get; set; }
        public string PayCurName { get; set; }
        public string SettlementCurCode { get; set; }
        public string payerID { get; set; }
        public string hfDelType { get; set; }
        public string DestCountry { get; set; }
        public string BankAssCodeValue { get; set; }
        public string BrassignCodeValue { get; set; }
        public string margin { get; set; }
        public string Operator { get; set; }
        public string TransferMode { get; set; }
        /// <summary>
        /// This flag is a string rather than a bool, so nothing here limits its values.
        /// </summary>
        public string ISPKRAPPLICABLE { get; set; }
        /// <summary>
        /// An unset decimal limit is 0, while an unset string field is null.
        /// </summary>
        public decimal PKRLIMITLC { get; set; }
        public decimal HIGHERLIMITFC { get; set; }
        /// <summary>
        /// An unset REBSTS is 0.
        /// </summary>
        public int REBSTS { get; set; }
        public string REBMSG { get; set; }
        public string rateConfiguration { get; set; }

        public string offlineRate { get; set; }
    }
}
