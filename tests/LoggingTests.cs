/*
 * Points NLog at a temporary file and an event log target, then checks the exact lines Logging
 * writes, including the duplicate marker from filtering. CaptureDebugOutput is started, fed one
 * byte message and one text line with a fixed stamp, and its files under Debug Output are polled
 * until both lines can be read. The performance counter test makes calls that must return without
 * throwing where counters are unavailable.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Core.Performance;
using Witness.Framework.Interfaces.Enums;
using Xunit;
using LogLevel = Witness.Framework.Interfaces.Enums.LogLevel;

namespace Witness.Tests
{
    /// <summary>
    /// Job L10: Logging writes through NLog, CaptureDebugOutput writes its files, and the event
    /// log and performance counters fail soft where the platform has none.
    /// </summary>
    public class LoggingTests
    {
        [Fact]
        public void LoggingWritesThroughNLog()
        {
            // A fresh GUID-named folder keeps runs apart and is deleted in the finally block.
            var dir = Path.Combine(Path.GetTempPath(), "witness-logging-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "witness.log");
            var config = new LoggingConfiguration();
            // The layout puts logger name, level, the messageSource event property and the
            // message, split by bars, on each line.
            config.AddRuleForAllLevels(new FileTarget("file") { FileName = file, Layout = "${logger}|${level}|${event-properties:messageSource}|${message}" });
            // Logging registers its event source with a target named "eventLog"; Mono has no
            // Windows event log, and the calls must still return.
            config.AddRuleForAllLevels(new EventLogTarget("eventLog") { Source = "Witness Tests" });
            // The global configuration is swapped and restored in the finally block even if an
            // assertion fails.
            var previous = LogManager.Configuration;
            LogManager.Configuration = config;
            try
            {
                // The logger name "Radar:7" shows up in the file as "Radar-7".
                using (var logging = new Logging("Radar:7"))
                {
                    logging.FilteringEnabled = true;
                    logging.Log(LogLevel.Warn, LogMessageType.Connection, "RadarLinkTests", "link up");
                    // Passing this instead of a string makes the source the full type name.
                    logging.LogWithFilter(LogLevel.Error, LogMessageType.Connection, this, "link down");
                    // The same filtered message a second time gets " **duplicate**" appended.
                    logging.LogWithFilter(LogLevel.Error, LogMessageType.Connection, this, "link down");
                }
                // Restoring the configuration before reading takes the file target out of use.
                LogManager.Configuration = previous;

                Assert.Equal(new[]
                {
                    "Radar-7|Warn|RadarLinkTests|link up",
                    "Radar-7|Error|Witness.Tests.LoggingTests|link down",
                    "Radar-7|Error|Witness.Tests.LoggingTests|link down **duplicate**"
                }, File.ReadAllLines(file));
            }
            finally
            {
                LogManager.Configuration = previous;
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void CaptureDebugOutputWritesItsFiles()
        {
            var capture = new CaptureDebugOutput(typeof(LoggingTests), "Radar", true);
            Assert.True(capture.IsReady);
            // The files are written in a Debug Output folder beside the test assembly.
            var dir = Path.Combine(Path.GetDirectoryName(typeof(LoggingTests).Assembly.Location), "Debug Output");
            // The GUID prefix lets the test find and delete only its own files.
            var prefix = "LoggingTests-" + Guid.NewGuid().ToString("N") + "-";
            var stamp = new DateTime(2024, 5, 3, 10, 11, 12, 345);
            capture.Start();
            try
            {
                // The bytes 5 and 200 come out as "05,200" after the stamp, with tabs around
                // "Radar".
                capture.LogTextOutput(prefix, new byte[] { 5, 200 }, stamp);
                capture.LogTextOutput(prefix, "RAW 1 2 3", stamp);

                string[] lines = { };
                // The files appear some time after the calls, so this polls every 50 ms for up to
                // 3 s until both lines are read.
                for (var waited = 0; lines.Length < 2 && waited < 3000; waited += 50)
                {
                    Thread.Sleep(50);
                    try
                    {
                        // Ordering by file name keeps the byte line ahead of the text line.
                        lines = Directory.GetFiles(dir, prefix + "*.txt").OrderBy(f => f).SelectMany(File.ReadAllLines).ToArray();
                    }
                    catch (IOException)
                    {
                        // The writer has the file open; look again.
                    }
                }
                Assert.Equal(new[] { "20240503-10:11:12.345:\tRadar\t\t05,200", "RAW 1 2 3" }, lines);
            }
            finally
            {
                // Stop comes before the files are deleted.
                capture.Stop();
                foreach (var f in Directory.GetFiles(dir, prefix + "*.txt"))
                {
                    File.Delete(f);
                }
            }
        }

        [Fact]
        public void PerformanceCountersFailSoft()
        {
            // Where counters cannot be created or opened, every call must return quietly.
            var counters = new PerformanceCounters("Witness Tests", "LoggingTests");
            // There are no asserts; the test passes if none of these calls throws.
            counters.StartHiPerfTimer();
            counters.StopHiPerfTimer();
            counters.IncrementPerformanceTimers(10);
        }
    }
}
