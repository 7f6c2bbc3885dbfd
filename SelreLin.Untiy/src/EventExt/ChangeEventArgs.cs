/*
 * Carries a change flag and a ChangeScoresEnum value to event handlers; the parameterless
 * constructor leaves IsChange false and the enum at its zero value.
 */
using System;

namespace SelreLin.Untiy.EventExt
{
    public class ChangeEventArgs : EventArgs
    {
        public bool IsChange { set; get; }
        public Enum.ChangeScoresEnum changeScoresEnum { set; get; }

        public ChangeEventArgs() { }

        public ChangeEventArgs(bool isChange, Enum.ChangeScoresEnum _changeScoresEnum)
        {
            this.IsChange = isChange;
            this.changeScoresEnum = _changeScoresEnum;
        }
    }
}
