/*
 * Static helpers that convert between flag enums and name lists, and that probe whether a log file
 * can be written before a logger opens it.
 */
namespace LoggingSystem
{
    public class LoggingSystemUtils
    {
        public static T StringsToFlags<T>(IEnumerable<string> values) where T : struct, Enum
        {
            // Names are matched ignoring case, so "BASIC" and "basic" both OR in 1; an empty input
            // gives 0.
            long result = 0;

            foreach (var value in values)
            {
                if (!Enum.TryParse(value, ignoreCase: true, out T flag))
                {
                    throw new ArgumentException("Invalid flag: " + value);
                }

                result |= Convert.ToInt64(flag);
            }

            return (T)Enum.ToObject(typeof(T), result);
        }

        public static List<string> FlagsToStrings<T>(T value) where T : struct, Enum
        {
            List<string> names = [];

            long val = Convert.ToInt64(value);

            foreach (T flag in Enum.GetValues(typeof(T)))
            {
                long flagVal = Convert.ToInt64(flag);
                if (flagVal != 0 && (val & flagVal) == flagVal)
                {
                    names.Add(flag.ToString()!);
                }
            }

            // Zero-valued members are skipped, so a value of 0 matches no flag and yields the
            // single name "None"; basic (1) yields ["basic"].
            if (names.Count == 0)
            {
                names.Add("None");
            }

            return names;
        }

        public static void VerifyFileWritable(string filepath)
        {
            bool existed = File.Exists(filepath);
            try
            {
                // Appending empty text creates the file if it is absent and leaves an existing
                // file's content unchanged; if the file did not exist before, the finally block
                // deletes it again, so the probe leaves the disk as it found it.
                File.AppendAllText(filepath, string.Empty);
            }
            catch (Exception ex)
            {
                throw new IOException("Cannot create a diagnostic log file: " + filepath, ex);
            }
            finally
            {
                if (!existed && File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
            }
        }

        public static int version = 1;
    }
}
