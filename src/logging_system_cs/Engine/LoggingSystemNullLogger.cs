/*
 * Logger that discards everything, used by Factory when no log path is given; From returns another
 * NullLogger sharing the same transformer list.
 */
namespace LoggingSystem
{
    public class NullLogger : EvbenorLoggerBase
    {
        public NullLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options) : base(logFilePath, categories, options) { }

        public override EvbenorLoggerBase From(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options)
        {
            return new NullLogger(logFilePath,
                categories,
                options,
                Transformers);
        }

        protected NullLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options,
            List<TransformerBase> transformers) : base(logFilePath, categories, options, transformers) { }

        public override void Log(ILogEvent e) {}
        public override void Log(string msg) {}
        /// <summary>
        /// The builder delegate is never invoked, so building the event costs nothing when logging
        /// is off.
        /// </summary>
        public override void Log<TEvent>(in LogEventBuilder<TEvent> eb) {}
        protected override void Dispose(bool disposing) {}
    }
}
