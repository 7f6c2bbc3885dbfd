/*
 * MacResult holds one MAC string each for the blue and red head and body protectors. MyEventArgs
 * passes a ChangesScore to handlers through the read-only CommitScore, which stays null when the
 * parameterless constructor is used.
 */
using SelreLin.Model.EventModel;
using System;
using static SelreLin.Untiy.Enum.PssEnum;

namespace SelreLin.Untiy.EventExt
{
    public class MacResult
    {
        public string BlueHeadMac { set; get; }
        public string BlueBodyMac { set; get; }

        public string RedHeadMac { set; get; }

        public string RedBodyMac { set; get; }
    }

    public class MyEventArgs : EventArgs
    {
        private ChangesScore m_score;
        public ChangesScore CommitScore
        {
            get { return m_score; }
        }

        public MyEventArgs() { }

        public MyEventArgs(ChangesScore score)
        {
            this.m_score = score;
        }
    }
}
