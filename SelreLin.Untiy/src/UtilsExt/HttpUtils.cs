/*
 * Sends form-encoded POST requests and reads their response bodies as text. CreatePostHttpResponse
 * builds the request, writes the URL-encoded parameters as the body, and returns the response, or
 * null on any exception. GetStringFromResponse accepts that result, turning null into an empty
 * string and read failures into an error message. The certificate callback accepts a server
 * certificate only when the platform reports no policy errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SelreLin.Untiy.UtilsExt
{

    public class HttpUtils
    {
        private static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";


        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }




        /// <summary>  
        /// 创建POST方式的HTTP请求  
        /// </summary>  
        /// <param name="url">请求的URL</param>  
        /// <param name="parameters">随同请求POST的参数名称及参数值字典</param>  
        /// <param name="charset">编码字符集</param>  
        /// <returns></returns>  
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, Encoding charset)
        {
            try
            {
                HttpWebRequest request = null;
                // The callback is assigned on the process-wide ServicePointManager, so it applies
                // to every later HTTPS request in the application, not only this one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(url) as HttpWebRequest;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
              
                request.UserAgent = DefaultUserAgent;
                // Setting Proxy to null sends the request directly, without a system proxy.
                request.Proxy = null;
               
              
                // With null or no parameters nothing is written to the request stream, so the POST
                // goes out with an empty body.
                if (parameters != null && parameters.Count != 0)
                {
                    StringBuilder buffer = new StringBuilder();
                    int i = 0;
                    // Keys and values are URL-encoded before being joined into the posted form.
                    foreach (string key in parameters.Keys)
                    {
                        // The counter puts '&' only between pairs, so {a: 1, b: 2} becomes
                        // "a=1&b=2".
                        if (i > 0)//第一个参数不加&
                        {
                            buffer.AppendFormat("&{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                        }
                        else
                        {
                            buffer.AppendFormat("{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                        }
                        i++;
                    }
                    // The charset is applied after URL-encoding, so it only encodes an already
                    // percent-encoded string.
                    byte[] data = charset.GetBytes(buffer.ToString());
                    using (Stream stream = request.GetRequestStream())//向服务器发送请求数据流
                    {
                        stream.Write(data, 0, data.Length);//写入
                    }
                }
                return request.GetResponse() as HttpWebResponse;//接收请求得到的响应
            }
            catch (Exception)
            {
                // Any failure, including an error status that makes GetResponse throw
                // WebException, reaches the caller only as null.
                return null;
            }
        }

        /// <summary>
        /// 获取响应的数据流
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static string GetStringFromResponse(HttpWebResponse res)
        {
            if (res == null)
            {
                return "";
            }
            else
            {
                try
                {
                    Stream myResponseStream = res.GetResponseStream();//获取指定响应
                    // The body is decoded as UTF-8 regardless of the charset used for the request
                    // or declared by the response.
                    StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8);//存储，里面参意是存储编码
                    string retString = myStreamReader.ReadToEnd();//读取响应结果
                    return retString;
                }
                catch (Exception ex)
                {
                    // Read errors come back as ordinary text prefixed with a Chinese network-error
                    // label, so callers cannot tell them from a body by type.
                    return "网络错误:" + ex.Message;
                }
            }
        }

    }
}
