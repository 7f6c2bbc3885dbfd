/*
 * Declares a type with no members beyond its parameterless constructor.
 */
namespace SelreLin.Communication.WTOVR
{
    public class MatchResultJson
    {
        public MatchResultJson()
        {

        }

    }
}
