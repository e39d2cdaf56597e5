/*
 * Adapts log4net to the ILogger interface: each level method checks whether its level is enabled,
 * then passes the message through AddDebugInfo, which appends the caller's line number, method,
 * file name and current web user as tab-separated fields. The constructor loads log4net's XML
 * configuration before the logger is obtained.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Web;
using Elrevan.Infrastructure.Logging;
using log4net;
using log4net.Config;

namespace Logging
{
    public class Log4NetLogger : ILogger
    {
        private readonly ILog _logger;

        public Log4NetLogger()
        {
            XmlConfigurator.Configure();
            // The logger is named after Log4NetLogger itself, not the calling class, so every
            // message goes through one logger.
            _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        public void Debug(String message)
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.Debug(AddDebugInfo(message));
            }
        }

        public void Error(String message, Exception e)
        {
            if (_logger.IsErrorEnabled)
            {
                // The exception's ToString text is added in brackets; a null exception yields
                // "[]".
                _logger.Error(AddDebugInfo(message + @"[" + e + @"]"));
            }
        }

        public void Error(String message)
        {
            if (_logger.IsErrorEnabled)
            {
                _logger.Error(AddDebugInfo(message));
            }
        }

        public void Info(String message)
        {
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(AddDebugInfo(message));
            }
        }

        public void Warn(String message)
        {
            if (_logger.IsWarnEnabled)
            {
                _logger.Warn(AddDebugInfo(message));
            }
        }

        #region Private

        private static string AddDebugInfo(string message)
        {
            // Tabs become spaces so the message cannot add extra tab-separated fields.
            message = message.Replace('\t', ' ');

            // Get caller's stack frame
            var frame = new StackFrame(2, true);
            // Frame 0 is AddDebugInfo, frame 1 the public level method, frame 2 its caller.
            string method = frame.GetMethod().ToString();
            // Without debug symbols the line number is 0 and the file name null.
            int lineNumber = frame.GetFileLineNumber();
            string fileName = frame.GetFileName();

            // User stays empty outside an HTTP request or when no principal is set.
            string user = string.Empty;
            var context = HttpContext.Current;
            if (context != null)
            {
                if (context.User != null)
                {
                    user = context.User.Identity.Name;
                }
            }

            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}", message, lineNumber, method, fileName, user);
        }

        #endregion
    }
}
