using System.IO;

namespace System.Core.Commons
{
    /// <summary>
    /// Switches for the output levels of Log. All are off until the program turns them on.
    /// </summary>
    public static class LoggerSwitch
    {
        public static bool ErrorOutputOn;
        public static bool WarnOutputOn;
        public static bool FatalOutputOn;
    }

    /// <summary>
    /// Writes lines to log.txt beside the executable.
    /// </summary>
    public static class Log
    {
        private static readonly object s_Lock = new object();

        private static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"); }
        }

        public static void Warn(string msg)
        {
            Warn(msg, null);
        }

        /// <summary>
        /// Appends a dated line, with the exception after it when one is given. Nothing is written
        /// while WarnOutputOn is off.
        /// </summary>
        public static void Warn(string msg, Exception ex)
        {
            if (!LoggerSwitch.WarnOutputOn)
            {
                return;
            }
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " WARN " + msg;
            if (ex != null)
            {
                line += " " + ex;
            }
            lock (s_Lock)
            {
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }
    }
}
