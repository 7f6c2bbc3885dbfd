/*
 * Holds a change flag and a ChangeScoresEnum value in static properties, so each constructor call
 * overwrites the values all readers see.
 */
namespace SelreLin.Untiy.UtilsExt
{
	public class ChangesScores
	{
		public ChangesScores(bool _IsChange, Enum.ChangeScoresEnum _changeScoresEnum)
		{
			IsChange = _IsChange;
			changeScoresEnum = _changeScoresEnum;
		}

		public static bool IsChange { get; set; }
		public static Enum.ChangeScoresEnum changeScoresEnum { get; set; }
	}
}
