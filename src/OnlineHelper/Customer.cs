/*
 * Holds one flat, mutable record made of public auto-properties with no methods, so nothing ties
 * the fields together or validates them, and callers read and write each value directly. System is
 * imported only for the DateTime members. Unset members keep the language defaults: null for
 * strings, 0 for int and decimal, and DateTime.MinValue for every DateTime member. A date that was
 * never assigned therefore reads as that minimum rather than as absent.
 */
using System;

namespace IXBENEX.OnlineHelper
{
    public class Customer
    {
        public int cCode { get; set; }
        public string refNo { get; set; }
        public string srName { get; set; }
        public string year { get; set; }
        public string entity { get; set; }
        public int startNo { get; set; }
        public int code { get; set; }
        /// <summary>
        /// A non-nullable DateTime, like the other date members here, so the absence of a date can
        /// only be shown by a sentinel such as its default, DateTime.MinValue.
        /// </summary>
        public DateTime remDate { get; set; }
        public DateTime renewDate { get; set; }
        public int category { get; set; }
        public int type { get; set; }
        public string nationality { get; set; }
        public int idType { get; set; }
        public string idNo { get; set; }
        public string cardNo { get; set; }
        public string cntIssue { get; set; }
        public string issueAthy { get; set; }
        public DateTime issDate { get; set; }
        public DateTime expDate { get; set; }
        public int cpIdTk { get; set; }
        public string gender { get; set; }
        public string prefix { get; set; }
        public string fName { get; set; }
        public string mName { get; set; }
        public string lName { get; set; }
        public string famName { get; set; }
        public string ArName { get; set; }
        public DateTime DOB { get; set; }
        public string POB { get; set; }
        public string COB { get; set; }
        public int language { get; set; }
        public string email { get; set; }
        public string prof { get; set; }
        public string emplyr { get; set; }
        public string emplrAdd { get; set; }
        public string empPhno { get; set; }
        public int somi { get; set; }
        /// <summary>
        /// Declared decimal, as are three other members, so base-10 fractions such as 0.1 are held
        /// exactly rather than approximated as they would be with double.
        /// </summary>
        public decimal income { get; set; }
        public int soai { get; set; }
        public decimal aIncome { get; set; }
        public int POT { get; set; }
        public decimal expreMno { get; set; }
        public decimal expremAmt { get; set; }
        public string locHno { get; set; }
        public string homHno { get; set; }
        public string lstrName { get; set; }
        public string homStrName { get; set; }
        public string homCity { get; set; }
        public string lCity { get; set; }
        public string homZip { get; set; }
        public string lZip { get; set; }
        public string homCntry { get; set; }
        public string lCntry { get; set; }
        public string homPhne { get; set; }
        public string lphne { get; set; }
        public string homMobile { get; set; }
        public string lMobile { get; set; }
        public int tranSMS { get; set; }
        public int prmSMS { get; set; }
        public string lastTxnNo { get; set; }
        public DateTime lastTxnDate { get; set; }
        public int susStatus { get; set; }
        public string remark { get; set; }
        public int userId { get; set; }
        public int status { get; set; }
        public int state { get; set; }
        /// <summary>
        /// Flag, status, state and susStatus are separate int members with no code linking them,
        /// and each defaults to 0.
        /// </summary>
        public int Flag { get; set; }
        public string Operation { get; set; }
        public string photoPath { get; set; }
        public string idPath { get; set; }
    }
}
