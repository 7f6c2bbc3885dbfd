/*
 * Groups a list of match logs and a list of match summaries; both lists start null.
 */
using System.Collections.Generic;

namespace SelreLin.Model.AppModel
{
    public class PostMatchData {
        public List<PostCloudMatchLog> pMatchLogs { get; set; }
        public List<PostCloudMatchData> personalMatchResults { get; set; }


    }
}
