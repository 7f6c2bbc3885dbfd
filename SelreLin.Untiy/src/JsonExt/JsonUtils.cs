/*
 * Wraps Newtonsoft.Json: GetJson serializes any object, and the two deserialize methods read JSON
 * into a List<T> or a T. When parsing fails they show a WPF MessageBox with the exception message
 * and return null instead of throwing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace SelreLin.Untiy.JsonExt
{
    public class JsonUtils
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string GetJson(object o)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }
  

        /// <summary>
        /// 序列化为List对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="json">序列化json字符串</param>
        /// <returns></returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            List<T> list = null;
            try
            {
                JsonSerializer serializer = new JsonSerializer();
                StringReader sr = new StringReader(json);
                // A null json makes the StringReader constructor throw ArgumentNullException,
                // which the catch below also handles.
                object o = serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>));
                // The JSON text null deserializes to null, and as also yields null for a result of
                // another type, so a null return does not always mean an error was shown.
                list = o as List<T>;
            }
            catch (System.Exception ex)
            {
                // The exception is swallowed after the dialog, and the dialog blocks the calling
                // thread until dismissed, so callers must check for null.
                MessageBox.Show(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// 序列化一个Object对象
        /// </summary>
        /// <typeparam name="T">根据对象参数自动转换成对象T</typeparam>
        /// <param name="json">序列化json字符串</param>
        /// <returns>T对象</returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            T t = null;
            try
            {
                JsonSerializer serializer = new JsonSerializer();
                StringReader sr = new StringReader(json);
                object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
                t = o as T;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return t;
        }
    }

}
