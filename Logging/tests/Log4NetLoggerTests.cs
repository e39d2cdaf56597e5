/*
 * Tests Log4NetLogger by routing log4net output for its assembly into an in-memory appender and
 * checking the rendered records. The constructor resets that repository for each test, so events
 * from earlier tests don't carry over, and sets the threshold to Info. SingleRecord asserts that
 * exactly one event was captured and splits its message on tabs into the fields the logger writes.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

namespace Logging.Tests
{
    public class Log4NetLoggerTests
    {
        private readonly Log4NetLogger _logger = new Log4NetLogger();
        private readonly MemoryAppender _appender = new MemoryAppender();

        public Log4NetLoggerTests()
        {
            var repository = LogManager.GetRepository(typeof(Log4NetLogger).Assembly);
            repository.ResetConfiguration();
            BasicConfigurator.Configure(repository, _appender);
            // With the threshold at Info, Debug calls are dropped, which
            // DebugBelowThresholdWritesNothing relies on.
            repository.Threshold = Level.Info;
        }

        private string[] SingleRecord()
        {
            LoggingEvent record = Assert.Single(_appender.GetEvents());
            // The expected field order is message, line number, caller signature, source file path
            // and user name.
            return record.RenderedMessage.Split('\t');
        }

        [Fact]
        public void InfoWritesMessageLineCallerFileAndEmptyUser()
        {
            // A tab left inside the message would shift every later field, so the test expects the
            // logger to write it as a space.
            _logger.Info("a\tb");

            string[] fields = SingleRecord();
            Assert.Equal(5, fields.Length);
            Assert.Equal("a b", fields[0]);
            Assert.True(int.Parse(fields[1]) > 0);
            Assert.Equal("Void InfoWritesMessageLineCallerFileAndEmptyUser()", fields[2]);
            Assert.EndsWith("Log4NetLoggerTests.cs", fields[3]);
            Assert.Equal("", fields[4]);
        }

        [Fact]
        public void ErrorWithExceptionAppendsItInBrackets()
        {
            _logger.Error("failed", new InvalidOperationException("bad"));

            Assert.Equal("failed[System.InvalidOperationException: bad]", SingleRecord()[0]);
        }

        [Fact]
        public void DebugBelowThresholdWritesNothing()
        {
            _logger.Debug("hidden");

            Assert.Empty(_appender.GetEvents());
        }

        [Fact]
        public void UserFieldIsTheWebRequestsUser()
        {
            // A fake request context gives the logger a current web user; it is cleared in finally
            // so later tests run with no user.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);
            try
            {
                _logger.Warn("hello");
            }
            finally
            {
                HttpContext.Current = null;
            }

            Assert.Equal("alice", SingleRecord()[4]);
        }
    }
}
