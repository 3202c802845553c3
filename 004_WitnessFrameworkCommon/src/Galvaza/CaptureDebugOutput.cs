/*
 * Writes debug captures to text files on a background queue. The constructor resolves the folder
 * of the assembly that holds the given type, optionally adds a "Debug Output" subfolder, creates
 * it if absent, and builds a task queue whose worker is ProcessLogRequests. LogTextOutput packs
 * each capture into a LogEntryArgs and enqueues it only while the queue is running, so Start has
 * to be called before anything is written. The worker wraps byte arrays and strings in
 * LogBytesEntryArgs or LogStringEntryArgs, and their ToString gives the line appended to the file.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using Witness.Framework.Core.Common;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Common;

namespace Witness.Framework.Common.Galvaza
{
    public class CaptureDebugOutput
    {
        private readonly String _debugPath;
        private readonly String _category;
        private readonly TaskQueueThread<LogEntryArgs> _logQueue;

        public Boolean IsReady { get; private set; }

        public CaptureDebugOutput(Type assemblyType, String category, Boolean subFolder)
        {
            try
            {
                // A null or empty category is stored as "None", which is the text byte-array lines
                // show in their category column.
                _category = String.IsNullOrEmpty(category) ? "None" : category;
                Assembly assembly = assemblyType.Assembly;
                _debugPath = Path.GetDirectoryName(assembly.Location);
                if (subFolder)
                {
                    _debugPath = Path.Combine(_debugPath, "Debug Output");
                }
                if (!Directory.Exists(_debugPath))
                {
                    Directory.CreateDirectory(_debugPath);
                }
                _logQueue = new TaskQueueThread<LogEntryArgs>() {WorkOnTask = ProcessLogRequests};
                IsReady = true;
            }
            catch (Exception)
            {
                // Any failure, such as a folder that cannot be created, is swallowed here. IsReady
                // stays false, so LogTextOutput returns at once on every call.
                IsReady = false;
            }
        }
        
        public void LogTextOutput(String fileNamePrefix, Object data, DateTime timeStamp)
        {
            if (!IsReady)
            {
                return;
            }
            // The file name takes the current UTC hour rather than timeStamp, so each prefix gets
            // one file per UTC hour. timeStamp appears only inside the written line.
            string filepath = Path.Combine(_debugPath, fileNamePrefix + DateTime.UtcNow.ToString("yyyyMMdd-HH") + ".txt");
            LogEntryArgs logArgs = new LogEntryArgs
                                       {
                                           FilePath = filepath,
                                           Data = data,
                                           TimeStamp = timeStamp,
                                           Catageory = _category
                                       };
            // Entries that arrive while the queue is stopped are discarded without any error.
            if (_logQueue != null && _logQueue.IsRunning)
            {
                _logQueue.EnqueueTask(logArgs, false, false);
            }
        }

        public void Start() 
        {
            if (_logQueue != null && !_logQueue.IsRunning)
                _logQueue.Start();
        }

        public void Stop()
        {
            if (_logQueue != null && _logQueue.IsRunning)
                _logQueue.Stop(false);
        }

        /// <summary>
        /// Data of any other type is skipped, so only byte arrays and strings reach a file.
        /// </summary>
        private static void ProcessLogRequests(LogEntryArgs logArgs)
        {
            if(logArgs.Data is Byte[])
                LogOutput(new LogBytesEntryArgs(logArgs));
            if(logArgs.Data is String)
                LogOutput(new LogStringEntryArgs(logArgs));
        }

        private static void LogOutput(LogEntryArgs args)
        {
            if (args == null || args.Data == null)
            {
                return;
            }

            // Up to ten attempts, 50 ms apart, absorb IOExceptions such as the file being held
            // open elsewhere. After the tenth failure the entry is lost, and exceptions other than
            // IOException propagate to the queue worker.
            int attempts = 10;
            while (attempts > 0)
            {
                try
                {
                    using (FileStream fs = new FileStream(args.FilePath, FileMode.Append))
                    {
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine(args.ToString());
                        sw.Close();
                        break;
                    }
                }
                catch(IOException)
                {
                    attempts--;
                    Thread.Sleep(50);
                }
            }
        }
    }

    public class LogEntryArgs
    {
        public String FilePath;
        public DateTime TimeStamp;
        public Object Data;
        public String Catageory;
    }

    public class LogBytesEntryArgs : LogEntryArgs
    {
        private readonly Byte[] _data;

        public LogBytesEntryArgs(LogEntryArgs args)
        {
            FilePath = args.FilePath;
            TimeStamp = args.TimeStamp;
            Catageory = args.Catageory;
            Data = args.Data;
            _data = args.Data as Byte[];
        }

        public override String ToString()
        {
            if (_data == null)
            {
                return String.Empty;
            }
            // Each byte is written in decimal with at least two digits. For example, bytes 7 and
            // 200 become "07,200".
            String[] dataStrings = _data.Select(b => Convert.ToInt16(b).ToString("00")).ToArray();
            return String.Format("{0}:\t{1}\t\t{2}", TimeStamp.ToString("yyyyMMdd-HH:mm:ss.fff"), Catageory, String.Join(",", dataStrings));
        }
    }

    public class LogStringEntryArgs : LogEntryArgs
    {
        private readonly String _data;

        /// <summary>
        /// ToString returns the string exactly as given, with no timestamp or category added.
        /// </summary>
        public LogStringEntryArgs(LogEntryArgs args)
        {
            FilePath = args.FilePath;
            TimeStamp = args.TimeStamp;
            Data = args.Data;
            _data = args.Data as String;
        }

        public override String ToString()
        {
            return _data;
        }
    }
}
