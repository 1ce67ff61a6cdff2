using System;
using log4net;

namespace BrinoTia.Infrastructure.Utilities.Logging
{
    /// <summary>
    /// Writes informational messages and exceptions through one log4net logger.
    /// </summary>
    public static class LogExceptionHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LogExceptionHelper));

        public static void LogInfo(string message)
        {
            Log.Info(message);
        }

        public static void LogException(Exception exception)
        {
            Log.Error(exception.Message, exception);
        }
    }
}
