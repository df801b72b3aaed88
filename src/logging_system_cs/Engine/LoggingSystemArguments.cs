/*
 * Target object for the command-line parser in Factory. Each flag is bound to the matching name in
 * LoggingSystemArgumentsNames, defaults to false, and becomes true when that name appears in the
 * option list.
 */
using CommandLine;

namespace LoggingSystem
{
    public class LoggingSystemArguments
    {
        [Option(LoggingSystemArgumentsNames.SkipSensitive, Required = false)]
        public bool SkipSensitive { get; set; } = false;
        [Option(LoggingSystemArgumentsNames.DumpIntermediateFiles, Required = false)]
        public bool DumpIntermediateFiles { get; set; } = false;
        [Option(LoggingSystemArgumentsNames.KeepIntermediateFiles, Required = false)]
        public bool KeepIntermediateFiles { get; set; } = false;
        [Option(LoggingSystemArgumentsNames.EmbedRuns, Required = false)]
        public bool EmbedRuns { get; set; } = false;
        [Option(LoggingSystemArgumentsNames.CreateBinaryLogs, Required = false)]
        public bool CreateBinaryLogs { get; set; } = false;
    }
}
