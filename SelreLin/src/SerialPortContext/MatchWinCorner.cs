namespace SelreLin
{
    /// <summary>
    /// 获胜方(与资源键Blue/Red同名)
    /// </summary>
    public enum MatchWinCorner
    {
        Blue,
        Red
    }
}
