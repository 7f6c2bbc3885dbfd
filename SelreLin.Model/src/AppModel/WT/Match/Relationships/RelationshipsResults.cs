/*
 * Holds any number of RRSData entries, and the list starts empty, not null.
 */
using System.Collections.Generic;

namespace SelreLin.Model.AppModel.WT.Match.Relationships
{
    public class RelationshipsResults
    {
        public List<RRSData> data = new List<RRSData>();
    }
}
