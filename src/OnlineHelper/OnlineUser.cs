/*
 * A plain mutable holder of public auto-properties with no logic, mixing int and string members;
 * unset ints read 0 and unset strings read null.
 */
namespace IXBENEX.OnlineHelper
{
    public class OnlineUser
    {
        public int custID { get; set; }
        public string fName { get; set; }
        public string lName { get; set; }
        public int lang { get; set; }
        public int cCode { get; set; }
        public string nationality { get; set; }
        public int idType { get; set; }
        public string idNo { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public int source { get; set; }
        public int subBy { get; set; }
        public string operation { get; set; }
        /// <summary>
        /// A string rather than a bool, like useMobileApp, so the code places no limit on the
        /// values it can hold.
        /// </summary>
        public string useOnlineApp { get; set; }
        public string useMobileApp { get; set; }
    }
}
