// Stands in for Enterprise Library's Exception Handling block, which is not served here: a policy's
// post-handling action is the appSettings value under the policy's name, None or NotifyRethrow, and
// the policy logs the exception through Logger.Write.
using System;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Logs the exception under the policy's name; true when the policy says NotifyRethrow.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }
            string action = ConfigurationManager.AppSettings[policyName];
            if (action != "None" && action != "NotifyRethrow")
            {
                throw new ConfigurationErrorsException(string.Format("appSettings has no post-handling action (None or NotifyRethrow) for the policy '{0}'.", policyName));
            }
            LogEntry entry = new LogEntry { TimeStamp = DateTime.Now, Severity = TraceEventType.Error, Message = exceptionToHandle.ToString() };
            entry.Categories.Add(policyName);
            Logger.Write(entry);
            return action == "NotifyRethrow";
        }
    }
}
