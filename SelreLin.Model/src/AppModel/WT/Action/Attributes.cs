/*
 * Plain action record with no JSON ordering. Unlike ActionAttributes it has no score, keeps
 * position as a string, and leaves penalties null until assigned.
 */
using SelreLin.Model.AppModel.WT.Match;
using System;

namespace SelreLin.Model.AppModel.WT.Action
{
    public class Attributes
    {
        public string action { get; set; }
        public int round { get; set; }
        public string roundTime { get; set; }
        public string position { get; set; }
        public Penalties penalties { get; set; }
        public string description { get; set; }
        public DateTime timestamp { get; set; }
    }
}
