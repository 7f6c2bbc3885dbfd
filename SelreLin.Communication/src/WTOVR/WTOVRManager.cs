/*
 * Talks to the OVR HTTP service: Status and Ping both request url + "/status" and update the
 * shared flag MatchRoundRuleDetermineContext.Instance.IsConnectOVR, GetMatchById reads the match
 * list with filter, sort and include query parameters, and PostMatchAction and PostMatchResult
 * post JSON to a match's actions or results path. Each method catches the network errors it
 * expects, logs them through Log.Error and returns a neutral value, 0 or an empty string, instead
 * of throwing, so callers must check the return. The synchronous methods use HttpWebRequest with a
 * three-second timeout and also set the process-wide ServicePointManager.SecurityProtocol; the
 * async ones create a fresh HttpClient per call.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy;
using System.Net;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Model.AppModel.WT.Action;

namespace SelreLin.Communication.WTOVR
{
    /// <summary>
    ///  作用：模拟发送获取OVR数据
    /// </summary>
    public class WTOVRManager
    {

        /// <summary>
        /// Returns the HTTP status code of GET httpUrl/status, or 0 when no response arrived. A 200
        /// reply returns 200 and sets the connected flag; a 404 makes GetResponse throw, and the
        /// catch below returns 404.
        /// </summary>
        public static int Status(string httpUrl)
        {
            int responseStatusCode = 0;
            HttpWebRequest httpRequest;
            HttpWebResponse httpResponse;

            try
            {
                // A null httpUrl throws here, outside the WebException handler, so that exception
                // reaches the caller.
                httpUrl = httpUrl.Trim();                          //去除头部和尾部空白
                httpRequest = (HttpWebRequest)WebRequest.Create(httpUrl + "/status");
                // Timeout is in milliseconds, so an unanswered request fails with a WebException
                // after three seconds.
                httpRequest.Timeout = 3000;
                httpRequest.Method = "GET";

                httpRequest.ContentType = "text/html;charset=UTF-8";       //修改成UTF-8编码格式
                // SecurityProtocol is static, so this enables TLS 1.0 to 1.2 for every later
                // request in the process, not only this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                Console.WriteLine(httpResponse);
                responseStatusCode = (int)httpResponse.StatusCode;
                httpResponse.Close();
                // Reached only when GetResponse returned without throwing, which HttpWebRequest
                // does for non-error statuses.
                MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;

            }
            catch (WebException webEx)
            {
                Log.Error(MatchException.GetError(httpUrl + "/status", webEx));
                
                // No response at all (a timeout, a refused connection, an unknown host) clears the
                // connected flag; an HTTP error status leaves it unchanged.
                if (webEx.Response == null)
                {
                    MatchRoundRuleDetermineContext.Instance.IsConnectOVR=false;
                }

                // For an HTTP error such as 500 the exception carries the response and its code is
                // returned; with no response, 0 is returned.
                httpResponse = webEx.Response as HttpWebResponse;
                if (httpResponse == null) return 0;
                responseStatusCode = (int)httpResponse.StatusCode;
                httpResponse.Close();
                return responseStatusCode;

            }
            return responseStatusCode;
        }
        /// <summary>
        /// Async counterpart of Status built on HttpClient, returning the status code of url/status
        /// or 0 after any exception. GetAsync does not throw on 404 or 500, so those codes are
        /// returned and still set the connected flag to true. No timeout is set, so HttpClient's
        /// default of 100 seconds applies.
        /// </summary>
        public static async Task<int> Ping(string url)
        {
            int httpStatusCode = 0;

            using (var client = new HttpClient())
            {
                try
                {
                    var resp = await client.GetAsync(url+"/status");
                    httpStatusCode = (int)resp.StatusCode;
                
                    MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;
                }
                catch (Exception ex)
                {
                    Log.Error(MatchException.GetError(url + "/status", ex));      
                   
                    // MessageBox.Show blocks until the user closes it, so the flag below is
                    // cleared only after that.
                    MessageBox.Show("请求出现的错误：" + ex.Message);
                    MatchRoundRuleDetermineContext.Instance.IsConnectOVR = false;

                }

                return httpStatusCode;

            }

        }
        /// <summary>
        /// 根据比赛场地编号
        /// </summary>
        /// <param name="httpUrl"></param>
        /// <param name="filterMat"></param>
        /// <param name="filterStatus"></param>
        /// <param name="sort"></param>
        /// <param name="include"></param>
        /// <returns></returns>
        public static string GetMatchById(string httpUrl, string filterMat, string filterStatus, string sort, string include)
        {
            // Returns the raw response body, or an empty string when the request fails. Arguments
            // are concatenated as given: filterMat "1", filterStatus "s", sort "o" and include "i"
            // give httpUrl/matches?filter[mat]=1&filter[status]=s&sort=o&include=i.
            string backJson = "";
            HttpWebRequest httpRequest;
            HttpWebResponse httpResponse;
            Stream responseStream;
            StreamReader responseReader;
            try
            {

                httpRequest = (HttpWebRequest)WebRequest.Create(httpUrl + "/matches?filter[mat]=" + filterMat + "&filter[status]=" + filterStatus + "&sort=" + sort + "&include=" + include);
                Console.WriteLine(httpUrl + "/matches?filter[mat]=" + filterMat + "&filter[status]=" + filterStatus + "&sort=" + sort + "&include=" + include);
                httpRequest.Timeout = 3000;
                httpRequest.Method = "GET";

                httpRequest.ContentType = "application/vnd.api+json";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                responseStream = httpResponse.GetResponseStream();

                // The body is decoded as UTF-8 whatever charset the server declares.
                responseReader = new StreamReader(responseStream, Encoding.UTF8);
                backJson = responseReader.ReadToEnd();

                responseReader.Close();
                responseStream.Close();


            }
            catch (WebException webEx)
            {

                // Without a response, such as after a timeout, only the exception message is
                // shown; with an HTTP error the error body is read and shown with it. In both
                // cases backJson stays empty and no exception leaves the method.
                httpResponse = (HttpWebResponse)webEx.Response;
                Log.Error(MatchException.GetError(httpUrl + "/matches?filter[mat]=" + filterMat + "&filter[status]=" + filterStatus + "&sort=" + sort + "&include=" + include, webEx));
                if (httpResponse == null)
                {
                    // MessageBox.Show blocks the calling thread until dismissed, so the method
                    // returns only afterwards.
                    MessageBox.Show(webEx.Message);
                }
                else
                {
                    responseReader = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                    string returnStr = responseReader.ReadToEnd();

                    MessageBox.Show(webEx.Message + " 详细原因：" + returnStr);
                    Log.Error(webEx.StackTrace);
                }

            }

            return backJson;
        }



        /// <summary>
        /// 上报比赛事件
        /// </summary>
        /// <param name="httpUrl"></param>
        /// <param name="wtMatchId"></param>
        /// <param name="jsonParam"></param>
        public async static Task<string> PostMatchAction(string httpUrl, string wtMatchId, string jsonParam)
        {
            // Posts jsonParam as application/vnd.api+json to httpUrl/matches/{wtMatchId}/actions,
            // so wtMatchId "42" targets .../matches/42/actions. A non-success status is only
            // written to the console, so the caller gets an empty string for it just as for a
            // network error.
            string respString = "";
            using (var client = new HttpClient())
            {
                try
                {
                    // When the 30 seconds run out HttpClient throws TaskCanceledException, which
                    // is caught below; other exception types are not caught and fault the returned
                    // task.
                    client.Timeout = TimeSpan.FromSeconds(30);
                    var content = new StringContent(jsonParam
                        , Encoding.UTF8
                        , "application/vnd.api+json");
                   

                    // Every call waits half a second before sending, so each post takes at least
                    // 500 ms.
                    await Task.Delay(500);
                    var response = await client.PostAsync(httpUrl + "/matches/" + wtMatchId + "/actions"
                        , content);

                    if (response.IsSuccessStatusCode)
                    {
                        // 请求成功
                        var responseBody = await response.Content.ReadAsStringAsync();
                        Console.WriteLine("比赛事件请求成功！响应内容: " + responseBody);
                        respString = responseBody;
                     
                    }
                    else
                    {
                        // 请求失败，可以针对不同状态码做处理
                        Console.WriteLine("比赛事件报错状态代码" + response.StatusCode.ToString());
                      
                    }

                }
                catch (HttpRequestException ex)
                {
                    Log.Error(MatchException.GetError(httpUrl + "/matches/" + wtMatchId + "/actions", ex));
                    Console.WriteLine("比赛事件请求异常: " + ex.Message);
                   
                }
                catch (TaskCanceledException ex)
                {
                    Log.Error(MatchException.GetError(httpUrl + "/matches/" + wtMatchId + "/actions", ex));
                    Console.WriteLine("比赛事件请求超时: " + ex.Message);
                    
                }

            }
            // The server's answer on success; empty when the post failed.
            return respString;
        }

        /// <summary>
        /// 上报比赛结果
        /// </summary>
        /// <param name="httpUrl"></param>
        /// <param name="wtMatchId"></param>
        /// <param name="jsonParam"></param>
        public async static Task<string> PostMatchResult(string httpUrl, string wtMatchId, string jsonParam)
        {
            // Same flow as PostMatchAction, but to httpUrl/matches/{wtMatchId}/results: a
            // half-second delay, a 30-second timeout, and an empty string for a non-success
            // status, a network error or a timeout.
            string respString = "";
            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(30);
                    var content = new StringContent(jsonParam
                        , Encoding.UTF8
                        , "application/vnd.api+json");


                    await Task.Delay(500);
                    var response = await client.PostAsync(httpUrl + "/matches/" + wtMatchId + "/results"
                        , content);

                    if (response.IsSuccessStatusCode)
                    {
                        // 请求成功
                        var responseBody = await response.Content.ReadAsStringAsync();
                        Console.WriteLine("比赛结果请求成功！响应内容: " + responseBody);
                        respString = responseBody;

                    }
                    else
                    {
                        // 请求失败，可以针对不同状态码做处理
                        Console.WriteLine("比赛结果报错状态代码" + response.StatusCode.ToString());

                    }

                }
                catch (HttpRequestException ex)
                {
                    Log.Error(MatchException.GetError(httpUrl + "/matches/" + wtMatchId + "/results", ex));
                    Console.WriteLine("比赛提交网络问题："+ ex.Message);

                }
                catch (TaskCanceledException ex)
                {
                    Log.Error(MatchException.GetError(httpUrl + "/matches/" + wtMatchId + "/results", ex));
                    Console.WriteLine("比赛提交请求超时: " + ex.Message);
                   
                }

            }
            // The server's answer on success; empty when the post failed.
            return respString;
        }
    }


}
