/*
 * A single process-wide logger. It buffers lines in memory, drops those below the chosen level,
 * and appends them to a file only when Flush runs. SetBasePathAndName must be called first to open
 * the shared static writer; until then Flush writes nothing and lines keep piling up in the
 * buffer. Warnings also mark their category in a dictionary, which callers can query and reset
 * between operations. GetLogContent and DeleteLog close and reopen the same writer, so the file
 * can be read or removed while logging goes on.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TS_ANALYSIS_LINK_PLUGIN.Util
{
    public class OperationLog
    {
        /// <summary>
        /// One buffered entry. Its exception is kept only so that its message can be appended when
        /// the line is written.
        /// </summary>
        public class LogLine
        {
            private readonly Exception e;

            public LogLine(string text, Exception e, Mode mode, LogCategoryEnum category = LogCategoryEnum.GENERIC)
            {
                Text = text;
                this.e = e;
                this.Mode = mode;
                this.Category = category;
            }

            public Mode Mode { get; private set; }
            public string Text { get; private set; }
            public LogCategoryEnum Category { get; private set; }

            /// <summary>
            /// Formats at write time, so the date and time are those of the Flush, not of the log
            /// call. A Mode missing from the switch leaves the level text empty. An exception adds
            /// its message on a new line.
            /// </summary>
            public string WriteLogLine()
            {
                var ret = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ";
                var levelString = string.Empty;
                switch (this.Mode)
                {
                    case Mode.DEBUG:
                        levelString = "DEBUG";
                        break;
                    case Mode.ERROR:
                        levelString = "ERROR";
                        break;
                    case Mode.INFO:
                        levelString = "INFO";
                        break;
                    case Mode.WARNING:
                        levelString = "WARNING";
                        break;
                }
                ret += levelString + " " + Text;
                if (e != null)
                {
                    ret += "\n" + e.Message;
                }
                return ret;
            }
        }

        /// <summary>
        /// The numeric order is the filter: a call is dropped when the current level is greater
        /// than its own mode. No mode is greater than ERROR (4), so errors are never dropped.
        /// </summary>
        public enum Mode
        {
            DEBUG = 1,
            INFO = 2,
            WARNING = 3,
            ERROR = 4
        }

        /// <summary>
        /// The sole instance, created eagerly and reached through GetInstance; the constructor is
        /// private.
        /// </summary>
        private static readonly OperationLog Log = new OperationLog();
        private static string basePath = Application.StartupPath;
        private string fullPath = string.Empty;
        /// <summary>
        /// Static and shared by all calls. While it is null, no file is open and Flush writes
        /// nothing.
        /// </summary>
        private static StreamWriter writer;

        private List<LogLine> lines = new List<LogLine>();
        /// <summary>
        /// Starts at INFO, so Debug calls are discarded until SetLevel(Mode.DEBUG) is called.
        /// </summary>
        private Mode level = Mode.INFO;

        /// <summary>
        /// Filled only by Warning. A category becomes true with its first warning and stays so
        /// until WipeCategoriesPresence or Close clears the dictionary.
        /// </summary>
        private Dictionary<LogCategoryEnum, bool> categoriesPresenceDictionary = new Dictionary<LogCategoryEnum, bool>();

        private OperationLog()
        {
        }

        /// <summary>
        /// Looks only at lines still in the buffer. After Flush or Close these properties report
        /// false, even if such lines were logged.
        /// </summary>
        public bool DebugsPresent
        {
            get
            {
                return lines != null && lines.FindAll(o => o.Mode == Mode.DEBUG).Count > 0;
            }
        }
        public bool InfosPresent
        {
            get
            {
                return lines != null && lines.FindAll(o => o.Mode == Mode.INFO).Count > 0;
            }
        }
        public bool WarningsPresent
        {
            get
            {
                return lines != null && lines.FindAll(o => o.Mode == Mode.WARNING).Count > 0;
            }
        }
        public bool ErrorsPresent
        {
            get
            {
                return lines != null && lines.FindAll(o => o.Mode == Mode.ERROR).Count > 0;
            }
        }

        /// <summary>
        /// Returns false for a category that has had no warning, instead of throwing.
        /// </summary>
        public bool CheckCategoryLogPresence(LogCategoryEnum category)
        {
            if (categoriesPresenceDictionary.ContainsKey(category))
            {
                return categoriesPresenceDictionary[category];
            }
            return false;
        }

        /// <summary>
        /// Sets the target file to applicationName.log inside path. The writer is opened only when
        /// none exists. A later call therefore changes fullPath, which GetLogContent and DeleteLog
        /// use, while the open writer keeps appending to the first file. A failure to open is
        /// swallowed and leaves writer null.
        /// </summary>
        public static void SetBasePathAndName(string path, string applicationName)
        {
            basePath = path;

            var fileName = applicationName + ".log";

            Log.fullPath = Path.Combine(path, fileName);

            try
            {
                if (writer == null)
                    writer = File.AppendText(Log.fullPath);
            }
            catch (Exception)
            {
                // this is safe to catch as it's used in worst case scenarios
            }
        }

        public static OperationLog GetInstance()
        {
            return Log;
        }

        public void SetLevel(Mode level)
        {
            this.level = level;
        }

        public void WipeCategoriesPresence()
        {
            categoriesPresenceDictionary.Clear();
        }

        public string GetPath()
        {
            return fullPath;
        }

        /// <summary>
        /// Discards buffered lines without writing them; call Flush first to keep them.
        /// </summary>
        public void Close()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;

            }
            lines.Clear();
            categoriesPresenceDictionary.Clear();
        }

        /// <summary>
        /// With the level set to WARNING (3), 3 &gt; 2, so the call returns without buffering
        /// anything.
        /// </summary>
        public void Info(string text)
        {
            if (level > Mode.INFO)
            {
                return;
            }
            var logline = new LogLine(text, null, Mode.INFO);
            lines.Add(logline);
        }

        /// <summary>
        /// Besides buffering the line, marks the category as present for CheckCategoryLogPresence.
        /// </summary>
        public void Warning(string text, LogCategoryEnum category = LogCategoryEnum.GENERIC)
        {
            if (level > Mode.WARNING)
            {
                return;
            }
            var logline = new LogLine(text, null, Mode.WARNING);
            lines.Add(logline);
            if (!categoriesPresenceDictionary.ContainsKey(category))
            {
                categoriesPresenceDictionary.Add(category, true);
            }
            else
            {
                categoriesPresenceDictionary[category] = true;
            }
        }

        public void Debug(string text)
        {
            if (level > Mode.DEBUG)
            {
                return;
            }
            var logline = new LogLine(text, null, Mode.DEBUG);
            lines.Add(logline);
        }

        public void Error(string text, Exception e)
        {
            if (level > Mode.ERROR)
            {
                return;
            }
            var logline = new LogLine(text, e, Mode.ERROR);
            lines.Add(logline);
        }

        public void Error(string text)
        {
            Error(text, null);
        }

        /// <summary>
        /// Writes buffered lines in call order, then empties the buffer. If no writer is open, the
        /// lines stay buffered.
        /// </summary>
        public void Flush()
        {
            if (writer != null)
            {
                foreach (var line in lines)
                {
                    writer.WriteLine(line.WriteLogLine());
                }
                lines.Clear();
                writer.Flush();
            }
        }

        /// <summary>
        /// Closes the writer so the whole file can be read, then reopens it for appending. Lines
        /// not yet flushed are absent from the returned text.
        /// </summary>
        public string GetLogContent()
        {
            var ret = string.Empty;
            StreamReader sr = null;
            try
            {
                if (writer != null)
                    writer.Close();
                sr = new StreamReader(fullPath, System.Text.Encoding.Default);
                ret = sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            try
            {
                writer = File.AppendText(fullPath);
            }
            catch (Exception)
            {
                // this is safe to catch as it's used in worst case scenarios
            }
            return ret;
        }

        /// <summary>
        /// Closes, deletes and recreates the file as an empty append target. The in-memory buffer
        /// is kept, so unflushed lines reach the new file on the next Flush. Any failure is
        /// swallowed, and a failed delete leaves writer null.
        /// </summary>
        public void DeleteLog()
        {
            try
            {
                if (writer != null)
                    writer.Close();
                writer = null;
                File.Delete(fullPath);
                writer = File.AppendText(fullPath);
            }
            catch (Exception)
            {
                // this is safe to catch as it's used in worst case scenarios
            }
        }
    }
}
