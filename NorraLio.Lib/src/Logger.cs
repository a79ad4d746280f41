/*
 * Appends timestamped lines to one log file in the application's startup folder and raises OnLog
 * so subscribers see each message. A single lazily created instance holds the file path. Most
 * overloads funnel into WriteDatedStringToLogFile, which retries the write and then raises OnLog.
 * LogEasy instead writes directly in local time, with no retry and no event.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NorraLio.Lib
{
    public class Logger
    {
        /// <summary>
        /// Logger die Core Events verwaltet - Event kann von außen subscribed werden
        /// </summary>
        public delegate void LogMessageDelegate(string message, MessageType msgType);

        public event LogMessageDelegate OnLog;

        /// <summary>
        /// Copies the handler into a local first, so a subscriber that unsubscribes between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        public void InvokeLogMessage(string message, MessageType msgType)
        {
            LogMessageDelegate handler = OnLog;
            if (handler != null) handler(message, msgType);
        }

        private readonly string _logFilePath;

        /// <summary>
        /// Private, so the only way to get an instance is Instance. The log directory is created
        /// once, here.
        /// </summary>
        private Logger()
        {
            _logFilePath = Path.Combine(Application.StartupPath, "MtImportsLogs.txt");
            Utils.EnsureDirectoryExists(Path.GetDirectoryName(_logFilePath));
        }

        private static Logger _instance;

        public static Logger Instance
        {
            // Creation is lazy and has no locking. The first read builds the instance, and every
            // later read returns that same object.
            get { if (null == _instance) { _instance = new Logger(); } return _instance; }
        }

        /// <summary>
        /// An IOException here reaches the caller, because there is no retry and no catch.
        /// </summary>
        public void LogEasy(string message)
        {
            if (!string.IsNullOrEmpty(_logFilePath))
            {
                using (StreamWriter sw = new StreamWriter(_logFilePath, true))
                {
                    sw.WriteLine(string.Format("{0} : {1}", DateTime.Now, message));
                }
            }
        }

        public void Log(string message)
        {
            LogRecord(message);
        }

        public void Log(string message, MessageType msgType)
        {
            WriteDatedStringToLogFile(message, msgType);
        }

        /// <summary>
        /// Error and Crash entries are written as errors, the others as plain messages.
        /// </summary>
        public void Log(string message, LogMessageType logMessageType)
        {
            Log(message, logMessageType == LogMessageType.Error || logMessageType == LogMessageType.Crash ? MessageType.Error : MessageType.Message);
        }

        public void LogRecord(string message)
        {
            WriteDatedStringToLogFile(message, MessageType.Message);
        }

        public void LogError(string message)
        {
            WriteDatedStringToLogFile(message, MessageType.Error);
        }

        /// <summary>
        /// Makes up to three attempts: i starts at 1 and is incremented before each try, so tries
        /// happen at i = 1, 2 and 3. Each IOException waits one second and prefixes the error to
        /// the message. OnLog receives the final text even when all three attempts failed.
        /// Exceptions other than IOException escape and skip the event.
        /// </summary>
        private void WriteDatedStringToLogFile(string message, MessageType msgType)
        {
            bool success = false;
            int i = 1;

            while (!success && i <= 3)
            {
                i++;
                try
                {
                    PerformWriting(msgType, message);
                    success = true;
                }
                catch (IOException ex)
                {
                    Thread.Sleep(1000);
                    // Format argument 0 is the newline and 1 is the error, so this produces the
                    // error text, a line break, then the earlier message.
                    message = string.Format("tried to write log... bit got an error: {1}{0}{2}", Environment.NewLine, ex.Message, message);
                }

            }
            InvokeLogMessage(message, msgType);
        }

        /// <summary>
        /// Each line is the message type name, then the UTC date and time in the current culture's
        /// short-date and long-time formats, then the message.
        /// </summary>
        private void PerformWriting(MessageType msgType, string message)
        {
            using (StreamWriter streamWriter = new StreamWriter(_logFilePath, true))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(string.Format("{0} ", msgType));
                builder.Append(string.Format("{0} {1}", DateTime.UtcNow.ToShortDateString(), DateTime.UtcNow.ToLongTimeString()));
                builder.Append(string.Format(" {0}", message));
                builder.AppendLine();

                streamWriter.Write(builder.ToString());
            }
        }

        /// <summary>
        /// Writes two separate entries, the type and message first and then the stack trace. Each
        /// entry gets its own retries and its own OnLog call.
        /// </summary>
        public void LogException(Exception exception)
        {
            WriteDatedStringToLogFile(string.Format("{0} {1}", exception.GetType().FullName, exception.Message), MessageType.Error);
            WriteDatedStringToLogFile(exception.StackTrace, MessageType.Error);
        }

        public void LogFormat(string format, params object[] parameters)
        {
            LogRecord(string.Format(format, parameters));
        }
    }
}
