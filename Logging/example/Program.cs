/*
 * Sends each command-line argument through every ILogger method, including the Error overload that
 * takes an exception, so one run exercises all five logging calls.
 */
using System;
using Elrevan.Infrastructure.Logging;

namespace Logging.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ILogger logger = new Log4NetLogger();
            foreach (string arg in args)
            {
                logger.Debug(arg);
                logger.Info(arg);
                logger.Warn(arg);
                logger.Error(arg);
                logger.Error(arg, new Exception(arg));
            }
        }
    }
}
