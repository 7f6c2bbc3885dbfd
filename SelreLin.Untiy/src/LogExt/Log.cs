/*
 * Info and Error each hand the message to a log4net logger on a thread-pool task and write it only
 * when that level is enabled. Because both are async void, callers cannot await the write, and two
 * calls may be logged out of call order.
 */
using log4net;
using System;
using System.Threading.Tasks;


namespace SelreLin.Untiy.LogExt
{
    public class Log
    {
        public static async void Info(string message)
        {



            await Task.Run(() =>
            {
                var logInfo = LogManager.GetLogger("InfoLog");
                if (logInfo.IsInfoEnabled)
                {
                    logInfo.Info(message);
                }
                logInfo = null;
            });
        }
        public static async void Error(string message)
        {
            await Task.Run(() =>
            {
                var logInfo = LogManager.GetLogger("Error");
                if (logInfo.IsErrorEnabled)
                {
                    logInfo.Error(message);
                }
                logInfo = null;
            });
        }
    }
}
