/*
 * Records everything written through System.Diagnostics.Trace and checks the field-per-line text
 * that Logger.Write produces for entries from Log2Job and LogRecorder. xUnit builds a new instance
 * for each test, so each test adds its own Recorder in the constructor and removes it in Dispose.
 * Paths that finish on other threads are checked with Eventually, and Guid-based messages keep
 * each test's entries apart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Plat.Logging;
using Xunit;

namespace Plat.Tests
{
    public class LoggingTests : IDisposable
    {
        class Recorder : TraceListener
        {
            readonly StringBuilder text = new StringBuilder();
            /// <summary>
            /// The lock guards the buffer because background threads can write entries while a test
            /// reads Text.
            /// </summary>
            public override void Write(string message) { lock (text) text.Append(message); }
            public override void WriteLine(string message) { Write(message + Environment.NewLine); }
            public string Text { get { lock (text) return text.ToString(); } }
        }

        readonly Recorder recorder = new Recorder();

        public LoggingTests()
        {
            Trace.Listeners.Add(recorder);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(recorder);
        }

        internal static bool Eventually(Func<bool> condition)
        {
            // Polls up to 100 times, 50 ms apart (about 5 seconds), then checks once more and
            // returns that final result.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        static string Lines(params string[] lines)
        {
            // Ends with a newline as well, matching Logger.Write, which ends each field with
            // AppendLine; for example, Lines("A", "B") on Windows gives "A\r\nB\r\n".
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        [Fact]
        public void AddLogHandsAnExceptionEntryToTheNotifyPolicy()
        {
            Exception ex = new InvalidOperationException("queued " + Guid.NewGuid());

            Log2Job.GetMLog2Instance().AddLog(new LogOjbect(ex, LogCategory.Exception));

            // Title is empty and Priority and EventId are 0 because ExceptionPolicy fills in only
            // the timestamp, severity, message and the policy name as category.
            Assert.True(Eventually(() => recorder.Text.Contains(Lines("Categories: Notify Policy", "Priority: 0", "EventId: 0", "Severity: Error", "Title: ", "Message: " + ex))));
        }

        [Fact]
        public void WriteLogContentToDBAnswersForThePolicyOnlyForExceptionEntries()
        {
            Exception handled = new Exception("handled " + Guid.NewGuid());
            Exception ignored = new Exception("ignored " + Guid.NewGuid());

            // The Exception entry reaches the trace and yields false. The General entry yields
            // true and writes nothing, as the two checks below confirm.
            Assert.False(Log2Job.WriteLogContentToDB(new LogOjbect(handled, LogCategory.Exception)));
            Assert.True(Log2Job.WriteLogContentToDB(new LogOjbect(ignored, LogCategory.General)));

            Assert.Contains(handled.ToString(), recorder.Text);
            Assert.DoesNotContain(ignored.Message, recorder.Text);
        }

        [Fact]
        public void WriteLogContentToDBFallsBackToTheEventLogWhenThePolicyFails()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // On Mono this variable points the event log at a local folder, so the fallback entry
            // lands in the file Application/1.log there.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);

            // A null exception makes ExceptionPolicy throw ArgumentNullException. The call still
            // returns true, and that exception is recorded in the event log with the marker text.
            Assert.True(Log2Job.WriteLogContentToDB(new LogOjbect((Exception)null, LogCategory.Exception)));

            string entry = File.ReadAllText(Path.Combine(folder, "Application", "1.log"));
            Assert.Contains("ExctptionRecorder--", entry);
            Assert.Contains(typeof(ArgumentNullException).FullName, entry);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void WriteLogWritesTheEntryWithItsDefaultsAndTheOperator()
        {
            // The principal's name shows up as the OperatorName property, which Logger.Write
            // prints after the message.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);

            LogRecorder.WriteLog("short title", "short message");
            LogRecorder.WriteLog("user title", "user message", LogCategory.PLATFORM_USER);

            // Without a category the entry goes to General. Both overloads use priority 1, event
            // ID 1000 and Information severity.
            Assert.Contains(Lines("Categories: General", "Priority: 1", "EventId: 1000", "Severity: Information", "Title: short title", "Message: short message", "OperatorName: alice;"), recorder.Text);
            Assert.Contains(Lines("Categories: PLATFORM_USER", "Priority: 1", "EventId: 1000", "Severity: Information", "Title: user title", "Message: user message", "OperatorName: alice;"), recorder.Text);
        }

        [Fact]
        public void WriteLogDropsTheEntryWhenTheCallerHoldsOperatorName()
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);
            string message = "dropped " + Guid.NewGuid();
            StringWriter console = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(console);
            try
            {
                // An OperatorName supplied by the caller clashes with the one LogRecorder adds, so
                // no entry is written and the duplicate-key error goes to the console. The console
                // is redirected here and restored in finally.
                LogRecorder.WriteLog(message, new List<LogCategory> { LogCategory.General }, LogPriority.High, 7, TraceEventType.Warning, "title",
                    new Dictionary<string, object> { { "OperatorName", "bob" } });
            }
            finally
            {
                Console.SetOut(previous);
            }

            Assert.DoesNotContain(message, recorder.Text);
            Assert.Contains("same key", console.ToString());
        }
    }
}
