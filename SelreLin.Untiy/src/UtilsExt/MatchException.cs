/*
 * An exception type that can carry a disk path, plus static helpers that build framed, timestamped
 * text blocks for errors and warnings. The disk path shapes the text of Message and is kept across
 * serialization under the "DiskPath" key. GetError's output is what IOUtils.SetLanguage and
 * PssDevice.Init and Set pass to Log.Error. GetLineNum and GetCurSourceFileName read the caller's
 * frame from the stack and return the kind of values GetWarning takes as lineNumber and fileName.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace SelreLin.Untiy.UtilsExt
{

    [Serializable]
    public  class MatchException : ApplicationException, ISerializable
    {
        /// <summary>
        /// Only the two constructors that take diskpath, and the serialization constructor, set
        /// this field. Otherwise it stays null, and null picks the Message branch that appends the
        /// stack trace.
        /// </summary>
        private string m_diskpath;

        public string DiskPath
        {
            get { return m_diskpath; }
        }
		
		public override string Message
		{
			get
			{
				if (m_diskpath == null)
				{
					// With no disk path, Message also carries the stack trace.
					return base.Message + base.StackTrace;
				}
				else
				{
					StringBuilder builder = new StringBuilder(base.Message);
					// Example: message "x" with path "C:\a" gives "x (DiskPath = C:\a) " followed
					// by a newline, with no stack trace.
					builder.AppendFormat(" (DiskPath = {0}) {1}", m_diskpath, Environment.NewLine);
					return builder.ToString();
				}
			}
		}

		public override string StackTrace
		{
			get
			{
				// StackTrace returns the bare trace; the message text is carried by Message.
				return base.StackTrace;
			}
		}
		
        public MatchException()
        { }

        public MatchException(string message)
            : base(message)
        { }

        public MatchException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Chains to the message-only constructor first, then stores the path.
        /// </summary>
        public MatchException(string message, string diskpath)
            : this(message)
        {
            m_diskpath = diskpath;
        }

        /// <summary>
        /// Chains through the message-and-inner constructor, so the inner exception is kept
        /// alongside the path.
        /// </summary>
        public MatchException(string message, string diskpath, Exception innerException)
            : this(message, innerException)
        {
            m_diskpath = diskpath;
        }

        /// <summary>
        /// Private because only the serialization formatter calls it, during deserialization.
        /// </summary>
        private MatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value stored under the same key by GetObjectData.
            m_diskpath = info.GetString("DiskPath");
        }

        /// <summary>
        /// The serialization constructor and GetObjectData must use the same "DiskPath" key.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DiskPath", m_diskpath);
        }


        /// <summary>
        /// Writes a header, the time, then the type, message and stack trace, then a footer. With a
        /// null ex, only the header, time and footer are written. ex.Message is virtual, so for a
        /// MatchException the overridden text, with its path or trace, is what appears.
        /// </summary>
        public static string GetError(Exception ex)
        {
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.AppendLine("****************************异常文本****************************");
            // DateTime.Now.ToString() formats with the current culture, so the time text differs
            // between machines.
            errorMessage.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                errorMessage.AppendLine("【异常类型】：" + ex.GetType().Name);
                errorMessage.AppendLine("【异常信息】：" + ex.Message);
                errorMessage.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            errorMessage.AppendLine("***************************************************************");
            return errorMessage.ToString();
        }

        /// <summary>
        /// The file name and line number are written as given; nothing here checks them.
        /// </summary>
        public static string GetWarning(string str,string fileName,int lineNumber)
        {
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.AppendLine("****************************警告文本****************************");
            errorMessage.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            errorMessage.AppendLine("【错误信息】：" + str);
            errorMessage.AppendLine("【所在位置】：" + fileName + "--->" + lineNumber.ToString());
            errorMessage.AppendLine("***************************************************************");
            return errorMessage.ToString();
        }

        /// <summary>
        /// Unlike the one-argument overload, this one writes the caller's message in both branches,
        /// under a different label when ex is null.
        /// </summary>
        public static string GetError(string message, Exception ex)
        {
            StringBuilder errorMessage = new StringBuilder();
            errorMessage.AppendLine("****************************异常文本****************************");
            errorMessage.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                errorMessage.AppendLine("【文本】：" + message);
                errorMessage.AppendLine("【异常类型】：" + ex.GetType().Name);
                errorMessage.AppendLine("【异常信息】：" + ex.Message);
                errorMessage.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                // A null exception still produces a block holding the caller's message.
                errorMessage.AppendLine("【未处理异常】：" + message);
            }
            errorMessage.AppendLine("***************************************************************");
            return errorMessage.ToString();
        }

        /// <summary>  
        /// 获取该函数当前所在行的行号  
        /// </summary>  
        /// <returns></returns>  
        public static int GetLineNum()
        {
            //需引用命名空间 System.Diagnostics;  
            StackTrace st = new StackTrace(1, true);
            // The skip count of 1 drops this method's own frame, so frame 0 is the caller. Without
            // debug symbols, GetFileLineNumber returns 0.
            return st.GetFrame(0).GetFileLineNumber();
        }

        /// <summary>  
        /// 获取当前正在执行的源代码文件名  
        /// </summary>  
        /// <returns></returns>  
        public static string GetCurSourceFileName()
        {
            //需引用命名空间 System.Diagnostics;  
            StackTrace st = new StackTrace(1, true);
            // Same frame choice as GetLineNum. Without debug symbols, GetFileName returns null.
            return st.GetFrame(0).GetFileName();
        }
    }
}
