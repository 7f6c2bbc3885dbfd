/*
 * An extension on object, so every reference or boxed value gains GetJson.
 */
namespace SelreLin.Untiy.JsonExt
{
    /// <summary>
    /// obj.GetJson() 形式的序列化，转给 JsonUtils.GetJson
    /// </summary>
    public static class JsonExtensions
    {
        public static string GetJson(this object o)
        {
            return JsonUtils.GetJson(o);
        }
    }
}
