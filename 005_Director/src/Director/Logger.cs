/*
 * Static facade over one log4net logger, obtained once in the static constructor. Each level
 * method forwards the message and optional exception to that logger, so every entry carries the
 * Logger type's name whichever class logs it.
 */
using System;
using log4net;

namespace Director
{
  
        public static class Logger
        {
            private static readonly ILog _logger;

            static Logger()
            {
                _logger = LogManager.GetLogger(typeof(Logger));
            }

            public static void Warn(string message, Exception exception = null)
            {
                _logger.Warn(message, exception);
            }
            public static void Debug(string message, Exception exception = null)
            {
                _logger.Debug(message, exception);
            }

            public static void Info(string message, Exception exception = null)
            {
                _logger.Info(message, exception);
            }

            public static void Error(string message, Exception exception = null)
            {
                _logger.Error(message, exception);
            }

            public static void Fatal(string message, Exception exception = null)
            {
                _logger.Fatal(message, exception);
            }
        }

}
