/*
 * Top-level envelope that places one OMRData under data, created up front.
 */
using Newtonsoft.Json;

namespace SelreLin.Model.AppModel.WT.OperationResult
{
    public class WTOperationMatchResultJson
    {
        public OMRData data = new OMRData();
    }
}
