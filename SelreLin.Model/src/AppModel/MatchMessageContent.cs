/*
 * Wraps a single message string in a one-property object.
 */
namespace SelreLin.Model.AppModel;

public class MatchMessageContent
{
    public string Message { get; set; }
}
