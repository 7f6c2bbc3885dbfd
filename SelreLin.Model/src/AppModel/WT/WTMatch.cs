/*
 * Small holder classes for match settings: golden-point flag and time, body and head thresholds,
 * round, rest and injury timing text, and home and away video quotas. Three of the classes are
 * empty.
 */
using Newtonsoft.Json;
using System.Net.NetworkInformation;

namespace SelreLin.Model.AppModel.WT
{
    public class GoldenPoint
    {
        public bool enabled;
        public string time;
    }

    public class Thresholds
    {
        public int body;
        public int head;
    }

    public class Timing
    {
        public string round;
        public string rest;
        public string injury;
    }

    public class VideoReplayQuota
    {
        public int home;
        public int away;
    }
    public   class TempClass { }
    public class WTMatchResult { }
    public class WTMatchAction { }
}
