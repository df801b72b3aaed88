/*
 * Adapts a logger to the TextWriter API so text can be redirected into it; each WriteLine(string)
 * becomes one Log(string) call, and no other write is overridden.
 */
using System.Text;

namespace LoggingSystem
{
    public class LoggerToTextWriter : TextWriter
    {
        private readonly EvbenorLoggerBase m_logger;
        public LoggerToTextWriter(EvbenorLoggerBase logger) : this(logger, Console.OutputEncoding) {}

        public LoggerToTextWriter(EvbenorLoggerBase logger, Encoding encoding)
        {
            m_logger = logger;
            Encoding = encoding;
        }

        public override void WriteLine(string value)
        {
            m_logger.Log(value);
        }

        public override Encoding Encoding { get; }
    }
}
