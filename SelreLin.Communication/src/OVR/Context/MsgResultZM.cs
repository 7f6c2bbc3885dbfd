/*
 * Groups a match summary in MsgResultZM: per side a name, a Noc string and a total, the round
 * clock, winner and WinnerWay, plus two lists, RoundZMs with one RoundZM of per-side counters per
 * round, and PowerZMS with PowerZM entries tagged by time, round, side and power. Both lists stay
 * null until assigned.
 */
using System.Collections.Generic;

namespace SelreLin.Communication.OVR.Context
{
    public class MsgResultZM
    {
        public string MatchName { get; set; }
        public int PowerStand { get; set; }
		public string MatchNum { get; set; }
		public string BlueName { get; set; }
		public string BlueNoc { get; set; }
		public string RedName { get; set; }
		public string RedNoc { get; set; }
		/// <summary>
		/// Totals are strings here but ints in RoundZM, so any conversion between them is left to
		/// callers.
		/// </summary>
		public string BlueTotal { get; set; }
		public int RoundMinute { get; set; }
        public int RoundSecond { get; set; }
		public string RedTotal { get; set; }
		public string Winner { get; set; }
		public string WinnerWay { get; set; }

        public List<RoundZM> RoundZMs { get; set; }
        public List<PowerZM> PowerZMS { get; set; }

      
    }

    public class RoundZM {

		public int Round { get; set; }
		public int BlueGJ { get; set; }

		public int BlueBK { get; set; }
		public int BlueHK { get; set; }

		public int BlueTBK { get; set; }
		public int BlueTHK { get; set; }

		public int BlueBP { get; set; }
		public int BlueTotal { get; set; }

		public double BluehitOk { get; set; }
		public int RedGJ { get; set; }

		public int RedBK { get; set; }
		public int RedHK { get; set; }

		public int RedTBK { get; set; }
		public int RedTHK { get; set; }

		public int RedBP { get; set; }
		public int RedTotal { get; set; }
		public double RedhitOk { get; set; }
	}

    public  class PowerZM
    {
		public string Time { get; set; }
		public int Round { get; set; }

		public string Side { get; set; }

		public int Power { get; set; }
	}
}
