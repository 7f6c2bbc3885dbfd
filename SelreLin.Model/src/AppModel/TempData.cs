/*
 * Holds one scoring event: its type, judge number and points, equipment hit type and level, foot
 * side, points given to blue and red, an info string, a no-RFID flag and a plus value. The single
 * constructor needs all eleven values in declaration order, so there is no parameterless way to
 * create one.
 */
using System;

namespace SelreLin.Model.AppModel
{
    public class TempData
    {

        public string Type { get; set; }
        public int judgeNumber { get; set; }
        public int judgePoints { get; set; }
        public int equHitType { get; set; }
        public int equHitLevel { get; set; }
        public int footLR { get; set; }
        public int blueGetPoints { get; set; }
        public int redGetPoints { get; set; }
        public string info { get; set; }
        public bool noRfid { get; set; }

        public int plus { get; set; }

        public TempData(string type, int judgeNumber, int judgePoints, int equHitType, int equHitLevel, int footLR, int blueGetPoints, int redGetPoints, string info,bool noRfid,int plus)
        {
            Type = type;
            this.judgeNumber = judgeNumber;
            this.judgePoints = judgePoints;
            this.equHitType = equHitType;
            this.equHitLevel = equHitLevel;
            this.footLR = footLR;
            this.blueGetPoints = blueGetPoints;
            this.redGetPoints = redGetPoints;
            this.info = info;
            this.noRfid = noRfid;
            this.plus = plus;
        }

    }

}
