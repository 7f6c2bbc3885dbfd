/*
 * Holds the state of three judge devices side by side: for each of the three slots there is an ID
 * string, a liveness flag, an integer electricity reading and an enable flag, plus a JudgesCount
 * counter. The full constructor copies in the IDs and both flag sets, and it sets all three
 * electricity readings and the count to zero.
 */
using Microsoft.Win32;

namespace SelreLin.Model.AppModel
{
    public class JudgesEqu
    {
        //共有1，2，3，共3个裁判器
        //裁判ID 
        public string Judges1 { get; set; }
        public string Judges2 { get; set; }
        public string Judges3 { get; set; }

        //存活状态标志
        public bool IsAlive1 { get; set; }
        public bool IsAlive2 { get; set; }
        public bool IsAlive3 { get; set; }

        //电量
        public int Judge1electricity { get; set; }
        public int Judge2electricity { get; set; }
        public int Judge3electricity { get; set; }
        //开启关闭标志
        public bool Judges1Enable { get; set; }
        public bool Judges2Enable { get; set; }
        public bool Judges3Enable { get; set; }

        public int JudgesCount = 0;

        public JudgesEqu() { }

        public JudgesEqu(string a, string b, string c, bool a1, bool a2, bool a3,bool l1,bool l2,bool l3)
        {
            this.Judges1 = a;
            this.Judges2 = b;
            this.Judges3 = c;

            this.IsAlive1 = a1;
            this.IsAlive2 = a2;
            this.IsAlive3 = a3;

            this.Judge1electricity = 0;
            this.Judge2electricity = 0;
            this.Judge3electricity = 0;

            this.Judges1Enable = l1;
            this.Judges2Enable = l2;
            this.Judges3Enable = l3;

            this.JudgesCount = 0;
        }

        /// <summary>
        /// Returns only the count, so an instance with JudgesCount 2 prints as "2" whatever its IDs
        /// or flags hold.
        /// </summary>
        public override string ToString()
        {
            return this.JudgesCount.ToString();
        }
    }
}
