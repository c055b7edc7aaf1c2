/*
 * Writes messages to one log4net logger without blocking the caller: each WriteLog overload picks
 * Info or Error, and RecordLog queues that call on the thread pool, so entries may appear after
 * the caller returns and out of issue order.
 */
using System;
using System.Threading;

namespace Plat.Logging
{
    public class LogHelper
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(LogHelper));

        /// <summary>
        /// 写文本类型的日志
        /// </summary>
        public static void WriteLog(String message)
        {
            RecordLog(Logger.Info, message);
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        public static void WriteLog(String message, Exception ex)
        {
            RecordLog(Logger.Error, message, ex);
        }

        /// <summary>
        /// 写文本类型的日志
        /// </summary>
        private static void RecordLog(Action<string> method, String message)
        {
            // The queued lambda ignores its state argument and uses the captured delegate and
            // message instead.
            ThreadPool.QueueUserWorkItem(x => method(message));
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        private static void RecordLog(Action<string, Exception> method, String message, Exception ex)
        {
            ThreadPool.QueueUserWorkItem(x => method(message, ex));
        }
    }
}
