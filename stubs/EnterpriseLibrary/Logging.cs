// Stands in for Enterprise Library's Logging block, which is not served here: the members that
// Plat.Logging calls, writing each entry as text through System.Diagnostics.Trace.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public DateTime TimeStamp { get; set; }
        public ICollection<string> Categories { get; set; } = new List<string>();
        public string Message { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public string Title { get; set; }
        public TraceEventType Severity { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; } = new Dictionary<string, object>();
    }

    public static class Logger
    {
        /// <summary>
        /// Writes the entry to the trace listeners of the application's config and those added in code.
        /// </summary>
        public static void Write(LogEntry log)
        {
            StringBuilder text = new StringBuilder()
                .AppendLine("Timestamp: " + log.TimeStamp.ToString("o"))
                .AppendLine("Categories: " + string.Join(", ", log.Categories))
                .AppendLine("Priority: " + log.Priority)
                .AppendLine("EventId: " + log.EventId)
                .AppendLine("Severity: " + log.Severity)
                .AppendLine("Title: " + log.Title)
                .AppendLine("Message: " + log.Message);
            foreach (KeyValuePair<string, object> property in log.ExtendedProperties)
            {
                text.AppendLine(property.Key + ": " + property.Value);
            }
            Trace.Write(text.ToString());
        }
    }
}
