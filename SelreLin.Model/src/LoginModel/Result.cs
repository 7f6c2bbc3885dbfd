/*
 * Login result content: organization record, type, status, a login code and the equipment list,
 * which starts null.
 */
using System.Collections.Generic;

namespace SelreLin.Model.LoginModel
{
    public class Result
    {
        public Organization organization { get; set; }
        public int type { get; set; }
        public string status { get; set; }
        public int logincode { get; set; }
        public List<Equipment> equipmentList { get; set; }
    }
}
