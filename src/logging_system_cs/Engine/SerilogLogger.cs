/*
 * Writes log events to a file through Serilog. Events take the same path as in ConsoleLogger:
 * category filter, in-place transformers in insertion order, JSON serialization, then one line
 * carrying the prefix, id and JSON. Each instance, including one made by From, opens its own
 * Serilog file logger when constructed and closes it on Dispose.
 */
using Newtonsoft.Json;
using Serilog;

namespace LoggingSystem
{
    public class SerilogLogger : EvbenorLoggerBase
    {
        public SerilogLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options) : base(logFilePath, categories, options)
        {
            m_logger = GetSerilog(logFilePath);
        }

        public override EvbenorLoggerBase From(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options)
        {
            return new SerilogLogger(logFilePath,
                categories,
                options,
                Transformers);
        }

        protected SerilogLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options,
            List<TransformerBase> transformers) : base(logFilePath, categories, options, transformers)
        {
            m_logger = GetSerilog(logFilePath);
        }

        public override void Log(ILogEvent e)
        {
            if ((e.Categories() & this.Categories) == 0) return;

            foreach (var tf in Transformers)
            {
                e.Transform(tf);
            }

            var objStr = JsonConvert.SerializeObject(e);
            // The :lj format in the output template renders string properties without quotes, so
            // the JSON text appears as-is after the id.
            m_logger.Information("%^|{EventId}|{Event}", e.Id(), objStr);
        }

        public override void Log(string msg)
        {
            // Passing msg as a property rather than as the template keeps any braces in it from
            // being read as template holes.
            m_logger.Information("{0}", msg);
        }

        public override void Log<TEvent>(in LogEventBuilder<TEvent> eb)
        {
            Log(eb());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_logger.Dispose();
            }
        }

        private static Serilog.Core.Logger GetSerilog(string logFilePath)
        {
            return new LoggerConfiguration()
                            .MinimumLevel.Information()
                            .WriteTo.File(logFilePath,
                                outputTemplate: "{Message:lj}{NewLine}",
                                flushToDiskInterval: TimeSpan.Zero)
                            .CreateLogger();
        }

        private readonly Serilog.Core.Logger m_logger;
    }
}
