/*
 * Shared types: a builder delegate for lazily created events, the option-name constants used by
 * the parser, and the category flag enum whose only member is basic.
 */
namespace LoggingSystem
{
    public delegate TEvent LogEventBuilder<TEvent>() where TEvent : ILogEvent;

    public readonly struct LoggingSystemArgumentsNames
    {
        public const string SkipSensitive = "skip-sensitive";
        public const string DumpIntermediateFiles = "dump-intermediate-files";
        public const string KeepIntermediateFiles = "keep-intermediate-files";
        public const string EmbedRuns = "embed-runs";
        public const string CreateBinaryLogs = "create-binary-logs";
        public const string CollectRuns = "collect-runs";
    }

    [Flags]
    public enum LoggingSystemCategory
    {
        basic = 1 << 0
    }
}
