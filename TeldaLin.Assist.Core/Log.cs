/*
 * Collects log entries in memory in the order they are added, and keeps running counts per
 * severity so callers can read totals without scanning the list. Add stores an entry and bumps its
 * counter, and Clear empties the list and zeroes all three counters together. Because the list is
 * private, these two methods are the only ways to change it, which keeps Count and the counters in
 * step. Entries can be read back as text, filtered by level, or written to a dated file by Save.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TeldaLin.Assist.Core
{
    public class Log
    {
        private List<LogEntry> entries = new List<LogEntry>();
        public int Count
        {
            get { return entries.Count; }
        }

        private int errors;
        public int Errors
        {
            get { return errors; }
            private set { errors = value; }
        }

        private int warnings;
        public int Warnings
        {
            get { return warnings; }
            private set { warnings = value; }
        }

        private int messages;
        public int Messages
        {
            get { return messages; }
            private set { messages = value; }
        }

        public class LogEntry
        {
            private LogLevel level = LogLevel.Info;
            public LogLevel Level
            {
                get { return level; }
                set { level = value; }
            }

            private string message = string.Empty;
            public string Message
            {
                get { return message; }
                set { message = value; }
            }

            public LogEntry()
            { 
            }

            public LogEntry(LogLevel logLevel, string message)
            {
                this.Level = logLevel;
                this.Message = message;
            }
        }

        public void Add(LogEntry entry)
        {
            entries.Add(entry);

            // Debug and Info both count as Messages, so Messages can exceed the number of Info
            // entries. A level outside these four cases is stored and included in Count but adds
            // to no counter.
            switch (entry.Level)
            {
                case LogLevel.Debug:
                    Messages++;
                    break;
                case LogLevel.Error:
                    Errors++;
                    break;
                case LogLevel.Info:
                    Messages++;
                    break;
                case LogLevel.Warning:
                    Warnings++;
                    break;
            }
        }

        public void Clear()
        {
            entries.Clear();
            Messages = 0;
            Errors = 0;
            Warnings = 0;
        }

        public override string ToString()
        {
            // The capacity is only a starting guess of 50 characters per entry, and the builder
            // grows as needed. Only the messages are written, one per line, without their levels.
            StringBuilder sb = new StringBuilder(entries.Count * 50);
            foreach (LogEntry entry in entries)
            {
                sb.AppendLine(entry.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns messages in their original order for entries whose level appears in levels. The
        /// break stops after the first match, so a level listed twice does not add an entry twice.
        /// An empty levels list gives an empty result.
        /// </summary>
        public List<string> GetEntries(List<LogLevel> levels)
        {
            List<string> logEntries = new List<string>();
            foreach (LogEntry entry in entries)
            {
                foreach (LogLevel level in levels)
                {
                    if (entry.Level == level)
                    {
                        logEntries.Add(entry.Message);
                        break;
                    }
                }
            }
            return logEntries;
        }

        /// <summary>
        /// Returns true once the file has been written. Any exception from creating the folder,
        /// deleting the old file or writing is caught, logged through the Logger at Error level,
        /// and turned into false.
        /// </summary>
        public bool Save(string folderPath, string fileNameBase, bool overwriteExisting)
        {
            bool success = false;
            try
            {
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                // The file name is the base, a space and the local date as yyyy-MM-dd, so base
                // "Report" gives "Report yyyy-MM-dd.log". A null or empty base falls back to a
                // fixed default.
                string dt = DateTime.Now.ToString("yyyy-MM-dd");
                if (string.IsNullOrEmpty(fileNameBase))
                {
                    fileNameBase = "GalbemexAssist";
                }
                fileNameBase = fileNameBase + " " + dt;

                string fileName = fileNameBase;
                string fileExtension = ".log";
                // With overwrite on, an existing file of the same name is deleted first. The
                // writer below is opened with append false, so it would replace the content in any
                // case.
                if (overwriteExisting)
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(folderPath, fileName + fileExtension)))
                    {
                        System.IO.File.Delete(System.IO.Path.Combine(folderPath, fileName + fileExtension));
                    }
                }
                else
                {
                    // Without overwrite, numbering starts at 1, e.g. "GalbemexAssist 2024-05-01
                    // (1).log", and rises until an unused name is found.
                    int index = 0;
                    while (System.IO.File.Exists(System.IO.Path.Combine(folderPath, fileName + fileExtension)))
                    {
                        index++;
                        fileName = fileNameBase + string.Format(" ({0})", index);
                    }
                }
                fileName = System.IO.Path.Combine(folderPath, fileName + fileExtension);

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, Encoding.Default))
                {
                    // When this Log is the one held by the Logger singleton, this debug entry is
                    // added before the loop starts, so it appears among the lines written to the
                    // file.
                    Logger.LogDebug("Saving log file as '{0}'", fileName);
                    foreach (LogEntry entry in entries)
                    {
                        sw.WriteLine(entry.Message);
                    }
                }
                success = true;
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception while saving log.\n{0}", ex.ToString());
                success = false;
            }
            return success;
        }
    }
}
