/*
 * Holds the resolved option flags and turns them back into option names; construction from parsed
 * arguments folds dump-intermediate-files into KeepIntermediateFiles.
 */
using System.Collections.Generic;

namespace LoggingSystem
{
    public class LoggingSystemOptions
    {
        public bool SkipSensitive { get; set; }
        public bool KeepIntermediateFiles { get; set; }
        public bool EmbedRuns { get; set; }
        public bool CreateBinaryLogs { get; set; }

        public LoggingSystemOptions() { }

        public LoggingSystemOptions(LoggingSystemArguments args)
        {
            SkipSensitive = args.SkipSensitive;
            // Either flag sets it: args with only dump-intermediate-files give
            // KeepIntermediateFiles = true, and ToStringList then reports keep-intermediate-files.
            KeepIntermediateFiles = args.KeepIntermediateFiles || args.DumpIntermediateFiles;
            EmbedRuns = args.EmbedRuns;
            CreateBinaryLogs = args.CreateBinaryLogs;
        }

        /// <summary>
        /// Names come out in a fixed order: skip-sensitive, keep-intermediate-files, embed-runs,
        /// create-binary-logs. With all flags false the list is empty.
        /// </summary>
        public List<string> ToStringList()
        {
            var lst = new List<string>();

            if (SkipSensitive)
            {
                lst.Add("skip-sensitive");
            }
            if (KeepIntermediateFiles)
            {
                lst.Add("keep-intermediate-files");
            }
            if (EmbedRuns)
            {
                lst.Add("embed-runs");
            }
            if (CreateBinaryLogs)
            {
                lst.Add("create-binary-logs");
            }

            return lst;
        }
    }
}
