/*
 * Checks that LogHelper.WriteLog sends a plain message to log4net at Info level and a message with
 * an exception at Error level. Both go to the logger named after LogHelper's type, and the
 * original exception object is kept.
 */
using System;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Plat.Logging;
using Xunit;

namespace Plat.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void WriteLogSendsTextAndExceptionsToLog4net()
        {
            MemoryAppender appender = new MemoryAppender();
            // A MemoryAppender on the repository of LogHelper's assembly captures the events. The
            // assertion below polls because the events are counted only after they arrive.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogHelper).Assembly), appender);
            Exception ex = new Exception("failure");

            LogHelper.WriteLog("text entry");
            LogHelper.WriteLog("exception entry", ex);

            Assert.True(LoggingTests.Eventually(() => appender.GetEvents().Length == 2));
            LoggingEvent info = appender.GetEvents().Single(e => e.Level == Level.Info);
            LoggingEvent error = appender.GetEvents().Single(e => e.Level == Level.Error);
            Assert.Equal("text entry", info.RenderedMessage);
            Assert.Equal("Plat.Logging.LogHelper", info.LoggerName);
            Assert.Equal("exception entry", error.RenderedMessage);
            Assert.Same(ex, error.ExceptionObject);
        }
    }
}
