/*
 * Abstract base for all loggers. It holds the file path, categories and options fixed at
 * construction, plus a mutable transformer list, and defines the logging, retargeting and dispose
 * contract that the concrete loggers fill in.
 */
namespace LoggingSystem
{
    public abstract class EvbenorLoggerBase : IDisposable
    {
        protected List<TransformerBase> Transformers = [];

        public abstract EvbenorLoggerBase From(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options);

        public abstract void Log(ILogEvent e);
        public abstract void Log(string msg);
        public abstract void Log<TEvent>(in LogEventBuilder<TEvent> eb) where TEvent : ILogEvent;
        protected abstract void Dispose(bool disposing);

        public EvbenorLoggerBase(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options)
        {
            LogFilePath = logFilePath;
            Categories = categories;
            Options = options;
        }

        protected EvbenorLoggerBase(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options,
            List<TransformerBase> transformers) : this(logFilePath, categories, options)
        {
            // The list is stored by reference, not copied, so a logger made by From shares
            // transformers with its source; AddTransformer on either one affects both.
            Transformers = transformers;
        }

        public void AddTransformer(TransformerBase t)
        {
            Transformers.Add(t);
        }

        public string LogFilePath { get; }
        public LoggingSystemCategory Categories { get; }
        public LoggingSystemOptions Options { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
