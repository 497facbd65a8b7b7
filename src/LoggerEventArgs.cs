/*
 * Carries a log message, warning level and command index as event data; the constructor sets only
 * the message.
 */
using System;
using System.Linq;
using System.Text;



namespace BenchMarkLogFileAssistant
{
    public class LoggerEventArgs : EventArgs
    {
        private StringBuilder message = new StringBuilder();
        /// <summary>
        /// Setting clears and then appends, so each set replaces the old text, and a null value
        /// appends nothing and reads back as an empty string.
        /// </summary>
        public string Message { set { message.Clear(); message.Append(value); } get { return message.ToString(); } }
        private WARNING_LEVEL warninglevel;
        private int commandindex;
        public WARNING_LEVEL WarningLevel { set { warninglevel = value; } get { return warninglevel; } }
        public int CommandIndex { set { commandindex = value; } get { return commandindex; } }

        public LoggerEventArgs(string m)
        {
            Message = m;
        }
    }
}
