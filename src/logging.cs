using System;
using System.Diagnostics;
using System.IO;

namespace MelteMex
{
    /// <summary>
    /// Error log of the library. The Windows event log is not available on every machine, so each
    /// call appends one line (time, type, source, message) to MelteMex.log in the application's
    /// base directory.
    /// </summary>
    public static class logging
    {
        private static readonly object mLock = new object();

        /// <summary>
        /// Called from catch blocks, so it never throws: a line that cannot be written is dropped.
        /// </summary>
        public static void write_log(Exception ex, string source, string message, EventLogEntryType type)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + type + "\t" + source + "\t" + message + Environment.NewLine;
                lock (mLock)
                {
                    File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "MelteMex.log"), line);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
