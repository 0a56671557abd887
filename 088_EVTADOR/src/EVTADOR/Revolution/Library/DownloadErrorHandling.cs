namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Choice of what to do when a download fails: stop, record it, or carry on.
    /// </summary>
    public enum DownloadErrorHandling
    {
        Halt, Log, Ignore,
        /// <summary>
        /// The names the modules' download forms and the main form use for the same three choices:
        /// stop at the first error (the count shows 1), push each failed command on the error stack
        /// and go on, or go on without counting.
        /// </summary>
        StopErrors = Halt, Abort_and_display = Halt, AlertAndAsk = Halt, EndDownload = Halt,
        AbortOnError = Halt, StopOnFirstError = Halt, Stop = Halt, Manual = Halt,
        NotifyAndQuitDownload = Halt, Abort = Halt, NotSilent = Halt,
        ContinueOnError = Log, QueueErrors = Log, Continue_and_log = Log, StoreCommands = Log,
        StackErrCmd = Log, SaveOnErrorQueue = Log, UserChoice = Log, Ask = Log, Record = Log,
        Automatic = Log, Count = Log, KeepGoing = Log, NotifyAndPauseUser = Log, Errors = Log, Warn = Log,
        IgnoreErrors = Ignore, Abort_and_ignore = Ignore, CountOnly = Ignore, SilentlyIgnore = Ignore,
        NoErrorChecking = Ignore, IgnoreAll = Ignore, Ignored = Ignore, Skip = Ignore, Silent = Ignore
    }
}
