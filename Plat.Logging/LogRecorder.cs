/*
 * Records log entries in two ways: LogRecorder writes synchronously through the logging library's
 * Logger, while Log2Job runs one background thread that drains a shared BlockingQueue and hands
 * each item to WriteLogContentToDB. Producers call GetMLog2Instance().AddLog with a LogOjbect, and
 * the thread dequeues it and runs the exception policy for the Exception category. Both paths
 * suppress any ambient transaction, so logging neither joins nor depends on the caller's
 * transaction. LogCategory and LogPriority supply the category strings and numeric priorities
 * carried by each entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using System.Transactions;

using Microsoft.Practices.EnterpriseLibrary.Logging;



namespace Plat.Logging
{

    public class LogRecorder
    {

        
        #region Internal component than public
        internal static void WriteLog(string title, string message, LogCategory category)
        {
            // The defaults are Low priority (1), event id 1000 and Information severity, plus a
            // fresh dictionary so the OperatorName key can be added without clashing.
            WriteLog(message, new List<LogCategory>() { category }, LogPriority.Low, 1000, System.Diagnostics.TraceEventType.Information, title, new Dictionary<string, object>());
        }
           
        internal static void WriteLog(string title, string message)
        {
            WriteLog(message, new List<LogCategory>() { LogCategory.General }, LogPriority.Low, 1000, System.Diagnostics.TraceEventType.Information, title, new Dictionary<string, object>());
        }

        internal static void WriteLog(string message, IList<LogCategory> categoryList, LogPriority priority, int eventID, TraceEventType severityType, string title, IDictionary<string, object> eventDictionary)
        {
            try
            {
                // Suppress runs the write outside any ambient transaction, so a rollback in the
                // caller does not undo the log write.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    LogEntry logEntry = new LogEntry();
                    logEntry.TimeStamp = DateTime.Now;
                    foreach (var t in categoryList)
                    {
                        // Each enum value is stored by name, e.g. LogCategory.General becomes the
                        // category string "General".
                        logEntry.Categories.Add(t.ToString());
                    }
                    logEntry.Message = message;
                    logEntry.Priority = (int)priority;
                    logEntry.EventId = eventID;
                    logEntry.Title = title;
                    logEntry.Severity = severityType;
                    logEntry.TimeStamp = DateTime.Now;

                    if (Thread.CurrentPrincipal != null && Thread.CurrentPrincipal.Identity != null)
                    {
                        // This adds to the caller's own dictionary; if it already holds
                        // OperatorName, Add throws, the catch below swallows it and no entry is
                        // written. The name gets a trailing semicolon.
                        eventDictionary.Add("OperatorName", Thread.CurrentPrincipal.Identity.Name + ";");
                    }
                    logEntry.ExtendedProperties = eventDictionary;
                    Logger.Write(logEntry);
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                
                // Any failure, including one from Logger.Write, only reaches the console, and
                // callers never see an exception.
                Console.Write(e.Message);
            }

        }

        #endregion
    }
    
    /// <summary>
    /// Carries one item through the Log2Job queue; WriteLogContentToDB reads only LogCategory and
    /// ExceptionToLog from it.
    /// </summary>
    public class LogOjbect
    {
        private string message;
        private Exception exceptionToLog;
        private LogCategory logCategory;
        private LogPriority logPriority;

        #region Properties
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public Exception ExceptionToLog
        {
            get { return exceptionToLog; }
            set { exceptionToLog = value; }
        }

        public LogCategory LogCategory
        {
            get { return logCategory; }
            set { logCategory = value; }
        }

        public LogPriority LogPriority
        {
            get { return logPriority; }
            set { logPriority = value; }
        }

        #endregion

        #region Constructor
        public LogOjbect(Exception ex, LogCategory logCategory)
        {
            ExceptionToLog = ex;
            LogCategory = logCategory;
            // Instances that carry only an exception default to Normal priority (2).
            LogPriority = LogPriority.Normal;
        }

        public LogOjbect(Exception ex, LogCategory logCategory, LogPriority logPriority)
        {
            ExceptionToLog = ex;
            LogCategory = logCategory;
            LogPriority = logPriority;
        }

        public LogOjbect(string message, LogCategory logCategory, LogPriority logPriority)
        {
            // ExceptionToLog stays null, so an Exception-category instance built here hands null
            // to the exception policy.
            Message = message;
            LogCategory = logCategory;
            LogPriority = logPriority;
        }
       
        #endregion
    } 

    /// <summary>
    /// A singleton whose private constructor starts the consumer thread. Static fields initialise
    /// in textual order, so blockingQueue and backgroundThread exist before instance's constructor
    /// uses them.
    /// </summary>
    public class Log2Job
    {
        static BlockingQueue blockingQueue = new BlockingQueue();
        static Thread backgroundThread = new Thread(Run);
        static Log2Job instance = new Log2Job();

        private Log2Job()
        { 
            // A background thread does not keep the process alive, so items still queued at exit
            // may never be processed.
            backgroundThread.IsBackground = true;
            backgroundThread.Start();
        }

        public static Log2Job GetMLog2Instance()
        {
            return instance;
        }

        public void AddLog(object obj)
        {
            // Returns at once; Enqueue pulses the consumer blocked in Run.
            blockingQueue.Enqueue(obj);                     
        }

        static void Run()
        {
            while (true)
            {
                 // Dequeue with no timeout blocks until an item arrives. Items are handled one at
                 // a time in arrival order, and the return value is ignored.
                 WriteLogContentToDB(blockingQueue.Dequeue());//根据从线程队列中取出的对象进行日志写入操作
            }
        }

        /// <summary>
        /// 获取当前应该写入日志文件的文件完整路径（包括路径和文件名）
        /// </summary>
        /// <returns>当前应该写入日志文件的文件完整路径（包括路径和文件名）</returns>
        static string GetLogFileNameToWrite()
        {
            // 获取配置文件中配置的日志存放路径
            string logPath = System.Configuration.ConfigurationManager.AppSettings[logPathConfigKey];

            // Both settings are required, and a missing or empty value throws before any directory
            // is touched.
            if (string.IsNullOrEmpty(logPath))
            {
                throw new ApplicationException(string.Format("GetAppSettingString 配置文件中没有相应的节点存在！节点名称：{0}", logPathConfigKey));
            }

            // 获取配置文件中配置的日志存放文件名前缀
            string logFileNamePrefix = System.Configuration.ConfigurationManager.AppSettings[logFileNamePrefixConfigKey];
            if (string.IsNullOrEmpty(logFileNamePrefix))
            {
                throw new ApplicationException(string.Format("GetAppSettingString 配置文件中没有相应的节点存在！节点名称：{0}", logFileNamePrefixConfigKey));
            }

            // 若配置的日志存放路径不存在，则创建相应的路径
            if (!System.IO.Directory.Exists(logPath))
            {
                // Only logPath itself is created, and the prefix becomes a folder segment under
                // it. E.g. LogPath D:\Logs and prefix app give D:\Logs\app\ followed by the year,
                // month and day padded to 4, 2 and 2 digits, then .log.
                System.IO.Directory.CreateDirectory(logPath);
            }

            // 就日志存放文件名前缀，拼接处真正的日志完整文件名及路径
            return string.Format(logPath + "\\" + logFileNamePrefix + "\\{0:D4}{1:D2}{2:D2}.log", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
        }

        #region ResourceLock Method
        
        /// <summary>
        /// A process-wide lock that serialises appends to the shared log file across threads.
        /// </summary>
        private static ReaderWriterLock readWriterLock = new ReaderWriterLock();
        /// <summary>
        /// Milliseconds to wait for the writer lock; AcquireWriterLock throws ApplicationException
        /// when the wait expires, and the catch absorbs it.
        /// </summary>
        private static readonly int writerLockAcquireTimeout = 2500;
        private static readonly string logPathConfigKey = "LogPath";
        /// <summary>
        /// 将日志对象内存，转化成为字符串写入到日志文件中 By ResourceLock
        /// </summary>
        /// <param name="obj"></param>
        static void WriteLogContentByReadWriteLock(object obj)
        {
            try
            {    // 尝试着获取写锁，注意此处，只可能获取写锁，不可能读锁；写锁和写锁（当前线程）互斥；写锁与其他线程读锁互斥
                readWriterLock.AcquireWriterLock(writerLockAcquireTimeout);
                LogOjbect logObj = obj as LogOjbect;
                Exception ex = logObj.ExceptionToLog;

                string logFileName = GetLogFileNameToWrite();
                // Only a timestamp line and the exception's ToString text are written, so Message
                // is dropped. A message-only LogOjbect leaves ex null, which formats as an empty
                // string.
                System.IO.File.AppendAllText(logFileName, string.Format("\r\n{0}:\r\n{1}\r\n", DateTime.Now.ToString(), ex), System.Text.Encoding.UTF8);

            }
            catch(Exception)
            {
                //do nothing exception ,finally block will execute
            }
            finally
            {
                // 释放写锁
                readWriterLock.ReleaseWriterLock();
            }
        }
        #endregion

        #region Platform

        private static readonly string logFileNamePrefixConfigKey = "LogFileNamePrefix";


        /// <summary>
        /// The exception-handling policy applied to Exception-category items; its name has to exist
        /// in the library's configuration.
        /// </summary>
        private static readonly string POLICY_Notify = "Notify Policy";


        /// <summary>
        /// 根据日志记录类型，将日志记录到指定的文本文件或者数据库，或者其他地方。
        /// </summary>
        /// <param name="obj"></param>
        public static bool WriteLogContentToDB(object obj)
        {
            LogOjbect logObj = obj as LogOjbect;
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                try
                {
                    // Only the Exception category reaches a handler; every other category,
                    // including General, returns true without writing anything.
                    switch (logObj.LogCategory)
                    {
                        case LogCategory.Exception:
                            {
                                // Returns the policy's result, which the library uses to tell
                                // whether the caller should rethrow; Run ignores it.
                                return Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(logObj.ExceptionToLog, POLICY_Notify);
                            }

                        default:
                            return true;

                    }
                }
                catch (Exception ex)
                {
                    // Failures go to the Windows event log under the Application source, and the
                    // method still returns true. These include a null logObj from an item that is
                    // not a LogOjbect, or a policy that throws.
                    using (System.Diagnostics.EventLog log = new EventLog())
                    {
                        log.Source = "Application";
                        log.WriteEntry("ExctptionRecorder--\n" + ex.ToString());
                    }
                }
                ts.Complete();
            }
            return true;
        }

        #endregion

    }

    /// <summary>
    /// 日志类型枚举
    /// </summary>
    public enum LogCategory
    {
        /// <summary>
        /// WriteLog turns these members into category strings by name and WriteLogContentToDB
        /// switches only on Exception, so renaming a member changes the category string written.
        /// </summary>
        General,
        StackTrace,
        Exception,
        PLATFORM_COMMON,
        PLATFORM_USER,
        PLATFORM_PRODUCT,
        SOFTMALL_BACK_ADMIN,
        PLATFORM_FINANCE
    }

    /// <summary>
    /// 日志优先级枚举
    /// </summary>
    public enum LogPriority
    {
        /// <summary>
        /// 最低
        /// </summary>
        Lowest,
        /// <summary>
        /// 较低
        /// </summary>
        Low,
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 较高
        /// </summary>
        High,
        /// <summary>
        /// 最高
        /// </summary>
        Highest
    }
}
