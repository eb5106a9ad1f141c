/*
 * Exposes one process-wide Log through a singleton and static shortcuts, so any code can record a
 * message at a given level without holding a reference. Each static helper formats its message and
 * hands it to the shared Log. The counters, text views and Save all read that same instance.
 */
using System.Collections.Generic;
using System.Text;

namespace TeldaLin.Assist.Core
{
    public sealed class Logger
    {
        private static readonly Logger instance = new Logger();
        public static Logger Instance
        {
            get { return instance; }
        }

        private Log log = new Log();
       
        public int Errors { get { return log.Errors; } }
        public int Warnings { get { return log.Warnings; } }
        public int Messages { get { return log.Messages; } }

        /// <summary>
        /// Log and LogInfo both record at Info level; LogDebug, LogError and LogWarning differ only
        /// in the level they pass.
        /// </summary>
        public static void Log(string logMessage, params object[] args)
        {
            Logger.Instance.Log(LogLevel.Info, logMessage, args);
        }

        public static void LogDebug(string logMessage, params object[] args)
        {
            Logger.Instance.Log(LogLevel.Debug, logMessage, args);
        }

        public static void LogError(string logMessage, params object[] args)
        {
            Logger.Instance.Log(LogLevel.Error, logMessage, args);
        }

        public static void LogInfo(string logMessage, params object[] args)
        {
            Logger.Instance.Log(LogLevel.Info, logMessage, args);
        }

        public static void LogWarning(string logMessage, params object[] args)
        {
            Logger.Instance.Log(LogLevel.Warning, logMessage, args);
        }

        public void Log(LogLevel logLevel, string logMessage, params object[] args)
        {
            string s;
            try
            {
                // A format failure, such as "Value {0}" with no arguments, is caught, and the raw
                // template is stored behind a fixed prefix, so a bad template does not throw to
                // the caller.
                s = string.Format(logMessage, args);
            }
            catch
            {
                s = "LogError; Message: " + logMessage;
                //should not happen, but just in case.
            }

            Log.LogEntry entry = new Log.LogEntry(logLevel, s);
            log.Add(entry);
       }

        /// <summary>
        /// Joins the filtered messages from Log.GetEntries into one string, one message per line.
        /// </summary>
        public string GetEntries(List<LogLevel> levels)
        {
            List<string> logEntries = log.GetEntries(levels);
            StringBuilder sb = new StringBuilder(logEntries.Count * 50);
            foreach (string entry in logEntries)
            {
                sb.AppendLine(entry);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return log.ToString();
        }

        public bool Save(string folderPath, bool overwriteExisting)
        {
            return Save(folderPath, null, overwriteExisting);
        }

        public bool Save(string folderPath, string fileNameBase, bool overwriteExisting)
        {
            return log.Save(folderPath, fileNameBase, overwriteExisting);
        }
    }
}
