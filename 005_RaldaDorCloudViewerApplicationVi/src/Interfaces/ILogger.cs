namespace RaldaDor.CloudViewerApplication.Interfaces
{
    public delegate void SetLogEventHandler();

    /// <summary>
    /// Indent step of a log line: magnitude 1 is applied before the line, magnitude 2 after it.
    /// </summary>
    public enum LogIndent
    {
        None = 0,
        DONT_INDENT_MESSAGE = 0
    }

    public interface ILogger
    {
        /// <summary>
        /// Raised by SetLog, so the UI can attach its listener.
        /// </summary>
        event SetLogEventHandler SetLogEvent;

        void LogInfo(string msg, LogIndent indent = LogIndent.None);
        void LogError(string msg, LogIndent indent = LogIndent.None);
        void SetLog();
    }
}
