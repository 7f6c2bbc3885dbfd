/*
 * Shapes an action report: ActionAttributes holds the action name, hit level, round, round time,
 * position, description and timestamp, with score and penalties objects created by field
 * initializers, so they are non-null right after construction. MatchActionJson wraps one MAJData
 * instance, also created eagerly.
 */
using System;

namespace SelreLin.Communication.WTOVR.Action
{
    public class ActionAttributes
    {
        public string action { get; set; }
        public int hitlevel { get; set; }
        public int round { get; set; }
        public string roundTime { get; set; }
        public Model.AppModel.WT.Match.Score score = new Model.AppModel.WT.Match.Score();//两个选手的得分。目前只有红蓝两个的选项，每个选项有两个数值。
        public Model.AppModel.WT.Penalties penalties = new Model.AppModel.WT.Penalties();//罚分，名称改

        public int position { get; set; }
        public string description { get; set; }

        public DateTime timestamp { get; set; }
    }
    public class MatchActionJson
    {
        public Model.AppModel.WT.Action.MAJData data = new Model.AppModel.WT.Action.MAJData();
        public MatchActionJson()
        {
         
        }
    }
}
