namespace SELVEVIA.Tools.LibUpdater {
    // Enumeratore utilizzato per il gestore di log
    public enum LogSeverity {
        /// <summary>
        /// Values rise with severity, so levels compare numerically.
        /// </summary>
        DEBUG = 1,
        INFO = 2,
        WARN = 3,
        ERROR = 4,
        FATAL = 5
    };
}
