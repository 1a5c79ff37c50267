using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi
{
    // Codes the controllers put in LogModelOut's int fields. LoggerExtensions.Log casts LogLevel
    // to Microsoft's LogLevel, so the levels carry its values; a controlled (handled) error is
    // written as a warning.
    public enum LogLevelType
    {
        Warning = LogLevel.Warning,
        Error = LogLevel.Error,
        ControlledError = LogLevel.Warning
    }

    public enum LogStatusType
    {
        Error,
        New,
        Failed
    }

    public enum LogAreaType
    {
        API,
        IntegrationAPI,
        HR,
        BaseDocument
    }

    public enum AreaType
    {
        WebApi,
        Login,
        WEBSITE
    }
}
