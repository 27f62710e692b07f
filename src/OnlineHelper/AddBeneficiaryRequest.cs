/*
 * Carries one flat set of values with no behaviour: every member is a public auto-property with a
 * getter and setter, so any caller can create, fill and change an instance freely, and nothing
 * checks the values or how they combine. Members left unset keep the language defaults, null for
 * the string ones and 0 for the int and long ones. A consumer therefore cannot tell an unset
 * number from an explicit zero.
 */
namespace IXBENEX.OnlineHelper
{
    public class AddBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public int CompanyCode { get; set; }
        public int CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string destinationCountry { get; set; }
        /// <summary>
        /// Declared as long, unlike the int identifiers beside it, so it can hold values beyond the
        /// int range.
        /// </summary>
        public long product { get; set; }
        public string BeneCurrency { get; set; }
        public int BeneDeliveryType { get; set; }
        public string BenePOT { get; set; }
        public string BeneMobileNo { get; set; }
        public string BeneAddress { get; set; }
        public int BeneBeneficiaryBank { get; set; }
        public int BeneBeneficiaryBranch { get; set; }
        public string ben_State { get; set; }
        public string ben_Status { get; set; }
        public string BeneAccountName { get; set; }
        public string BeneSwiftcode { get; set; }
        public string BeneAcIBANNo { get; set; }
        public int BeneIDType { get; set; }
        public string BeneIDNo { get; set; }
        public string BeneTitle { get; set; }
        public string BeneFirstName { get; set; }
        public string BeneMiddleName { get; set; }
        public string BeneLastName { get; set; }
        public string BeneFamilyName { get; set; }
        public string BeneNickName { get; set; }
        public string BenePostBox { get; set; }
        public string mobileCode { get; set; }
        public int BeneID { get; set; }
        public string BeneEmail { get; set; }
        public string BeneCity { get; set; }
        public string BeneStreet { get; set; }
        public string BeneState { get; set; }
        public string BeneRoutingType { get; set; }
        public string BeneRoutingCode { get; set; }
        public string Operation { get; set; }
        public string BeneAccountType { get; set; }
    }
}
