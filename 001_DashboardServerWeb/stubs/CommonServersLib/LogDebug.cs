// Stand-in for the maker's CommonServersLib (not available here): the debug log the back end writes to.
using System;
using System.IO;

namespace CommonServersLib
{
    /// <summary>
    /// Appends timestamped lines to DebugLog.txt in the application's base directory; each call
    /// says through enabled whether to write at all.
    /// </summary>
    public static class LogDebug
    {
        /// <summary>
        /// Makes appends from threads in this process take turns.
        /// </summary>
        private static readonly object _lock = new object();

        public static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DebugLog.txt"); }
        }

        public static void Write(bool enabled, Exception error)
        {
            // A null error still writes a line, holding only the timestamp.
            WriteInfo(enabled, error == null ? null : error.ToString());
        }

        public static void WriteInfo(bool enabled, string message)
        {
            if (!enabled)
            {
                return;
            }
            lock (_lock)
            {
                // Local time in the sortable "s" format, e.g. "2026-06-01T10:05:00 text".
                File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
            }
        }
    }
}
