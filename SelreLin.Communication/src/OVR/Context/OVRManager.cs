using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using SelreLin.Untiy.LogExt;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;

namespace SelreLin.Communication.OVR.Context
{
    /// <summary>
    /// Holds no fields, yet GetPrevMatch and NewMatchEvent are instance methods and need an
    /// OVRManager object; every other member is static.
    /// </summary>
    public class OVRManager
    {
        #region discovery
        /// <summary>
        /// ping venue-management service
        /// </summary>
        /// <param name="httpUrl"></param>
        /// <param name="ringNumber"></param>
        /// <returns></returns>
        public static int Ping(string httpUrl, string ringNumber)
        {
            // Stays 0 unless a status code is read, so 0 means no HTTP answer came back at all.
            int result = 0;
            try
            {
                // Trim throws on null and only WebException is caught below, so both arguments
                // must be non-null.
                httpUrl = httpUrl.Trim();
                ringNumber = ringNumber.Trim();
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(httpUrl + "/venue-management/ping");
                // Timeout is in milliseconds: a host that does not answer within 3 seconds ends in
                // a WebException with no Response.
                httpWebRequest.Timeout = 3000;
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "text/html;charset=UTF-8";
                // The flags are OR-ed, so TLS 1.0, 1.1 and 1.2 are all allowed; the assignment
                // replaces whatever value an earlier call set rather than adding to it.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var resp = (HttpWebResponse)httpWebRequest.GetResponse();
                result = (int)resp.StatusCode;
                resp.Close();
                // Reached only after a success status, because GetResponse throws WebException for
                // HTTP error statuses.
                MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;
            }
            catch (WebException ex)
            {
                Log.Error(MatchException.GetError(ex));
                // No response at all (a timeout, a refused connection, an unknown host) means the
                // service is unreachable; an HTTP error status still comes from it.
                if (ex.Response == null)
                {
                    MatchRoundRuleDetermineContext.Instance.IsConnectOVR = false;
                }
                var httpWebResponse = ex.Response as HttpWebResponse;
                // Example: a 404 from the service returns 404 and leaves IsConnectOVR at its
                // previous value, while a timeout returns 0 and sets it to false.
                result = httpWebResponse != null ? (int)httpWebResponse.StatusCode : 0;
                httpWebResponse?.Close();
            }
            return result;
        }

        /// <summary>
        /// Checks the events-listener service instead; unlike the overload above it neither trims
        /// the URL nor touches IsConnectOVR, and any failure, including an HTTP error status,
        /// returns 0.
        /// </summary>
        public static int Ping(string httpUrl)
        {
            int result = 0;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(httpUrl + "/events-listener/ping");
                httpWebRequest.Timeout = 3000;
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "text/html;charset=UTF-8";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var resp = (HttpWebResponse)httpWebRequest.GetResponse();
                result = (int)resp.StatusCode;
                resp.Close();
            }
            catch
            {
                return result;
            }
            return result;
        }
        #endregion

        #region new


        public static string PostMatchResult(string url, string ringNumber, string jsonParam)
        {
            string st = "";
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url + "/venue-management/" + ringNumber + "/match-result");
                httpWebRequest.Timeout = 3000;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var body = jsonParam;
                var bytes = Encoding.UTF8.GetBytes(body);
                // The length counts UTF-8 bytes, not characters, so non-ASCII text in the JSON (a
                // CJK character takes three bytes) still matches the body written below.
                httpWebRequest.ContentLength = bytes.Length;
                Stream newStream;
                try
                {
                    newStream = httpWebRequest.GetRequestStream();
                }
                catch (WebException ex)
                {
                    newStream = null;
                    if (ex.Status == WebExceptionStatus.Timeout)
                    {
                    }
                }
                newStream.Write(bytes, 0, bytes.Length);
                newStream.Flush();
                newStream.Close();
                var res = httpWebRequest.GetResponse();
                var stream = res.GetResponseStream();
                string line = "";
                StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
                // ReadLine strips line breaks and each line is re-joined with \r\n, so a one-line
                // reply {} comes back as {} followed by \r\n.
                while ((line = streamReader.ReadLine()) != null)
                {
                    st = st + line + "\r\n";
                }
                res.Close();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    //超时的时候 可能是服务器接受不到请求则请重新发送请求
                }
                Log.Error(MatchException.GetError(ex));
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            // Exceptions are logged and swallowed; the caller gets an empty string when the
            // request or the reply failed before any text was read.
            return st;
        }

        /// <summary>
        /// Sends a match event without waiting for or reading any reply: success is reported as an
        /// empty string and failure as the text false, so callers compare strings rather than parse
        /// a bool.
        /// </summary>
        public static string PostMatchEvent(string url, string jsonParam)
        {
            HttpWebRequest request = null;
            Stream newStream = null;
            try
            {
                //创建Web访问对象
                request = (HttpWebRequest)WebRequest.Create(url + "/events-listener/new-match-event");
                request.Timeout = 3000;

                //如果需要POST数据   
                request.Method = "POST";
                // KeepAlive off sends Connection: close, so this connection is not pooled for
                // later requests.
                request.KeepAlive = false;
                // With write buffering off, the bytes go straight to the connection, which is why
                // ContentLength must be set before GetRequestStream is called.
                request.AllowWriteStreamBuffering = false;
                request.ContentType = "application/json";
                var body = jsonParam;
                var bytes = Encoding.UTF8.GetBytes(body);


                request.ContentLength = bytes.Length;
                try
                {
                    newStream = request.GetRequestStream();
                }
                catch (WebException ex)
                {
                    newStream = null;
                    if (ex.Status == WebExceptionStatus.Timeout)
                    {

                    }
                }
                // A stream that could not be opened, for example after a timeout or a refused
                // connection, ends the call here with false; WebExceptions from that step are not
                // logged.
                if (newStream == null)
                {
                    return "false";
                }
                newStream?.Write(bytes, 0, bytes.Length);
                newStream?.Flush();
                newStream?.Close();
                // Abort drops the request without calling GetResponse, so no status from the
                // server is ever checked; the finally block repeats the close and abort on every
                // path.
                request?.Abort();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    //超时的时候 可能是服务器接受不到请求则请重新发送请求
                }
                // A WebException while writing is reported as false without logging, unlike the
                // other exceptions below.
                return "false";
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
                return "false";
            }
            finally
            {
                newStream?.Close();
                request?.Abort();
            }
            return "";

        }

        /// <summary>
        /// Follows the same flow as PostMatchResult but posts to the events-listener
        /// new-match-configured path: UTF-8 JSON body, 3-second timeout, reply read line by line
        /// with \r\n after each line, errors logged and an empty string returned.
        /// </summary>
        public static string PostNewMatchConfig(string url, string jsonParam)
        {
            string st = "";
            try
            {
                //创建Web访问对象
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url + "/events-listener/new-match-configured");
                httpWebRequest.Timeout = 3000;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                var body = jsonParam;
                var bytes = Encoding.UTF8.GetBytes(body);
                httpWebRequest.ContentLength = bytes.Length;
                Stream newStream;
                try
                {
                    newStream = httpWebRequest.GetRequestStream();
                }
                catch (WebException ex)
                {
                    newStream = null;
                    if (ex.Status == WebExceptionStatus.Timeout)
                    {
                    }
                }
                newStream?.Write(bytes, 0, bytes.Length);
                newStream?.Flush();
                newStream?.Close();
                var res = httpWebRequest.GetResponse();
                var stream = res.GetResponseStream();
                string line = "";
                StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
                while ((line = streamReader.ReadLine()) != null)
                {
                    st = st + line + "\r\n";
                }
                res.Close();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    //超时的时候 可能是服务器接受不到请求则请重新发送请求
                }
                Log.Error(MatchException.GetError(ex));
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            return st;
        }

        /// <summary>
        /// Fetches the ring's next match as raw response text; an empty string means the call
        /// failed and the user has already seen a MessageBox, which blocks this thread until it is
        /// dismissed.
        /// </summary>
        public static string GetNextMatch(string url, string ringNumber)
        {
            string doneString = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/venue-management/" + ringNumber + "/next-match");
                request.Timeout = 3000;
                request.Method = "GET";
                request.ContentType = "application/json";

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                // ReadToEnd keeps the body exactly as sent, with no \r\n added, unlike the
                // line-by-line readers in the POST methods.
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (WebException ex)
            {

                HttpWebResponse response = (HttpWebResponse)ex.Response;
                // No Response means the server was never reached, so only the exception message is
                // shown.
                if (response == null)
                {
                    MessageBox.Show(ex.Message);
                    return doneString;
                }
                // For an HTTP error status, the server's own error body is read and appended to
                // the message, so the user sees the reason it gave.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string doneData = streamReader.ReadToEnd();
                MessageBox.Show(ex.Message + " 详细原因：" + doneData);
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }

        /// <summary>
        /// Same handling as GetNextMatch, for the all-match path, which carries no ring number.
        /// </summary>
        public static string GetMatchListByOnLine(string url)
        {
            string doneString = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/venue-management/all-match");
                request.Timeout = 3000;
                request.Method = "GET";
                request.ContentType = "application/json";

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (WebException ex)
            {

                HttpWebResponse response = (HttpWebResponse)ex.Response;
                if (response == null)
                {
                    MessageBox.Show(ex.Message);
                    return doneString;
                }
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string doneData = streamReader.ReadToEnd();
                MessageBox.Show(ex.Message + " 详细原因：" + doneData);
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }

        /// <summary>
        /// Same handling as GetNextMatch for the ring's all path; the ring number again goes into
        /// the URL unescaped.
        /// </summary>
        public static string GetMatchListByOnlineByCourt(string url,string ringNumber)
        {
            string doneString = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/venue-management/" + ringNumber + "/all");
                request.Timeout = 3000;
                request.Method = "GET";
                request.ContentType = "application/json";

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (WebException ex)
            {

                HttpWebResponse response = (HttpWebResponse)ex.Response;
                if (response == null)
                {
                    MessageBox.Show(ex.Message);
                    return doneString;
                }
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string doneData = streamReader.ReadToEnd();
                MessageBox.Show(ex.Message + " 详细原因：" + doneData);
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }

        public string GetPrevMatch(string url, string ringNumber)
        {
            // No Timeout is set, so the HttpWebRequest default of 100 seconds applies.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + url + "/" + ringNumber + "/prev-match");
            request.Method = "GET";
            request.ContentType = "application/json";

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            string doneString = "";
            // GetResponse sits outside the try, so connection failures and HTTP error statuses
            // throw to the caller; only errors while reading the body are caught.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            try
            {
                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }

        /// <summary>
        /// Takes a complete URL; any failure, including a malformed URL or an HTTP error status,
        /// shows a MessageBox, logs the stack trace and returns an empty string.
        /// </summary>
        public static string GetData(string url)
        {
            string doneString = "";

            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Timeout = 3000;
                request.Method = "GET";
                request.ContentType = "application/json";

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }

        /// <summary>
        /// Posts to the same events-listener path as PostMatchEvent but waits for the reply and
        /// returns its text, with each line ended by \r\n.
        /// </summary>
        public string NewMatchEvent(string url, string jsonParam)
        {
            //创建Web访问对象
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url + "/events-listener/new-match-event");

            //如果需要POST数据  
            request.Method = "POST";
            request.ContentType = "application/json";
            var body = jsonParam;
            var bytes = Encoding.UTF8.GetBytes(body);


            request.ContentLength = bytes.Length;
            Stream newStream;
            try
            {
                newStream = request.GetRequestStream();
            }
            catch (Exception)
            {
                newStream = null;
                // When the request stream cannot be opened, a blocking MessageBox is shown and the
                // text false is returned; errors from GetResponse below are not caught and reach
                // the caller.
                MessageBox.Show("服务器连接失败！");
                return "false";
            }
            newStream.Write(bytes, 0, bytes.Length);
            newStream.Flush();
            newStream.Close();

            // No Timeout is set on this request, so the default of 100 seconds applies while
            // waiting for the reply.
            WebResponse response = request.GetResponse();
            //转化为请求的响应流
            Stream streamResponse = response.GetResponseStream();
            string StrRead = "";
            string DoneReadS = "";
            StreamReader MyStreamReader = new StreamReader(streamResponse, Encoding.UTF8);
            while ((StrRead = MyStreamReader.ReadLine()) != null)
            {
                DoneReadS = DoneReadS + StrRead + "\r\n";
            }
            return DoneReadS;
        }

        #endregion

        #region Update
        /// <summary>
        /// Asks the update server for the latest version; the base address comes from the
        /// UpdatePssUrl_url setting read through IOUtils.GetVaule, and the query string is fixed.
        /// </summary>
        public static string GetUpdateInfo()
        {
            string doneString = "";

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(IOUtils.GetVaule("UpdatePssUrl_url") + "/app/getLatestVersion?projectId=YOUR_PROJECT_ID&appType=1");
                request.Method = "GET";
                request.ContentType = "application/json";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // Allows 5 seconds, longer than the 3 used for the match services; on any failure
                // only the stack trace is logged and an empty string is returned.
                request.Timeout = 5000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReceive = response.GetResponseStream();
                StreamReader streamReader = new StreamReader(streamReceive, Encoding.UTF8);
                doneString = streamReader.ReadToEnd();
                streamReader.Close();
                streamReceive.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex.StackTrace);
            }

            return doneString;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool HttpDownload(string url, string path)
        {
            // Downloads into a temp folder beside the target and moves the file into place only
            // once it is complete, so path never holds a half-written file; path C:\App\pkg.zip
            // uses C:\App\temp\pkg.zip.temp.
            string temp = Path.GetDirectoryName(path) + "\\temp";
            // CreateDirectory does nothing if the folder already exists; it and the delete below
            // sit outside the try, so their IO errors reach the caller instead of returning false.
            System.IO.Directory.CreateDirectory(temp);

            string tempFile = temp + @"\" + Path.GetFileName(path) + ".temp";
            if (File.Exists(tempFile))
            {
                // Removing a leftover temp file first means Append mode below starts from an empty
                // file rather than adding to old bytes.
                File.Delete(tempFile);
            }
            FileStream fs = null;
            HttpWebResponse response = null;
            try
            {
                // FileShare.ReadWrite lets other handles read or write the temp file while it is
                // being filled.
                fs = new FileStream(tempFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
               
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
              
                response = request.GetResponse() as HttpWebResponse;
              
                var responsestream = response.GetResponseStream();
             
                byte[] buff = new byte[1024];
                // Copies 1024 bytes at a time until Read returns 0 at the end of the body; a
                // 2500-byte file takes writes of 1024, 1024 and 452.
                int length = responsestream.Read(buff, 0, buff.Length);
                while (length > 0)
                {
                    fs.Write(buff, 0, length);
                    length = responsestream.Read(buff, 0, buff.Length);
                }
                fs.Close();
                responsestream.Close();
                // A file from an earlier download is replaced.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // The move comes only after the temp file is closed, since the open handle does
                // not share delete access and would block it.
                File.Move(tempFile, path);
                return true;
            }
            catch (Exception ex)
            {
                // A failed download releases the temp file, so the next one can delete it.
                fs?.Close();
                response?.Close();
                Log.Error(MatchException.GetError(ex));
                return false;
            }
        }
        #endregion
    }
}
