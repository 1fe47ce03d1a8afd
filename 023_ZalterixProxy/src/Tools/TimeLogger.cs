/// <summary>
/// $Id$
/// File Name: TimeLogger.cs
/// Assembly: Zalterix.Proxy
/// 
/// </summary>

namespace Zalterix.Proxy.Tools
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Class for logging (each proxy allows us to time how long it took to run)
    /// </summary>
    public class TimeLogger
    {
        /// <summary>
        /// A relative path, so the CSV is written in the process's current working directory.
        /// </summary>
        const string LogFilePath = "inet_log.csv";

        /// <summary>
        /// One stopwatch serves every timed call; a Start before the previous Stop resets it, so
        /// only the later call is logged.
        /// </summary>
        private readonly Stopwatch _stopWatch;

        private string _method;

        private StreamWriter _streamWriter;

        public string Action { get; set; }

        private static TimeLogger _timeLogger;

        /// <summary>
        /// Created on first access; that first access deletes any earlier log file and writes the
        /// CSV header row.
        /// </summary>
        public static TimeLogger GlobalTimeLogger => _timeLogger ?? (_timeLogger = new TimeLogger());

        private TimeLogger()
        {
            ClearLog();
            WriteLogLine("DateTime,Action,ProxyMethod,Duration (msecs)");
            _stopWatch = new Stopwatch();
            _method = string.Empty;
        }

        public void FlushLog()
        {
            CloseLog();
        }

        /// <summary>
        /// Caller attributes supply the calling member and its source file, so a Start from Add in
        /// WebAnalyticsUserProxy.cs sets the label "WebAnalyticsUserProxy.Add".
        /// </summary>
        public void Start([CallerMemberName]string method = "", [CallerFilePath]string filePath = "")
        {
            _method = Path.GetFileNameWithoutExtension(filePath) + "." + method;
            _stopWatch.Reset();
            _stopWatch.Start();
        }

        public void Stop()
        {
            // A Stop with no running stopwatch, such as a second Stop for one Start, writes
            // nothing.
            if (!_stopWatch.IsRunning)
            {
                return;
            }

            _stopWatch.Stop();

            var time = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff");

            // Action is written as it stands, and only the method label passes through
            // CleanString.
            var line = $"{time},{Action},{CleanString(_method)},{_stopWatch.ElapsedMilliseconds:D}";

            WriteLogLine(line);
        }

        private static string CleanString(string str)
        {
            // Quoting keeps a label that contains a comma in one CSV field.
            return str.Contains(',') ? '"' + str + '"' : str;
        }

        private void ClearLog()
        {
            if (!File.Exists(LogFilePath))
            {
                return;
            }

            // The open writer is closed before the delete so the file is not held open; any
            // failure is swallowed and the header row is then appended to whatever file remains.
            try
            {
                CloseLog();
                File.Delete(LogFilePath);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void WriteLogLine(string msg)
        {
            try
            {
                if (_streamWriter == null)
                {
                    // Opened lazily in append mode, so after FlushLog closes the writer the next
                    // line reopens the file and adds to it.
                    _streamWriter = new StreamWriter(LogFilePath, append: true);
                }

                // The writer buffers its output, so lines reach the file when its buffer fills or
                // when FlushLog closes it; the console copy appears at once.
                _streamWriter.WriteLine(msg);
                Console.WriteLine(msg);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void CloseLog()
        {
            if (_streamWriter == null)
            {
                return;
            }

            try
            {
                _streamWriter.Close();
                _streamWriter.Dispose();
                // Clearing the field lets WriteLogLine open a new writer later.
                _streamWriter = null;
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
