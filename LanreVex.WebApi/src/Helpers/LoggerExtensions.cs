/*
 * Logs a LogModelOut as one structured logmodel argument. Log casts the model's numeric LogLevel
 * to a LogLevel, while LogError always logs at Error.
 */
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Helpers;
public static class LoggerExtensions
    {
        public static void LogError(this ILogger logger, LogModelOut model)
            => logger.LogError("{logmodel}", model);

        public static void Log(this ILogger logger, LogModelOut model)
            => logger.Log((LogLevel)model.LogLevel, "{logmodel}", model);
    }
